/*
 * Keeps the object slowly tumbling by looping one-turn rotations about x, y and z. Each axis gets
 * its own random period between 28 and 55 s.
 */
using UnityEngine;

public class Gravity : MonoBehaviour {

    // Use this for initialization
    void Start () {
        iTween.RotateBy(gameObject, iTween.Hash("time", Random.Range(28f, 55f), "x", 1, "easeType", "linear", "loopType", "loop"));
        iTween.RotateBy(gameObject, iTween.Hash("time", Random.Range(28f, 55f),"y", 1, "easeType", "linear", "loopType", "loop"));
        iTween.RotateBy(gameObject, iTween.Hash("time", Random.Range(28f, 55f), "z", 1, "easeType", "linear", "loopType", "loop"));
    }
}
