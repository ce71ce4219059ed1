// Stand-in of the Unity engine for this project: clips, sources and the listener. Nothing is heard;
// a source only reports the samples it would send out.
using System;

namespace UnityEngine {

	/// <summary>
	/// Holds the samples the host gives it; a placeholder clip holds none and is silent.
	/// </summary>
	public class AudioClip : Object {
		public readonly float[] samples;
		public readonly int frequency;
		readonly float seconds;

		public AudioClip(string name, float length) { this.name = name; seconds = length; }

		public AudioClip(string name, float[] samples, int frequency) {
			this.name = name;
			this.samples = samples;
			this.frequency = frequency;
			seconds = samples.Length / (float)frequency;
		}

		public float length { get { return seconds; } }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		bool playing;
		float startTime;
		int startFrame;

		/// <summary>
		/// The playing position in seconds; it moves on with the frames while playing.
		/// </summary>
		public float time {
			get {
				if (!playing) return startTime;
				float t = startTime + (Time.frameCount - startFrame) * Time.deltaTime * pitch;
				return loop && clip != null && clip.length > 0f ? t % clip.length : t;
			}
			set { startTime = value; startFrame = Time.frameCount; }
		}

		public void Play() { playing = true; startFrame = Time.frameCount; }
		public void Stop() { playing = false; startTime = 0f; }

		/// <summary>
		/// The samples the playing clip sends out at its position, times volume.
		/// </summary>
		public void GetOutputData(float[] data, int channel) {
			Array.Clear(data);
			if (!playing || clip == null || clip.samples == null) return;
			int count = clip.samples.Length;
			int at = (int)(time * clip.frequency);
			for (int i = 0; i < data.Length; i++) {
				int k = loop ? (at + i) % count : at + i;
				if (k < count) data[i] = clip.samples[k] * volume;
			}
		}
	}

	public static class AudioListener {
		/// <summary>
		/// The sum of what every enabled source on an active object sends out.
		/// </summary>
		public static void GetOutputData(float[] data, int channel) {
			Array.Clear(data);
			float[] one = new float[data.Length];
			foreach (GameObject o in Engine.objects) {
				if (!o.activeInHierarchy) continue;
				foreach (AudioSource s in o.GetComponents<AudioSource>()) {
					if (!s.enabled) continue;
					s.GetOutputData(one, channel);
					for (int i = 0; i < data.Length; i++) data[i] += one[i];
				}
			}
		}
	}
}
