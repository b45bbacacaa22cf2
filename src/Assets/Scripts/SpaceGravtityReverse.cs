/*
 * Spins this object about x forever, one reverse full turn every random 40 to 50 s.
 */
using UnityEngine;

public class SpaceGravtityReverse : MonoBehaviour {


	public void Start () 
	{
		iTween.RotateBy(gameObject, iTween.Hash("time", UnityEngine.Random.Range(40f, 50f), "x",  -1, "easeType", "linear", "loopType", "loop", "delay", 0));		
	}

}
