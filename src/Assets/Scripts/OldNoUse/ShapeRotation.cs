/*
 * Spins this object endlessly about y at a constant rate, one turn per random 20–30 seconds.
 */
using UnityEngine;

public class ShapeRotation : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        iTween.RotateBy(gameObject, iTween.Hash("time", Random.Range(20f, 30f), "y", 1f, "easeType", "linear", "loopType", "loop", "delay", 0));
       
    
    }
}
