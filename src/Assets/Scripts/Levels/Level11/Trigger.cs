/*
 * Swaps which door pair is active and relocates BoiteWalter when the player enters this trigger.
 * Doors must hold four entries.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {

	public GameObject BoiteWalter;
	public GameObject[] Doors = new GameObject[4];

	private void Start() {
		Doors[0].SetActive(false);
		Doors[1].SetActive(false);
	}

	private void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			// Keeps the player's height and sets only x and z to fixed values.
			other.gameObject.transform.position = new Vector3(5.5f, other.gameObject.transform.position.y, 15.55f);
			Doors[0].SetActive(true);
			Doors[1].SetActive(true);
			Doors[2].SetActive(false);
			Doors[3].SetActive(false);
			BoiteWalter.gameObject.transform.position = new Vector3(124.03f, 1.15f, 163.67f);
			BoiteWalter.gameObject.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		}
	}
}
