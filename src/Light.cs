using UnityEngine;

public class Light : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Moves 120 units along z per second and restarts from its start position every cycle.
		iTween.MoveBy(gameObject, iTween.Hash("time", 1, "z", 120, "easeType", "linear", "loopType", "loop", "delay", 0 ));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
