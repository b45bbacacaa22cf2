using UnityEngine;

public class StartDoor : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Starts the object at y = 9.11 and slides it back down to its placed position over 5 s.
		iTween.MoveFrom(gameObject, iTween.Hash("time", 5f, "y", 9.11f, "easeType", "linear"));
	}
}
