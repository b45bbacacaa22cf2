/*
 * Turns this object toward the scene object named Canvas every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Stick : MonoBehaviour
{
    private Transform Target;

    void Start()
    {
        Target = GameObject.Find("Canvas").transform;
    }

    void Update()
    {
        transform.LookAt(Target);
    }
}
