/*
 * Moves an object that sits on an exact marker coordinate farther out along that axis. After a
 * random delay it flies the object inward, and at about 48 seconds it pushes the object to fixed
 * edge values and shrinks it away. Awake stores the placed position in ThisPosition before any
 * random offset. Both coroutines test that stored value, not the live transform, to choose which
 * axes to move.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cinematic1 : MonoBehaviour {

	/// <summary>
	/// Position as placed in the scene, read before any offset; the axis tests in both coroutines
	/// use it.
	/// </summary>
	private Vector3 ThisPosition;

	// Use this for initialization
	void Awake () 
	{	
		ThisPosition = transform.position;
		// An exact marker value picks the face: x of 30 goes to a random x in 30–80, and x of -6
		// goes somewhere between -56 and -6. Each branch rebuilds the position from ThisPosition,
		// so if two markers match, only the last branch's offset is kept.
		if(ThisPosition.x == 30)
		{
			transform.position = new Vector3(Random.Range(30f, 80f), ThisPosition.y, ThisPosition.z);
		}
		if(ThisPosition.x == -6)
		{
			transform.position = new Vector3(Random.Range(-6f, -56f), ThisPosition.y, ThisPosition.z);
		}
		if(ThisPosition.y == 30)
		{
			transform.position = new Vector3(ThisPosition.x, Random.Range(30f, 80f), ThisPosition.z);
		}
		if(ThisPosition.y == -6)
		{
			transform.position = new Vector3(ThisPosition.x, Random.Range(-6f, -56f), ThisPosition.z);
		}
		// The z markers are 28 and -4, but they draw from the same 30–80 and -6 to -56 bands as
		// the other axes.
		if(ThisPosition.z == 28)
		{
			transform.position = new Vector3(ThisPosition.x, ThisPosition.y, Random.Range(30f, 80f));
		}
		if(ThisPosition.z == -4)
		{
			transform.position = new Vector3(ThisPosition.x, ThisPosition.y, Random.Range(-6f, -56f));
		}
		StartCoroutine("Animation");
		StartCoroutine("Animation2");
		
	}
	
	private IEnumerator Animation()
	{
		// Staggers the entrance by 0–15 seconds. For example, placed x 30 passes x>28, so the
		// object grows to scale 2 in half a second and moves to an x between 22.8 and 24 over
		// 1–1.6 seconds.
		yield return new WaitForSeconds(Random.Range(0f, 15f));
		
		if(ThisPosition.x>28)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("time", 0.5f, "x", 2f, "y", 2f, "z", 2f ,"easeType", "easeOutBack" ));
			iTween.MoveTo(gameObject, iTween.Hash("time", 1f + Random.Range(0f, 0.6f), "x", Random.Range(22.8f, 24), "easeType", "easeOutBack" ));
		}
		if(ThisPosition.x<-4)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("time", 0.5f, "x", 2f, "y", 2f, "z", 2f ,"easeType", "easeOutBack" ));
			iTween.MoveTo(gameObject, iTween.Hash("time", 1f + Random.Range(0f, 0.6f), "x", Random.Range(0f, 1.2f), "easeType", "easeOutBack" ));
		}
		if(ThisPosition.y>=28)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("time", 0.5f, "x", 2f, "y", 2f, "z", 2f ,"easeType", "easeOutBack" ));
			iTween.MoveTo(gameObject, iTween.Hash("time", 1f + Random.Range(0f, 0.6f), "y", Random.Range(22.8f, 24), "easeType", "easeOutBack" ));
		}
		if(ThisPosition.y<-4)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("time", 0.5f, "x", 2f, "y", 2f, "z", 2f ,"easeType", "easeOutBack" ));
			iTween.MoveTo(gameObject, iTween.Hash("time", 1f + Random.Range(0f, 0.6f), "y", Random.Range(0f, 1.2f), "easeType", "easeOutBack" ));
		}
		if(ThisPosition.z>=26)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("time", 0.5f, "x", 2f, "y", 2f, "z", 2f ,"easeType", "easeOutBack" ));
			iTween.MoveTo(gameObject, iTween.Hash("time", 1f + Random.Range(0f, 0.6f), "z", Random.Range(20.8f, 22), "easeType", "easeOutBack" ));
		}
		if(ThisPosition.z<=-4)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("time", 0.5f, "x", 2f, "y", 2f, "z", 2f ,"easeType", "easeOutBack" ));
			iTween.MoveTo(gameObject, iTween.Hash("time", 1f + Random.Range(0f, 0.6f), "z", Random.Range(0f, 1.2f), "easeType", "easeOutBack" ));
		}
	}
	
	private IEnumerator Animation2()
	{
		// Runs once, 48–49 seconds after Awake, whether or not Animation has finished.
		yield return new WaitForSeconds(Random.Range(48f, 49f));
		
		// Each axis is tested on its own, so an object placed at x 0 on a y or z face also gets a
		// move to x 0. Placed x 30 passes the 22.8 test and ends at x 24.
		if(ThisPosition.x>=22.8f)
		{
			iTween.MoveTo(gameObject, iTween.Hash("time", 1f + Random.Range(0f, 0.6f), "x", 24, "easeType", "linear" ));
			
		}
		if(ThisPosition.x<=1.2f)
		{
			
			iTween.MoveTo(gameObject, iTween.Hash("time", 1f + Random.Range(0f, 0.6f), "x", 0, "easeType", "linear" ));
		}
		if(ThisPosition.y>=22.8f)
		{
			iTween.MoveTo(gameObject, iTween.Hash("time", 1f + Random.Range(0f, 0.6f), "y", 24, "easeType", "linear" ));
		}
		if(ThisPosition.y<=1.2f)
		{
			
			iTween.MoveTo(gameObject, iTween.Hash("time", 1f + Random.Range(0f, 0.6f), "y", 0, "easeType", "linear" ));
		}
		if(ThisPosition.z>=20.8f)
		{
			iTween.MoveTo(gameObject, iTween.Hash("time", 1f + Random.Range(0f, 0.6f), "z", 22, "easeType", "linear" ));
		}
		if(ThisPosition.z<=1.2f)
		{
			
			iTween.MoveTo(gameObject, iTween.Hash("time", 1f + Random.Range(0f, 0.6f), "z", 0, "easeType", "linear" ));
		}
		
		// After 4–5.5 more seconds, the object shrinks to zero over 3 seconds; nothing here
		// destroys it.
		yield return new WaitForSeconds(Random.Range(4f, 5.5f));
		iTween.ScaleTo(gameObject, iTween.Hash("time", 3f, "x", 0f, "y", 0f, "z", 0f ,"easeType", "easeIn" ));
	}
	
}
