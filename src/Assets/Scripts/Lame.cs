/*
 * Swings this object back and forth about y forever. The first swing starts after a random delay
 * of up to 1 s.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class Lame : MonoBehaviour {
	
	float delay;
	
	void Start()
    {
        delay = UnityEngine.Random.Range(0f, 1f);
        StartCoroutine("Move");
    }

    IEnumerator Move()
    {
        yield return new WaitForSeconds(delay);
        delay = 0f;

        // A RotateBy amount of 0.45 is 0.45 of a turn, or 162 degrees. The return swing starts at
        // 1.1 s and ends at 2.1 s, which is exactly when the next cycle begins, so the net
        // rotation per cycle is zero.
        iTween.RotateBy(gameObject, iTween.Hash("time", 1f, "y", 0.45f, "easeType", "easeInOut", "delay", 0));

        iTween.RotateBy(gameObject, iTween.Hash("time", 1f, "y", -0.45f, "easeType", "easeInOut", "delay", 1.1f));

        yield return new WaitForSeconds(2.1f);
        StartCoroutine("Move");
    }
}
