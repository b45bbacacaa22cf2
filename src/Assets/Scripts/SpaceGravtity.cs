using UnityEngine;

public class SpaceGravtity : MonoBehaviour {

	// Use this for initialization
	public void Start () 
	{

		// One full turn about x every 45–55 s. The period is chosen once at start.
		iTween.RotateBy(gameObject, iTween.Hash("time", UnityEngine.Random.Range(45f, 55f), "x",  1, "easeType", "linear", "loopType", "loop", "delay", 0));		

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
