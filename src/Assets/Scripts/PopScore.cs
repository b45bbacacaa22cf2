/*
 * On spawn, this object grows or shrinks to a uniform scale of 0.2113182 over 0.6 s.
 */
using UnityEngine;

public class PopScore : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{	
		iTween.ScaleTo(gameObject, iTween.Hash("time", 0.6f, "x", 0.2113182f, "y", 0.2113182f, "z", 0.2113182f, "easeType", "easeOut", "loopType", "none", "delay", 0f));
	}
}
