// Stand-in for Unity's audio: there is no sound device, so sources and the mixer keep what they were asked.
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;

		// Every clip this source was asked to play, in order.
		public List<AudioClip> played = new List<AudioClip>();

		public void Play () {
			isPlaying = true;
			played.Add(clip);
		}

		public void Stop () { isPlaying = false; }

		public void PlayOneShot (AudioClip clip) { played.Add(clip); }
	}
}

namespace UnityEngine.Audio {
	public class AudioMixer : Object {
		Dictionary<string, float> values = new Dictionary<string, float>();

		public bool SetFloat (string name, float value) {
			values[name] = value;
			return true;
		}

		public bool GetFloat (string name, out float value) { return values.TryGetValue(name, out value); }
	}
}
