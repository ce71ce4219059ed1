// The example host: it starts the game at its Intro as the Unity engine would, reads what is held
// from standard input and prints what the scenes show.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Host {
	public const string PrefsFile = "playerprefs.txt";
	public static TextWriter Out = Console.Out;

	static Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>();
	static Dictionary<TextMesh, string> printed = new Dictionary<TextMesh, string>();

	public static void Main() {
		PlayerPrefs.Load(PrefsFile);
		Scenes.Use();
		Engine.Load(0);
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (!Run(line)) return;
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// One line of input: FRAMES, then the keys, touches (touch:X,Y) and axes (NAME=VALUE) held for
	/// that many frames; # starts a comment. False once the game has quit.
	/// </summary>
	public static bool Run(string line) {
		string[] words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		Input.held.Clear();
		Input.axes.Clear();
		Input.touches.Clear();
		for (int i = 1; i < words.Length; i++) {
			string w = words[i];
			if (w.StartsWith("touch:")) {
				string[] xy = w.Substring(6).Split(',');
				Input.touches.Add(new Touch(float.Parse(xy[0]), float.Parse(xy[1])));
			} else if (w.Contains("=")) {
				Input.axes[w.Split('=')[0]] = float.Parse(w.Split('=')[1], System.Globalization.CultureInfo.InvariantCulture);
			} else {
				Input.held.Add((KeyCode)Enum.Parse(typeof(KeyCode), w));
			}
		}
		for (int f = 0; f < int.Parse(words[0]); f++) {
			Engine.Step();
			if (Engine.quit) {
				Report();
				Out.WriteLine("quit");
				return false;
			}
		}
		Report();
		return true;
	}

	/// <summary>
	/// Prints each text that changed since it was last printed, and each object shown or hidden.
	/// </summary>
	static void Report() {
		Dictionary<GameObject, bool> now = new Dictionary<GameObject, bool>();
		foreach (GameObject o in Engine.objects) {
			bool was;
			if (shown.TryGetValue(o, out was) && was != o.activeSelf) Out.WriteLine(o.name + (o.activeSelf ? " shown" : " hidden"));
			now[o] = o.activeSelf;
			TextMesh t = o.GetComponent<TextMesh>();
			string last;
			if (t == null || !o.activeInHierarchy || t.text == "" || (printed.TryGetValue(t, out last) && last == t.text)) continue;
			printed[t] = t.text;
			Out.WriteLine(o.name + ": " + t.text);
		}
		shown = now;
	}

	internal static void Loaded(int index) {
		shown.Clear();
		printed.Clear();
		Out.WriteLine("scene: " + Scenes.Names[index]);
	}
}
