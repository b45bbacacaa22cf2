using UnityEngine;
using System.Collections;

// Walter, the training program's artificially intelligent coach. Each cue is a moment he speaks: his voice line for it
// plays and, with subtitles on, the scene's Subtitles block for that moment starts.
[RequireComponent(typeof(AudioSource))]
public class Walter : MonoBehaviour {

	public AudioClip Cinematic2_1Voice, Cinematic2_2Voice, Cinematic4_1Voice, Cinematic10_1Voice, Level6Voice;

	IEnumerator Cinematic2_1 () { return Speak(Cinematic2_1Voice, "Cinematic2_2"); }
	IEnumerator Cinematic2_2 () { return Speak(Cinematic2_2Voice, "Cinematic2_3"); }
	IEnumerator Cinematic4_1 () { return Speak(Cinematic4_1Voice, "Cinematic4_2"); }
	IEnumerator Cinematic10_1 () { return Speak(Cinematic10_1Voice, "Cinematic10_2"); }
	IEnumerator Level6 () { return Speak(Level6Voice, null); }

	IEnumerator Speak (AudioClip voice, string lines) {
		AudioSource source = GetComponent<AudioSource>();
		source.clip = voice;
		source.Play();
		if(lines != null && PlayerPrefs.GetInt("Subtitles") == 1)
			FindObjectOfType<Subtitles>().StartCoroutine(lines);
		yield return null;
	}
}
