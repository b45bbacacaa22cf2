/*
 * Wraps the player across a square area: entering the East, West, North or South trigger shifts
 * the player 19 units along x or z and keeps the other coordinates.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Sides : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (gameObject.name == "East")
            {
                // For example, a player at x = 3 entering East lands at x = 22; North and South
                // move along z, and North subtracts.
                other.gameObject.transform.position = new Vector3(other.transform.position.x + 19f, other.transform.position.y, other.transform.position.z);
            }
            if (gameObject.name == "West")
            {
                other.gameObject.transform.position = new Vector3(other.transform.position.x - 19f, other.transform.position.y, other.transform.position.z);
            }
            if (gameObject.name == "North")
            {
                other.gameObject.transform.position = new Vector3(other.transform.position.x, other.transform.position.y, other.transform.position.z - 19f);
            }
            if (gameObject.name == "South")
            {
                other.gameObject.transform.position = new Vector3(other.transform.position.x, other.transform.position.y, other.transform.position.z + 19f);
            }
        }
    }
}
