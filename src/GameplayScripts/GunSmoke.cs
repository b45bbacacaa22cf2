/*
 * Fades this smoke out over 1.2 s with its sound playing, flattens its parent over 0.5 s starting
 * at 1.5 s, and destroys only this object at 6.2 s.
 */
using UnityEngine;
using System.Collections;

public class GunSmoke : MonoBehaviour {

	float Duree = 1.2f;

	void Awake () {

		iTween.ColorTo(this.gameObject, iTween.Hash("time", Duree, "a", 0f, "easeType", "linear"));
		iTween.ScaleTo(this.gameObject.transform.parent.gameObject, iTween.Hash("time", 0.5f, "x", 0.0f, "y", 0.0f, "easeType", "linear", "delay", Duree+0.3f));
		this.gameObject.GetComponent<AudioSource>().Play();

		StartCoroutine("AutoDestroy");

	
	}
	
	IEnumerator AutoDestroy(){
		yield return new WaitForSeconds(Duree + 5);
		Destroy(this.gameObject);
	}
}
