/*
 * Smoke puff that lingers for 9.2 s, then over one second fades out and scales to a random size
 * between 0.15 and 0.3, and is destroyed at 10.3 s, just after both tweens finish.
 */
using UnityEngine;
using System.Collections;

public class ImpactSmoke : MonoBehaviour {

	float Size;
	float Speed = 8.5f;
	
	IEnumerator Start () {

		if(this.gameObject.name == "ImpactSmoke1") Speed = 9.2f;
		Size = Random.Range(0.15f, 0.3f);

		iTween.ColorTo(this.gameObject, iTween.Hash("time", 1.0f, "a", 0.0f, "easeType", "linear", "loopType", "none", "delay", 9.2f));
		iTween.ScaleTo(this.gameObject, iTween.Hash("time", 1.0f, "x", Size, "y", Size, "z", Size, "easeType", "linear", "loopType", "none", "delay", 9.2f));
		yield return new WaitForSeconds(10.3f);
		Destroy(this.gameObject);
	}
	
}
