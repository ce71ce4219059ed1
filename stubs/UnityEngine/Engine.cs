// Stand-in of the Unity engine for this project: the engine's own part, the scene and the frame
// step. The host names the scenes, builds each one when it is loaded and runs the frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static string[] sceneNames = new string[0];
		/// <summary>Builds the scene with the given index; the host sets it.</summary>
		public static Action<int> sceneBuilder;
		public static bool quit;

		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<GameObject> destroys = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static int pendingLoad = -1;
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Call {
			public MonoBehaviour target;
			public string method;
			public int frame;

			public Call(MonoBehaviour target, string method, int frame) { this.target = target; this.method = method; this.frame = frame; }
		}

		internal static void Register(GameObject o) {
			o.inScene = true;
			objects.Add(o);
		}

		/// <summary>
		/// Takes an object and its children out of the scene: its scripts don't run and Find doesn't
		/// see it, but Instantiate makes live copies of it.
		/// </summary>
		public static void MakePrefab(GameObject o) {
			o.inScene = false;
			objects.Remove(o);
			behaviours.RemoveAll(b => b.gameObject == o);
			foreach (Transform child in o.transform.children) MakePrefab(child.gameObject);
		}

		/// <summary>
		/// The scene's objects go, and the host builds the scene with this index.
		/// </summary>
		public static void Load(int index) {
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			behaviours.Clear();
			destroys.Clear();
			invokes.Clear();
			contacts.Clear();
			pendingLoad = -1;
			Application.loadedLevel = index;
			sceneBuilder(index);
		}

		/// <summary>
		/// One frame: Start, then Update, then triggers, due Invokes, Destroys and a pending load.
		/// </summary>
		public static void Step() {
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					Send(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update", null);
			}
			Triggers();
			foreach (Call c in invokes.ToArray()) {
				if (c.frame > Time.frameCount) continue;
				invokes.Remove(c);
				if (c.target != null) Send(c.target, c.method, null);
			}
			foreach (GameObject o in destroys) {
				// A destroyed child leaves its parent, so Find no longer sees it.
				if (o.transform.parent != null) o.transform.parent.children.Remove(o.transform);
				Remove(o);
			}
			destroys.Clear();
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.gameObject.destroyed);
			Input.EndFrame();
			Time.frameCount++;
			if (pendingLoad >= 0) Load(pendingLoad);
		}

		static void Remove(GameObject o) {
			o.destroyed = true;
			foreach (Transform child in o.transform.children) Remove(child.gameObject);
		}

		/// <summary>
		/// Enter, Stay and Exit go to the scripts of both objects when two enabled colliders on
		/// active objects begin, go on and stop overlapping.
		/// </summary>
		static void Triggers() {
			List<Collider2D> colliders = new List<Collider2D>();
			List<Vector3> centres = new List<Vector3>();
			List<float> radii = new List<float>();
			foreach (GameObject o in objects) {
				if (!o.activeInHierarchy) continue;
				foreach (Collider2D c in o.GetComponents<Collider2D>()) {
					if (!c.enabled) continue;
					Vector3 scale = o.transform.lossyScale;
					colliders.Add(c);
					centres.Add(o.transform.position);
					radii.Add(c.radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y)));
				}
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					if (Vector2.Distance(centres[i], centres[j]) < radii[i] + radii[j]) now.Add((colliders[i], colliders[j]));
				}
			}
			foreach ((Collider2D, Collider2D) pair in now) Touch(pair, contacts.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			foreach ((Collider2D, Collider2D) pair in contacts) {
				if (!now.Contains(pair)) Touch(pair, "OnTriggerExit2D");
			}
			contacts = now;
		}

		static void Touch((Collider2D a, Collider2D b) pair, string message) {
			foreach (MonoBehaviour m in pair.a.GetComponents<MonoBehaviour>()) Send(m, message, pair.b);
			foreach (MonoBehaviour m in pair.b.GetComponents<MonoBehaviour>()) Send(m, message, pair.a);
		}

		/// <summary>
		/// Calls a script's message if it has one; as in Unity, an exception is reported and the
		/// frame goes on.
		/// </summary>
		static void Send(MonoBehaviour target, string name, Collider2D other) {
			if (target.gameObject.destroyed) return;
			MethodInfo method;
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out method)) {
				method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, name)] = method;
			}
			if (method == null) return;
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { other });
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(type.Name + "." + name + ": " + e.InnerException);
			}
		}
	}
}
