/*
 * When the player enters this trigger, it raises or lowers twenty assigned objects to fixed
 * heights in a staggered wave. The objects are handled as ten pairs, and each pair starts 0.1 s
 * after the one before.
 */
using UnityEngine;

public class BlocTrigger : MonoBehaviour {

	/// <summary>
	/// Every index from 0 to 19 is tweened on entry, so all twenty slots must be filled in the
	/// Inspector.
	/// </summary>
	public GameObject[] Bloc = new GameObject[20];
	
	void OnTriggerEnter(Collider other)
    {
        // The tweens use absolute targets, so entering again replays them toward the same heights.
        // Objects already in place do not move further.
        if (other.gameObject.tag == "Player")
        {
			// Even indices go to the higher y (about 5.3 to 6.8) and odd indices to the lower y
			// (about 1.3 to 2.7). Pair k is delayed 0.1·k s, so the last pair starts at 0.9 s and
			// settles at 1.2 s.
			iTween.MoveTo(Bloc[0], iTween.Hash("time", 0.3f, "y", 5.314006f, "easeType", "easeIn", "loopType", "none", "delay", 0f));
			iTween.MoveTo(Bloc[1], iTween.Hash("time", 0.3f, "y", 1.429374f, "easeType", "easeIn", "loopType", "none", "delay", 0f));
			iTween.MoveTo(Bloc[2], iTween.Hash("time", 0.3f, "y", 5.499643f, "easeType", "easeIn", "loopType", "none", "delay", 0.1f));
			iTween.MoveTo(Bloc[3], iTween.Hash("time", 0.3f, "y", 1.656264f, "easeType", "easeIn", "loopType", "none", "delay", 0.1f));
			iTween.MoveTo(Bloc[4], iTween.Hash("time", 0.3f, "y", 5.740284f, "easeType", "easeIn", "loopType", "none", "delay", 0.2f));
			iTween.MoveTo(Bloc[5], iTween.Hash("time", 0.3f, "y", 1.800648f, "easeType", "easeIn", "loopType", "none", "delay", 0.2f));
			iTween.MoveTo(Bloc[6], iTween.Hash("time", 0.3f, "y", 6.187189f, "easeType", "easeIn", "loopType", "none", "delay", 0.3f));
			iTween.MoveTo(Bloc[7], iTween.Hash("time", 0.3f, "y", 2.116919f, "easeType", "easeIn", "loopType", "none", "delay", 0.3f));
			iTween.MoveTo(Bloc[8], iTween.Hash("time", 0.3f, "y", 6.427830f, "easeType", "easeIn", "loopType", "none", "delay", 0.4f));
			iTween.MoveTo(Bloc[9], iTween.Hash("time", 0.3f, "y", 2.453816f, "easeType", "easeIn", "loopType", "none", "delay", 0.4f));
			iTween.MoveTo(Bloc[10], iTween.Hash("time", 0.3f, "y", 6.750977f, "easeType", "easeIn", "loopType", "none", "delay", 0.5f));
			iTween.MoveTo(Bloc[11], iTween.Hash("time", 0.3f, "y", 2.687582f, "easeType", "easeIn", "loopType", "none", "delay", 0.5f));
			iTween.MoveTo(Bloc[12], iTween.Hash("time", 0.3f, "y", 6.482833f, "easeType", "easeIn", "loopType", "none", "delay", 0.6f));
			iTween.MoveTo(Bloc[13], iTween.Hash("time", 0.3f, "y", 2.385062f, "easeType", "easeIn", "loopType", "none", "delay", 0.6f));
			iTween.MoveTo(Bloc[14], iTween.Hash("time", 0.3f, "y", 6.008427f, "easeType", "easeIn", "loopType", "none", "delay", 0.7f));
			iTween.MoveTo(Bloc[15], iTween.Hash("time", 0.3f, "y", 1.924407f, "easeType", "easeIn", "loopType", "none", "delay", 0.7f));
			iTween.MoveTo(Bloc[16], iTween.Hash("time", 0.3f, "y", 5.685281f, "easeType", "easeIn", "loopType", "none", "delay", 0.8f));
			iTween.MoveTo(Bloc[17], iTween.Hash("time", 0.3f, "y", 1.656264f, "easeType", "easeIn", "loopType", "none", "delay", 0.8f));
			iTween.MoveTo(Bloc[18], iTween.Hash("time", 0.3f, "y", 5.320882f, "easeType", "easeIn", "loopType", "none", "delay", 0.9f));
			iTween.MoveTo(Bloc[19], iTween.Hash("time", 0.3f, "y", 1.278114f, "easeType", "easeIn", "loopType", "none", "delay", 0.9f));
		}
    }
}
