/*
 * Shows this object's mesh after a delay that grows with its z position. For example, z 10 gives
 * 0.06·10 + 1.6 = 2.2 s, so objects farther along z appear later.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Level012 : MonoBehaviour {
	
	IEnumerator Start () {
        yield return new WaitForSeconds((0.06f * gameObject.transform.position.z) + 1.6f);
        gameObject.GetComponent<MeshRenderer>().enabled = true;
	}
}
