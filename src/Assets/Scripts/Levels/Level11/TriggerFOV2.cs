/*
 * When the player enters, sets the far clip plane of the CenterEyeAnchor camera to 100.
 */
using UnityEngine;

public class TriggerFOV2 : MonoBehaviour {

	private void OnTriggerEnter(Collider other) {
		if (other.tag == "Player") {
			GameObject.Find("CenterEyeAnchor").GetComponent<Camera>().farClipPlane = 100;
		}
	}
	
}
