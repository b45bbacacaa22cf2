/*
 * Spins this object endlessly about x at a random period of 1 to 4 s per full turn. The direction
 * depends on the object's name, and objects with other names are not rotated.
 */
using UnityEngine;
using System;

public class Helices : MonoBehaviour {
	
	float speed;

    void Start()
    {
        speed = UnityEngine.Random.Range(1f, 4f);
		
		// With iTween's RotateBy, x 1 is one full revolution, so a larger speed value gives a
		// slower spin.
		if(gameObject.name == "HeliceHaute")
		{
			iTween.RotateBy(gameObject, iTween.Hash("time", speed, "x", 1f, "easeType", "linear", "loopType", "loop", "delay", 0));
		}
		
		if(gameObject.name == "HeliceBasse")
		{
			iTween.RotateBy(gameObject, iTween.Hash("time", speed, "x", -1f, "easeType", "linear", "loopType", "loop", "delay", 0));
		}
    }
}
