/*
 * Slides this object along x forever. Whether the right-hand or left-hand pattern runs depends on
 * the object's name, and other names do nothing. Both patterns share one random start delay of 0
 * to 2 s, which is used only before the first cycle.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class Poutre : MonoBehaviour {
	
	float delay;

    void Start()
    {
        delay = UnityEngine.Random.Range(0f, 2f);
		
		if(gameObject.name == "PoutreRight")
		{
			StartCoroutine("PoutreRight");
		}
		
		if(gameObject.name == "PoutreLeft")
		{
			StartCoroutine("PoutreLeft");
		}
		
    }
	
	IEnumerator PoutreRight()
    {
        yield return new WaitForSeconds(delay);
        delay = 0f;

        // A fast 0.35 s move is followed at 0.5 s by a slow 1.5 s move that ends at 2.0 s. The
        // object then holds for 0.6 s before the cycle restarts at 2.6 s.
        iTween.MoveTo(gameObject, iTween.Hash("time", 0.35f, "x", 4.10135f, "easeType", "easeIn", "loopType", "none", "delay", 0));

        iTween.MoveTo(gameObject, iTween.Hash("time", 1.5f, "x", 9f, "easeType", "linear", "loopType", "none", "delay", 0.5f));

        yield return new WaitForSeconds(2.6f);
        StartCoroutine("PoutreRight");
    }
	
	IEnumerator PoutreLeft()
    {
        yield return new WaitForSeconds(delay);
        delay = 0f;

        // This mirrors the right-hand timing, but it jumps to x 6.713654 first and then slides
        // back to x 1.68.
        iTween.MoveTo(gameObject, iTween.Hash("time", 0.35f, "x", 6.713654f, "easeType", "easeIn", "loopType", "none", "delay", 0));

        iTween.MoveTo(gameObject, iTween.Hash("time", 1.5f, "x", 1.68f, "easeType", "linear", "loopType", "none", "delay", 0.5f));

        yield return new WaitForSeconds(2.6f);
        StartCoroutine("PoutreLeft");
    }
}
