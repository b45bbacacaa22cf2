/*
 * When the player enters, sets the far clip plane of the camera on the active object named
 * CenterEyeAnchor to 300. Leaving the trigger does not undo this.
 */
using UnityEngine;

public class TriggerFOV : MonoBehaviour {


	void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {

			GameObject.Find("CenterEyeAnchor").GetComponent<Camera>().farClipPlane=300f;
		}
    }
}
