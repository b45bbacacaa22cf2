using UnityEngine;
using System.Collections;

public class SelfDestroy : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () 
	{
		// Removes the object 10 s after it starts, regardless of anything else.
		yield return new WaitForSeconds(10f);
		Destroy(gameObject);
	}
}
