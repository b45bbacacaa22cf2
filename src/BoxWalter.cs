/*
 * Turns the object from a y angle of 0 to its placed rotation over two seconds, then shakes it
 * three times, four seconds apart. Shake saves a centre pose and an intensity, and Update uses
 * them up frame by frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoxWalter : MonoBehaviour {

	private Vector3 originPosition;
	private Quaternion originRotation;
    private float shake_decay;
	private float shake_intensity;
	
	// Use this for initialization
	void Start () 
	{
		iTween.RotateFrom(gameObject, iTween.Hash("time", 2f, "y", 0f,"easeType", "easeOutQuad", "loopType", "none", "delay", 0 ));
		StartCoroutine("Shaking");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Each frame jitters the object around the saved pose by up to the current intensity, then
		// lowers it. At 0.45 minus 0.01 per frame, a shake lasts about 45 frames.
		if (shake_intensity > 0){
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
            transform.rotation = new Quaternion(
           originRotation.x + Random.Range (-shake_intensity,shake_intensity) * .1f,
           originRotation.y + Random.Range (-shake_intensity,shake_intensity) * .1f,
           originRotation.z + Random.Range (-shake_intensity,shake_intensity) * .1f,
           originRotation.w + Random.Range (-shake_intensity,shake_intensity) * .1f);
			shake_intensity -= shake_decay;
		}
	}
	
	/// <summary>
	/// Update never puts the object back, so it stays at its last jittered pose, and the next call
	/// centres there.
	/// </summary>
	void Shake(){
        originPosition = transform.position;
        originRotation = transform.rotation;
        shake_intensity = .45f;
        shake_decay = 0.01f;
    }
	
	private IEnumerator Shaking() {
    yield return new WaitForSeconds(4f);
    Shake();
	yield return new WaitForSeconds(4f);
    Shake();
	yield return new WaitForSeconds(4f);
    Shake();
	}
	
}
