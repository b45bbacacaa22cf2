/*
 * Makes an object flicker by toggling its Renderer in an endless coroutine that alternates hidden
 * and visible phases of random length. Some visible phases hold a burst of eight quick steps that
 * randomly hide the object while activating Double or Casse in its place, then restore it. With
 * Jump set, a burst may also shift the object sideways, and the next hidden phase puts it back at
 * Origin.
 */
using UnityEngine;
using System.Collections;

public class Glitchs : MonoBehaviour {

	private Renderer MyRenderer;
	private float delay;
	public GameObject Double;
	public GameObject Casse;
	public bool Jump;

	/// <summary>
	/// Captured once in Start; a Jump object returns here each time a hidden phase begins.
	/// </summary>
	private Vector3 Origin;

	// Use this for initialization
	private void Start () {
		Origin = this.transform.position;
		MyRenderer = this.gameObject.GetComponent<Renderer>();
		this.StartCoroutine ("Glitch");
	}
	
	private IEnumerator Glitch() {
		if(!MyRenderer.enabled) {
			MyRenderer.enabled = true;
			// Half the time the visible phase is a short blink of 0.01 to 0.1 seconds with no
			// burst.
			if(Random.value > 0.5f) {
				delay = Random.Range(0.01f, 0.1f);
			}
			else {
				delay = Random.Range(0.8f, 1f);
				// Each burst step waits a tenth of delay; for example, a delay of 0.9 gives 0.09 s
				// per step, about 0.72 s over the eight steps.
				yield return new WaitForSeconds(delay/10f);
				// A step acts only on a coin flip and only when the renderer is in the matching
				// state. Casse replaces Double only when it is set and a second coin flip passes.
				if(Random.value > 0.5f && MyRenderer.enabled) {
					if(Double != null) {
						if(Casse != null && Random.value > 0.5f) {
							Casse.SetActive(true);
						}
						else {
							Double.SetActive(true);
						}
					}
					MyRenderer.enabled = false;
				}
				yield return new WaitForSeconds(delay/10f);
				if(Random.value > 0.5f && !MyRenderer.enabled) {
					if(Double != null) {
						Double.SetActive(false);
					}
					if(Casse != null) {
						Casse.SetActive(false);
					}
					MyRenderer.enabled = true;
				}
				yield return new WaitForSeconds(delay/10f);
				if(Random.value > 0.5f && MyRenderer.enabled) {
					if(Double != null) {
						if(Casse != null && Random.value > 0.5f) {
							Casse.SetActive(true);
						}
						else {
							Double.SetActive(true);
						}
					}
					MyRenderer.enabled = false;
				}
				yield return new WaitForSeconds(delay/10f);
				if(Random.value > 0.5f && !MyRenderer.enabled) {
					if(Double != null) {
						Double.SetActive(false);
					}
					if(Casse != null) {
						Casse.SetActive(false);
					}
					MyRenderer.enabled = true;
				}
				yield return new WaitForSeconds(delay/10f);
				if(Random.value > 0.5f && MyRenderer.enabled) {
					if(Double != null) {
						if(Casse != null && Random.value > 0.5f) {
							Casse.SetActive(true);
						}
						else {
							Double.SetActive(true);
						}
					}
					MyRenderer.enabled = false;
					// Only this step can move a Jump object, by 0.5 to 1.5 units along x.
					if(Jump && Random.value > 0.5f) {
						this.transform.position = new Vector3(this.transform.position.x + Random.Range(0.5f, 1.5f), this.transform.position.y, this.transform.position.z);
					}
				}
				yield return new WaitForSeconds(delay/10f);
				if(Random.value > 0.5f && !MyRenderer.enabled) {
					if(Double != null) {
						Double.SetActive(false);
					}
					if(Casse != null) {
						Casse.SetActive(false);
					}
					MyRenderer.enabled = true;
				}
				yield return new WaitForSeconds(delay/10f);
				if(Random.value > 0.5f && MyRenderer.enabled) {
					if(Double != null) {
						if(Casse != null && Random.value > 0.5f) {
							Casse.SetActive(true);
						}
						else {
							Double.SetActive(true);
						}
					}
					MyRenderer.enabled = false;
				}
				yield return new WaitForSeconds(delay/10f);
				if(Random.value > 0.5f && !MyRenderer.enabled) {
					if(Double != null) {
						Double.SetActive(false);
					}
					if(Casse != null) {
						Casse.SetActive(false);
					}
					MyRenderer.enabled = true;
				}
			}
			// The delay is drawn again after the burst and sets how long the object keeps whatever
			// state the burst left it in.
			if(Random.value > 0.5f) {
				delay = Random.Range(0.01f, 0.1f);
			}
			else {
				delay = Random.Range(0.8f, 1f);
			}
		}
		else {
			// Turns off any Double or Casse a burst left active so no copy shows while the object
			// is hidden.
			if(Double != null) {
				Double.SetActive(false);
			}
			if(Casse != null) {
				Casse.SetActive(false);
			}
			if(Jump) {
				this.transform.position = Origin;
			}
			MyRenderer.enabled = false;
			delay = Random.Range(0.01f, 0.7f);
		}
		yield return new WaitForSeconds(delay);
		// Restarts itself as a new coroutine after the wait, so the loop lasts until the
		// GameObject is deactivated or destroyed.
		this.StartCoroutine ("Glitch");
	}
}
