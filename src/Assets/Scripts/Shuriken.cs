/*
 * Spins the object about z with iTween, faster after Move, and stops spinning and drops its
 * Rigidbody on the first collision.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Shuriken : MonoBehaviour
{
    public int Speed;

    void Start()
    {
        iTween.RotateBy(gameObject, iTween.Hash("time", 10, "z", 1, "easeType", "linear", "loopType", "loop", "delay", 0));
    }

    public void Move()
    {
        iTween.Stop(gameObject);
        // RotateBy counts whole turns, so this gives 10 turns per 10 seconds instead of 1.
        iTween.RotateBy(gameObject, iTween.Hash("time", 10, "z", 10, "easeType", "linear", "loopType", "loop", "delay", 0));
    }

    void OnCollisionEnter(Collision other)
    {
        iTween.Stop(gameObject);
        Destroy(GetComponent<Rigidbody>());
    }
}
