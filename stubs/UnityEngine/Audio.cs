// Stand-in of the Unity engine's audio, not the engine: no sound device. WWW decodes an mp3 file with the
// NLayer package, AudioSource keeps the play position over the frames, and GetSpectrumData measures the music there.
using System;
using System.Collections.Generic;
using System.IO;
using NLayer;

namespace UnityEngine {

	public enum FFTWindow { Rectangular }

	public class AudioClip : Object {
		internal float[] data;
		public int frequency, channels;

		public float length { get { return (float)data.Length / channels / frequency; } }
	}

	public class AudioListener : Behaviour {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float time;
		public bool isPlaying;
		AudioClip held;

		// Plays from the start, or goes on where Pause held the same clip.
		public void Play() {
			if (held != clip) time = 0;
			held = null;
			isPlaying = clip != null;
		}

		public void Pause() {
			if (isPlaying) held = clip;
			isPlaying = false;
		}

		void Update() {
			if (!isPlaying) return;
			time += Engine.step;
			if (time >= clip.length) {
				isPlaying = false;
				time = 0;
			}
		}

		// Magnitudes of a DFT of 2n samples of the channel at the play position, rectangular window; zero when nothing plays.
		public float[] GetSpectrumData(int numSamples, int channel, FFTWindow window) {
			float[] spectrum = new float[numSamples];
			if (!isPlaying) return spectrum;
			int n = 2 * numSamples, start = (int)(time * clip.frequency);
			for (int k = 0; k < numSamples; k++) {
				double re = 0, im = 0;
				for (int i = 0; i < n; i++) {
					int s = (start + i) * clip.channels + channel;
					double v = s < clip.data.Length ? clip.data[s] : 0, angle = 2 * Math.PI * k * i / n;
					re += v * Math.Cos(angle);
					im -= v * Math.Sin(angle);
				}
				spectrum[k] = (float)(Math.Sqrt(re * re + im * im) / n);
			}
			return spectrum;
		}
	}

	// Loads a file URL at once; audioClip is null when the file is missing or does not decode.
	public class WWW {
		public readonly AudioClip audioClip;

		public WWW(string url) {
			string path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
			try {
				using (MpegFile mp3 = new MpegFile(path)) {
					List<float> samples = new List<float>();
					float[] buffer = new float[4096];
					for (int read; (read = mp3.ReadSamples(buffer, 0, buffer.Length)) > 0; ) samples.AddRange(new ArraySegment<float>(buffer, 0, read));
					if (samples.Count > 0) audioClip = new AudioClip { name = Path.GetFileName(path), data = samples.ToArray(), frequency = mp3.SampleRate, channels = mp3.Channels };
				}
			} catch (Exception) {
			}
		}
	}
}
