/*
 * When the player enters this trigger, it raises three assigned objects to the same height, y
 * 4.09, one after another.
 */
using UnityEngine;

public class GrilleTrigger : MonoBehaviour
{
    public GameObject[] Grille = new GameObject[3];
	
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The delays are 0.1, 0.6 and 1 s, and each rise lasts 1 s, so the third object
            // settles 2 s after entry.
            iTween.MoveTo(Grille[0], iTween.Hash("time", 1f, "y", 4.09f, "easeType", "easeIn", "loopType", "none", "delay", 0.1f));
			iTween.MoveTo(Grille[1], iTween.Hash("time", 1f, "y", 4.09f, "easeType", "easeIn", "loopType", "none", "delay", 0.6f));
			iTween.MoveTo(Grille[2], iTween.Hash("time", 1f, "y", 4.09f, "easeType", "easeIn", "loopType", "none", "delay", 1f));
		}
    }
}
