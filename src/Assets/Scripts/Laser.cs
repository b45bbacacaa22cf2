/*
 * Moves this object 11 units down and back up forever, with a random 0.8 to 2.2 s per leg.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

	float speed;

	void Start () 
	{
		speed = UnityEngine.Random.Range(0.8f, 2.2f);

		iTween.MoveBy(gameObject, iTween.Hash("time", speed, "y", -11f,  "easeType", "easeInOutQuad", "loopType", "pingPong"));
	}
}
