/*
 * After 0.4 s, rises 0.4 units in 0.3 s, once.
 */
using UnityEngine;

public class Samurai : MonoBehaviour {

	void Start ()
	{

		iTween.MoveBy(gameObject, iTween.Hash("time", 0.3f, "y", 0.4f, "easeType", "linear", "loopType", "none", "delay", 0.4f));
	}
}
