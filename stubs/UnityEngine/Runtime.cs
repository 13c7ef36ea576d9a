// Stand-in of the Unity engine, not the engine: time, input, the screen, the application, preferences kept in
// memory for the process, and the phone; the start and the tests set the input of the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, Android }
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public static class Time {
		public static float time, deltaTime, timeSinceLevelLoad, timeScale = 1;
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static bool multiTouchEnabled;
		public static KeyCode key;

		public static bool GetKeyDown(KeyCode code) {
			return code == key;
		}
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public static class Application {
		public static RuntimePlatform platform;
		public static string loadedLevelName;

		public static void LoadLevel(int index) {
			Engine.pendingLevel = index;
		}

		public static void Quit() {
			Engine.quit = true;
		}

		// No browser or store here: the address is printed.
		public static void OpenURL(string url) {
			Console.WriteLine("open " + url);
		}
	}

	public static class Handheld {
		public static void Vibrate() {
			Console.WriteLine("the phone vibrates");
		}
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T>(string key, T missing) {
			object value;
			return prefs.TryGetValue(key, out value) && value is T ? (T)value : missing;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class Coroutine {
	}
}
