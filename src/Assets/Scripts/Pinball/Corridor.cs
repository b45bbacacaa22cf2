/*
 * Moves one of two corridor objects back and forth when the player enters a trigger, then removes
 * the trigger. Start sets both corridors' resting local positions. OnTriggerEnter picks a
 * coroutine by this object's name. That coroutine switches its corridor between a stored world
 * position and its local resting position for 0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Corridor : MonoBehaviour {

	public GameObject Corridor1;
	public GameObject Corridor2;
	/// <summary>
	/// These are world-space targets, while the resting positions set below are local to each
	/// corridor's parent.
	/// </summary>
	private Vector3 Origin1;
	private Vector3 Origin2;

	void Start() {
		Origin1=new Vector3(48.7125f,-0.8861f,75.5499f);
		Origin2=new Vector3(59.5679f,-0.9385f,79.3591f);
		Corridor2.transform.localPosition=new Vector3(4.66703f,0.008f,2.2758f);
		Corridor1.transform.localPosition=new Vector3(3.68535f,0.013f,2.27618f);
	}
	



	void OnTriggerEnter (Collider other) {
		
		
			if (other.tag == "Player" && gameObject.name=="TriggerCorridor1"){
				StartCoroutine ("Corridor1Movement");
				// Turning off the collider stops repeat entries from starting a second coroutine
				// during the 0.5 s before Destroy.
				this.gameObject.GetComponent<Collider>().enabled = false;
			}
			if (other.tag == "Player" && gameObject.name=="TriggerCorridor2")
			{
				StartCoroutine ("Corridor2Movement");
				this.gameObject.GetComponent<Collider>().enabled = false;

			}
		
	}
	/// <summary>
	/// Waits 0, 0.1, 0.1, 0.2 and 0.1 s between jumps and leaves the corridor at Origin1 after 0.5
	/// s. The method name must match the string passed to StartCoroutine.
	/// </summary>
	IEnumerator Corridor1Movement () {
		yield return new WaitForSeconds (0);
		Corridor1.transform.position=Origin1;
		yield return new WaitForSeconds (0.1f);
		Corridor1.transform.localPosition=new Vector3(3.68535f,0.013f,2.27618f);
		yield return new WaitForSeconds (0.1f);
		Corridor1.transform.position=Origin1;
		yield return new WaitForSeconds (0.2f);
		Corridor1.transform.localPosition=new Vector3(3.68535f,0.013f,2.27618f);
		yield return new WaitForSeconds (0.1f);
		Corridor1.transform.position=Origin1;
		Destroy (gameObject);
		
		
		        
	}
	IEnumerator Corridor2Movement () {
		
		
		
		yield return new WaitForSeconds (0);
		Corridor2.transform.position=Origin2;
		yield return new WaitForSeconds (0.1f);
		Corridor2.transform.localPosition=new Vector3(4.66703f,0.008f,2.2758f);
		yield return new WaitForSeconds (0.1f);
		Corridor2.transform.position=Origin2;
		yield return new WaitForSeconds (0.2f);
		Corridor2.transform.localPosition=new Vector3(4.66703f,0.008f,2.2758f);
		yield return new WaitForSeconds (0.1f);
		Corridor2.transform.position=Origin2;
		Destroy (gameObject);
		
		
		        
	}
}
