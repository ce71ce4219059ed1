// Stand-in of the Unity engine for this project: scene loading, quitting and PlayerPrefs.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public static class Application {
		public static int loadedLevel;

		// The load happens at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingLoad = System.Array.IndexOf(Engine.sceneNames, name); }
		public static void LoadLevel(int index) { Engine.pendingLoad = index; }

		// Prefs are saved on quit, as Unity does.
		public static void Quit() {
			PlayerPrefs.Save();
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Kept in a plain text file whose path the host sets, one "int KEY VALUE" or "float KEY VALUE" a
	/// line; with no path they stay in memory.
	/// </summary>
	public static class PlayerPrefs {
		static string path;
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static void Load(string file) {
			path = file;
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file)) {
				string[] part = line.Split(' ');
				if (part.Length != 3) continue;
				if (part[0] == "int") values[part[1]] = int.Parse(part[2], CultureInfo.InvariantCulture);
				if (part[0] == "float") values[part[1]] = float.Parse(part[2], CultureInfo.InvariantCulture);
			}
		}

		public static void Save() {
			if (path == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values) {
				if (kv.Value is int i) lines.Add("int " + kv.Key + " " + i.ToString(CultureInfo.InvariantCulture));
				if (kv.Value is float f) lines.Add("float " + kv.Key + " " + f.ToString("R", CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(path, lines);
		}

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float f ? f : 0f; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}
}
