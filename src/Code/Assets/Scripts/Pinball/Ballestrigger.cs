/*
 * When a Player enters, turns on Balles 0–2 or 3–5, chosen by this trigger object's name.
 */
using UnityEngine;

public class Ballestrigger : MonoBehaviour {

	/// <summary>
	/// The Inspector may resize this array; only indices 0–5 are read.
	/// </summary>
	public GameObject[] Balles=new GameObject[10];

	void OnTriggerEnter (Collider other) {
		
		
		
		if (other.gameObject.tag == "Player" && gameObject.name=="TriggerBalles1")
		{
			Balles[0].SetActive(true);
			Balles[1].SetActive(true);
			Balles[2].SetActive(true);
			

		}
		if (other.gameObject.tag == "Player" && gameObject.name=="TriggerBalles2")
		{
			Balles[3].SetActive(true);
			Balles[4].SetActive(true);
			Balles[5].SetActive(true);
			

		}
		
	}
}
