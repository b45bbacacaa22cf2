/*
 * Turns this mesh on when an object named exactly OVRCameraRig enters its trigger, and off when it
 * leaves.
 */
using UnityEngine;

public class FauxMurs : MonoBehaviour {
	

	void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "OVRCameraRig") GetComponent<MeshRenderer>().enabled = true;
	}

	void OnTriggerExit(Collider other){
		if(other.gameObject.name == "OVRCameraRig") GetComponent<MeshRenderer>().enabled = false;
	}




}
