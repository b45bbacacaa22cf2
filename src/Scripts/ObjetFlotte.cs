/*
 * Moves one unit along z and back endlessly, 2.5 s each way.
 */
using UnityEngine;

public class ObjetFlotte : MonoBehaviour {

	void Start ()
	{

		iTween.MoveBy(gameObject, iTween.Hash("time", 2.5f, "z", 1f, "easeType", "easeInOutQuad", "loopType", "pingPong", "delay", 0.0f));

	}
}
