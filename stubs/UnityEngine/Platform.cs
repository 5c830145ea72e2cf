// Stand-in for the engine's time, input, application and console. The host side (Press, Hold,
// Release, mousePosition) is how a run gives input.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime = 1 / 60f;
		public static float time;
	}

	public enum KeyCode { Escape, F, K, LeftShift, Space, LeftArrow, RightArrow, Mouse0 }

	public static class Input {
		internal static readonly HashSet<KeyCode> _down = new HashSet<KeyCode>(), _held = new HashSet<KeyCode>();

		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) => _down.Contains(key);
		public static bool GetKey(KeyCode key) => _down.Contains(key) || _held.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && GetKeyDown(KeyCode.Mouse0);
		public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && GetKeyDown(KeyCode.Space);

		public static float GetAxisRaw(string axisName) =>
			axisName != "Horizontal" ? 0 : (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);

		// Host side: a pressed key is down for the next frame only; a held one stays until released.
		public static void Press(KeyCode key) => _down.Add(key);

		public static void Hold(KeyCode key) {
			_down.Add(key);
			_held.Add(key);
		}

		public static void Release(KeyCode key) => _held.Remove(key);
	}

	public static class Application {
		public static bool isEditor, isWebPlayer;
		public static int loadedLevel { get; internal set; }
		public static int levelCount => Engine.Levels.Count;

		public static void LoadLevel(int index) => Engine.LevelToLoad = index;
		public static void Quit() => Engine.HasQuit = true;
	}

	public static class Screen {
		public const int width = 640, height = 480;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}
}
