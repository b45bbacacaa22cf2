/*
 * Wait timed on realtimeSinceStartup, so it still ends while Time.timeScale is 0; yield it from
 * inside a coroutine.
 */
using UnityEngine;
using System.Collections;

public static class CoroutineUtilities {

	public static IEnumerator WaitForRealTime(float delay){
		float pauseEndTime = Time.realtimeSinceStartup + delay;
		while(Time.realtimeSinceStartup < pauseEndTime){
			yield return 0;
		}
	}
}
