using UnityEngine;

public class DestroyParts : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Shrinks to zero over 1 s after a random 2–5 s delay. The object itself stays.
		iTween.ScaleTo(gameObject, iTween.Hash("time", 1f, "x", 0, "y", 0, "z", 0,"easeType", "easeOut", "loopType", "none", "delay", Random.Range(2f, 5f) ));	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
