/*
 * Turns MouseLook on at start when PCBuild is ticked and the app is not running on Android.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DebugMode : MonoBehaviour {

	public bool PCBuild;

	void Start(){

		if(PCBuild && Application.platform != RuntimePlatform.Android){
			GetComponent<MouseLook>().enabled = true;
		}
	}

}
