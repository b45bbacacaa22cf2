/*
 * Shows one random character prefab at the origin and spins the Loader while the Menu scene loads;
 * Escape quits the application.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	public GameObject Loader;
	public GameObject[] Persos = new GameObject[15];
	private bool Bande1Active;

	private IEnumerator Start () {
		Instantiate(Persos[Random.Range(0, Persos.Length)], new Vector3(0, 0, 0), Quaternion.Euler(0f, 0f, 0f));
		yield return new WaitForSeconds(1f);
		// The load is started only after a one-second wait.
		SceneManager.LoadSceneAsync("Menu");
    }

	private void Update() {
		// Rotates the Loader 250 degrees per second around its forward axis.
		Loader.transform.Rotate(Vector3.forward*Time.deltaTime*250);
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
