using UnityEngine;

public class BigGalaxy : MonoBehaviour {

	// Use this for initialization
	void Start () {
        iTween.RotateBy(gameObject, iTween.Hash("time", 150, "y", 1, "easeType", "linear", "loopType", "loop", "delay", 0));
	}
}
