/*
 * Sinks the object by a random depth when the scene starts.
 */
using UnityEngine;

public class PlacementsFauxMurs : MonoBehaviour
{
	public bool YVersBas;
	public bool YVersHaut;
	
	void Start()
	{
		// With a Y scale of 3, the object drops between 0 and 2 units.
		transform.position = new Vector3(transform.position.x, transform.position.y - Random.Range(transform.localScale.y-(transform.localScale.y/3), 0),transform.position.z);
	}
}
