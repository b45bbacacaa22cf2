/*
 * Activates Texte 2.5 seconds after this component starts.
 */
using UnityEngine;
using System.Collections;

public class TutoText : MonoBehaviour {

	public GameObject Texte;

	void Start () {
		StartCoroutine("ShowText");
	}

	IEnumerator ShowText () {
		yield return new WaitForSeconds(2.5f);
		Texte.SetActive(true);
	}

}
