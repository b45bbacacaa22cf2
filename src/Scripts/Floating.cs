/*
 * Starts an endless ping-pong drift with a random 4–9 s duration: up to 1 unit along z, or 1.5
 * along y for PoupleGeant.
 */
using UnityEngine;

public class Floating : MonoBehaviour {

	void Start () {
		if (gameObject.name != "PoupleGeant")
		{
			iTween.MoveBy(gameObject, iTween.Hash("time", Random.Range(4.0f, 9.0f), "z", Random.Range(-1.0f, 1.0f), "easeType", "easeInOutQuint", "loopType", "pingPong", "delay", 0.0f));
		}
		else
		{
			iTween.MoveBy(gameObject, iTween.Hash("time", Random.Range(4.0f, 9.0f), "y", Random.Range(-1.5f, 1.5f), "easeType", "easeInOutQuint", "loopType", "pingPong", "delay", 0.0f));
		}
	}
}
