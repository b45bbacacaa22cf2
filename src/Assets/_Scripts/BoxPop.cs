using UnityEngine;

public class BoxPop : MonoBehaviour {


    // Use this for initialization
    void Start()
    {
        iTween.ScaleFrom(gameObject, iTween.Hash("time", 0.4f, "x", 0f, "y", 0f, "z", 0f, "easeType", "easeOut", "loopType", "none", "delay", 0f));
    }
}
