/*
 * Grows the object in from zero scale over one second when it starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PersoBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleFrom(gameObject, iTween.Hash("time", 1f, "x", 0, "y", 0, "z", 0,"easeType", "easeOut", "loopType", "none", "delay", 0 ));
	}
	
	/// <summary>
	/// Once started, waits five seconds and then destroys this object.
	/// </summary>
	IEnumerator AutoDestroy()
	{
		yield return new WaitForSeconds(5f);
		Destroy(gameObject);
	}
	
}
