/*
 * Drifts endlessly along z, random 7–11 s duration, up to 0.65 units.
 */
using UnityEngine;

public class Lanterne : MonoBehaviour
{
	void Start ()
	{

		iTween.MoveBy(gameObject, iTween.Hash("time", Random.Range(7.0f, 11.0f), "z", Random.Range(-0.65f, 0.65f), "easeType", "easeInOutQuad", "loopType", "pingpong"));
	}
}
