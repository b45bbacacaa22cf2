/*
 * Plays a randomly chosen clip from AllSounds on the attached AudioSource each time EmitSound is
 * called.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Sound : MonoBehaviour
{
	public AudioClip[] AllSounds = new AudioClip[1];
	
	public void EmitSound()
	{
		if(gameObject.GetComponent<AudioSource>() != null)
		{
			// Integer Range excludes the upper bound, so the index stays inside the array.
			gameObject.GetComponent<AudioSource>().clip = AllSounds[Random.Range(0, AllSounds.Length)];
			gameObject.GetComponent<AudioSource>().Play();
		}
	}
}
