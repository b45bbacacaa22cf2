/*
 * Makes an object pop in by growing it to scale 2 and, when it sits beyond one of four edges,
 * easing it in from that side.
 */
using UnityEngine;
using System.Collections;

public class Level1 : MonoBehaviour {

	Vector3 position;
	int Case;

	void Start () {
		StartCoroutine("Action");
	}

	void Awake () {

		position = this.gameObject.transform.position;

		// The checks run in order, so an x beyond either limit wins over y. A position inside all
		// four limits leaves Case at 0, and the object only scales, with no move.
		if(position.x > 10.9f) Case = 1;
		else if(position.x < -0.9f) Case = 2;
		else if(position.y > 7.9f) Case = 3;
		else if(position.y < -3.9f) Case = 4;
	}
	
	IEnumerator Action () {
		// The start delay grows with depth: z = 5 waits 0.06 × 5 + 1 = 1.3 s. Awake has already
		// stored position before this runs.
		yield return new WaitForSeconds(0.06f * position.z + 1.0f);
		iTween.ScaleTo(this.gameObject, iTween.Hash("time", 0.5f, "x", 2.0f, "y", 2.0f, "z", 2.0f, "easeType", "easeOutBack"));

		switch(Case){
			// MoveFrom starts the object at x 10 and eases it back to its placed position over 1.0
			// to 1.6 s.
			case 1: iTween.MoveFrom(this.gameObject, iTween.Hash("time", 1.0f+Random.Range(0,0.6f), "x", 10.0f, "easeType", "easeOutBack")); break;
			case 2: iTween.MoveFrom(this.gameObject, iTween.Hash("time", 1.0f+Random.Range(0,0.6f), "x",-10.0f, "easeType", "easeOutBack")); break;
			case 3: iTween.MoveFrom(this.gameObject, iTween.Hash("time", 1.0f+Random.Range(0,0.6f), "y", 10.0f, "easeType", "easeOutBack")); break;
			case 4: iTween.MoveFrom(this.gameObject, iTween.Hash("time", 1.0f+Random.Range(0,0.6f), "y",-10.0f, "easeType", "easeOutBack")); break;
		}
	}
}
