/*
 * When the player enters this trigger, it moves eight assigned objects to fixed positions in four
 * staggered pairs. The first and third pairs move in y and the second and fourth in x, and each
 * pair starts 0.3 s later and takes 0.2 s longer than the previous one.
 */
using UnityEngine;

public class DoorTrigger : MonoBehaviour {

    public GameObject[] Doors = new GameObject[8];

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The final pair starts at 0.9 s and runs for 1.8 s, so the whole sequence ends at 2.7
            // s.
            iTween.MoveTo(Doors[0], iTween.Hash("time", 1.2f, "y", 6f, "easeType", "linear", "loopType", "none", "delay", 0));
            iTween.MoveTo(Doors[1], iTween.Hash("time", 1.2f, "y", 0.79f, "easeType", "linear", "loopType", "none", "delay", 0));
            iTween.MoveTo(Doors[2], iTween.Hash("time", 1.4f, "x", 19.40f, "easeType", "linear", "loopType", "none", "delay", 0.3f));
            iTween.MoveTo(Doors[3], iTween.Hash("time", 1.4f, "x", 24.66f, "easeType", "linear", "loopType", "none", "delay", 0.3f));
            iTween.MoveTo(Doors[4], iTween.Hash("time", 1.6f, "y", 5.96f, "easeType", "linear", "loopType", "none", "delay", 0.6));
            iTween.MoveTo(Doors[5], iTween.Hash("time", 1.6f, "y", 0.70f, "easeType", "linear", "loopType", "none", "delay", 0.6));
            iTween.MoveTo(Doors[6], iTween.Hash("time", 1.8f, "x", 19.57f, "easeType", "linear", "loopType", "none", "delay", 0.9f));
            iTween.MoveTo(Doors[7], iTween.Hash("time", 1.8f, "x", 24.83f, "easeType", "linear", "loopType", "none", "delay", 0.9f));
        }
    }
}
