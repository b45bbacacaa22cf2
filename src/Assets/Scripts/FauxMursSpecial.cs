/*
 * Shows this object's mesh only while an object tagged Player is inside its trigger, and hides it
 * again when that object leaves.
 */
using UnityEngine;

public class FauxMursSpecial : MonoBehaviour {


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GetComponent<MeshRenderer>().enabled = true;
        }
    }
	
	
	void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
			GetComponent<MeshRenderer>().enabled = false;
        }
    }
	
}
