// Stand-in of the Unity engine for this project: input, screen and time. The host sets what is
// held each frame in held, axes and touches.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode {
		None, Return, Escape, Space, A, D, R, S, W, UpArrow, DownArrow, RightArrow, LeftArrow, JoystickButton0, JoystickButton1
	}

	public struct Touch {
		public Vector2 position;

		public Touch(float x, float y) { position = new Vector2(x, y); }
	}

	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static List<Touch> touches = new List<Touch>();
		static HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();

		public static bool simulateMouseWithTouches;

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		// True on the first frame a key is held.
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldLastFrame.Contains(key); }

		public static float GetAxis(string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		internal static void EndFrame() { heldLastFrame = new HashSet<KeyCode>(held); }
	}

	public static class Screen {
		public static int width = 1000;
		public static int height = 600;
	}

	public static class Time {
		public static float deltaTime = 1f / 60f;
		public static int frameCount;
	}
}
