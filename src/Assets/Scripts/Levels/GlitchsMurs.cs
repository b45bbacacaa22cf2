/*
 * Makes a wall blink by switching its Renderer and Collider on and off together in a
 * self-restarting coroutine, so the wall is solid only while it is visible.
 */
using UnityEngine;
using System.Collections;

public class GlitchsMurs : MonoBehaviour {

	private Renderer MyRenderer;
	private Collider MyCollider;
	private float delay;

	// Use this for initialization
	private void Start () {
		MyRenderer = this.gameObject.GetComponent<Renderer>();
		MyCollider = this.gameObject.GetComponent<Collider>();
		this.StartCoroutine ("Glitch");
	}
	
	private IEnumerator Glitch() {
		if(!MyRenderer.enabled) {
			MyRenderer.enabled = true;
			MyCollider.enabled = true;
			// Visible spells are short (0.01 to 0.1 s) 40% of the time, otherwise 0.9 to 1.5 s.
			if(Random.value > 0.6f) {
				delay = Random.Range(0.01f, 0.1f);
			}
			else {
				delay = Random.Range(0.9f, 1.5f);
			}
		}
		else {
			MyRenderer.enabled = false;
			MyCollider.enabled = false;
			// Hidden spells are short only 20% of the time, otherwise 1.5 to 1.8 s.
			if(Random.value > 0.8f) {
				delay = Random.Range(0.01f, 0.1f);
			}
			else {
				delay = Random.Range(1.5f, 1.8f);
			}
		}
		yield return new WaitForSeconds(delay);
		this.StartCoroutine ("Glitch");
	}
}
