// Stand-in for Unity's audio: AudioClip and AudioSource. There is no sound device: a playing source only
// counts the seconds into its clip (on real frame time) and stops when the clip ends, unless it loops.
namespace UnityEngine {

	public class AudioClip : Object {
		public float length;

		// The host's part: a clip of lengthSamples / frequency seconds.
		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) {
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.length = frequency > 0 ? (float)lengthSamples / frequency : 0f;
			return clip;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying;
		public float time;

		public void Play () { isPlaying = true; time = 0f; }
		public void Stop () { isPlaying = false; time = 0f; }

		// Called by Engine.Step once a frame: playing sources of active objects advance through their clips.
		internal static void StepAll (float unscaledDt) {
			foreach(AudioSource source in Object.FindObjectsOfType<AudioSource>()) {
				if(!source.enabled || !source.isPlaying) continue;
				source.time += unscaledDt;
				float length = source.clip ? source.clip.length : 0f;
				if(source.time < length) continue;
				if(source.loop && length > 0f) source.time %= length;
				else { source.isPlaying = false; source.time = 0f; }
			}
		}
	}
}
