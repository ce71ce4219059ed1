using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts scenes as the example host does, with empty prefs, and feeds it input lines.
/// </summary>
static class Game {
	public static void Load(string scene, int diffi = 0) {
		Host.Out = TextWriter.Null;
		Scenes.Use();
		Engine.quit = false;
		UI_scr.paused = false;
		// The Menu hands the music on to Play; one idle frame also clears the last test's keys.
		Engine.Load(1);
		Host.Run("1");
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = 1;
		if (diffi > 0) PlayerPrefs.SetInt("Diffi", diffi);
		Engine.Load(Array.IndexOf(Scenes.Names, scene));
	}

	/// <summary>
	/// An empty scene, for the parts that callers place themselves.
	/// </summary>
	public static void Empty() {
		Load("Menu");
		Engine.sceneBuilder = i => { };
		Engine.Load(0);
	}

	public static void Run(string line) { Host.Run(line); }

	public static string Scene { get { return Scenes.Names[Application.loadedLevel]; } }

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }

	/// <summary>
	/// A clip that plays at a twentieth of full loudness throughout.
	/// </summary>
	public static AudioClip Loud() {
		float[] samples = new float[10000];
		for (int i = 0; i < samples.Length; i++) samples[i] = 0.05f;
		return new AudioClip("loud", samples, 1000);
	}
}
