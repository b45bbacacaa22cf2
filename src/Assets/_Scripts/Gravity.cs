using UnityEngine;

public class Gravity : MonoBehaviour {

    // Use this for initialization
    void Start () {
        iTween.RotateBy(gameObject, iTween.Hash("time", Random.Range(28f, 55f), "x", 1, "easeType", "linear", "loopType", "loop"));
        iTween.RotateBy(gameObject, iTween.Hash("time", Random.Range(28f, 55f),"y", 1, "easeType", "linear", "loopType", "loop"));
        iTween.RotateBy(gameObject, iTween.Hash("time", Random.Range(28f, 55f), "z", 1, "easeType", "linear", "loopType", "loop"));
    }
}

public class BoxPop : MonoBehaviour {


    // Use this for initialization
    void Start()
    {
        iTween.ScaleFrom(gameObject, iTween.Hash("time", 0.4f, "x", 0f, "y", 0f, "z", 0f, "easeType", "easeOut", "loopType", "none", "delay", 0f));
    }
}
