/*
 * On start, immediately replaces the current scene with the one named Loading.
 */
using UnityEngine;

public class Load : MonoBehaviour {

	private void Start () {
		Application.LoadLevel("Loading");
	}
}
