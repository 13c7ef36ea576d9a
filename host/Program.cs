// The start: plays the engine's part. It sets the platform to Android, registers the two scenes, loads
// sahne00, and turns the typed commands, a line each, into frames, touches and keys.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Reads one command a line until input ends or Engine.quit is set; a missing word
	/// (IndexOutOfRangeException) or a number that does not parse (FormatException) prints the line
	/// and reading goes on, while any other exception ends the program.
	/// </summary>
	public static void Main() {
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			try {
				Command(line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("bad command: " + line);
			}
		}
	}

	public static void Start() {
		Application.platform = RuntimePlatform.Android;
		Scenes.Register();
		Engine.Load(0);
	}

	public static void Command(string line) {
		string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		switch (word[0]) {
			case "wait":
				// Seconds become whole frames of Engine.step, 1/30 s: "wait 2" gives round(2 /
				// (1/30)) = 60 frames, "wait 0.01" rounds to 0 and runs none, and the loop stops
				// early once a frame sets Engine.quit.
				for (int i = (int)Math.Round(Number(word[1]) / Engine.step); i > 0 && !Engine.quit; i--) Engine.Frame();
				break;
			case "tap":
				// GameObject.Find searches only the scene list, so prefabs, which Engine.Prefab
				// takes out of it, are never found; the tap lands at the object's world x and y.
				GameObject target = GameObject.Find(word[1]);
				if (target == null) Console.WriteLine("nothing is named " + word[1]);
				else Tap(target.transform.position.x, target.transform.position.y);
				break;
			case "touch":
				Tap(Number(word[1]), Number(word[2]));
				break;
			case "drag":
				Drag(Number(word[1]));
				break;
			case "back":
				// Frame clears the key at its end, so Escape is seen for this one frame only.
				Input.key = KeyCode.Escape;
				Engine.Frame();
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Finger(TouchPhase phase, float x, float y, float dy) {
		// Frame resets Input.touches to an empty array at its end, so each call is one touch
		// lasting exactly one frame.
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(0, dy) } };
		Engine.Frame();
	}

	static void Tap(float x, float y) {
		Finger(TouchPhase.Began, x, y, 0);
		Finger(TouchPhase.Ended, x, y, 0);
	}

	// A finger on the left half of the screen moves dy pixels up over five frames.
	static void Drag(float dy) {
		float x = Screen.width / 4, y = Screen.height / 2;
		Finger(TouchPhase.Began, x, y, 0);
		// For "drag 100" the finger is at y + 20, 40, 60, 80 and 100, each frame reporting a delta
		// of 20.
		for (int i = 1; i <= 5; i++) Finger(TouchPhase.Moved, x, y + dy * i / 5, dy / 5);
		Finger(TouchPhase.Ended, x, y + dy, 0);
	}

	static void Show() {
		foreach (GameObject go in Engine.objects) {
			TextMesh mesh = go.GetComponent<TextMesh>();
			if (mesh != null) Console.WriteLine(go.name + " \"" + mesh.text + "\" at " + go.transform.position);
		}
		foreach (string label in GUI.labels) Console.WriteLine("label " + label);
		Camera camera = Camera.main;
		if (camera != null && camera.audio.clip != null) Console.WriteLine("song " + camera.audio.clip.name + (camera.audio.isPlaying ? " playing" : " not playing"));
	}
}
