/*
 * Grows the logo from zero, gives it three y turns in two seconds, stretches its z scale to 1.5 at
 * 1.5 seconds, and makes it vanish at 6 seconds.
 */
using UnityEngine;

public class LogoBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleFrom(gameObject, iTween.Hash("time", 1f, "x", 0, "y", 0, "z", 0,"easeType", "easeOutQuad", "loopType", "none", "delay", 0 ));
		iTween.RotateBy(gameObject, iTween.Hash("time", 2f, "y", 3,"easeType", "easeOutQuad", "loopType", "none", "delay", 0 ));
		iTween.ScaleTo(gameObject, iTween.Hash("time", 1f, "z", 1.5,"easeType", "easeOutBack", "loopType", "none", "delay", 1.5 ));
		// A time of 0 with a 6-second delay makes the logo disappear in one step, not shrink.
		iTween.ScaleTo(gameObject, iTween.Hash("time", 0f, "x", 0, "y", 0, "z", 0,"easeType", "easeIn", "loopType", "none", "delay", 6 ));
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
