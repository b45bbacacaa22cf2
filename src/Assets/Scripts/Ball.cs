/*
 * Moves the scene object named Ball to one of three fixed positions when a Player-tagged collider
 * enters this trigger; the position depends on whether this object is named Trigger1, Trigger2 or
 * Trigger3.
 */
using DG.Tweening;
using UnityEngine;

public class Ball : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(gameObject.name == "Trigger1" && other.tag == "Player")
        {
            GameObject.Find("Ball").transform.position = new Vector3(-51.26f, -11.56f, 146.14f);
        }

        if (gameObject.name == "Trigger2" && other.tag == "Player")
        {
            GameObject.Find("Ball").transform.position = new Vector3(-58.26f, -11.32f, 204.9f);
        }

        if (gameObject.name == "Trigger3" && other.tag == "Player")
        {
            GameObject.Find("Ball").transform.position = new Vector3(-105.78f, -11.41f, 321.68f);
        }
    }
}
