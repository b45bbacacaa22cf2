/*
 * Spins the object around y, one full turn every 18–30 seconds, without end.
 */
using UnityEngine;

public class Rotate : MonoBehaviour 
{
	
	public void Start()
	{
		iTween.RotateBy(this.gameObject, iTween.Hash("time", Random.Range(18f, 30f), "y", 1, "easeType", "linear", "loopType", "loop", "delay", 0 ));
	}
	
	void Update()
	{
		
	}
	
}
