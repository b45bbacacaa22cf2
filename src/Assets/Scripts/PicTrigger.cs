/*
 * When the player enters this trigger, it raises the assigned object to y 4 in a linear 1.5 s
 * move.
 */
using UnityEngine;

public class PicTrigger : MonoBehaviour {

    public GameObject Pics;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            iTween.MoveTo(Pics, iTween.Hash("time", 1.5f, "y", 4f, "easeType", "linear", "loopType", "none", "delay", 0));
        }
    }
}
