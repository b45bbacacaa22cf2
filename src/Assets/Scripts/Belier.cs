/*
 * Runs an endless cycle on this object after a random start delay of 0 to 4 seconds. Each cycle
 * moves the object in z to 67.83 and then on to 85.4, and the cycle restarts every 5 seconds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class Belier : MonoBehaviour {

    float delay;

    void Start()
    {
        delay = UnityEngine.Random.Range(0f, 4f);
        StartCoroutine("Move");
    }

    IEnumerator Move()
    {
        yield return new WaitForSeconds(delay);
        // Clearing the delay makes only the first cycle staggered. The second tween begins at 1.1
        // s and ends at 4.1 s, so the object rests at z 85.4 for 0.9 s before the next cycle.
        delay = 0f;

        iTween.MoveTo(gameObject, iTween.Hash("time", 1f, "z", 67.83f, "easeType", "easeIn", "loopType", "none", "delay", 0));

        iTween.MoveTo(gameObject, iTween.Hash("time", 3f, "z", 85.4f, "easeType", "linear", "loopType", "none", "delay", 1.1f));

        yield return new WaitForSeconds(5f);
        StartCoroutine("Move");
    }
	
}
