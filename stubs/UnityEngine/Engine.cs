// Stand-in for the engine's player loop (host side): it holds the level builders and the running
// scene, and runs a frame in the engine's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		// One builder a level index; a builder makes the level's objects and sets their fields, as a
		// scene file would.
		public static readonly List<Action> Levels = new List<Action>();
		// What GUI and Gizmos drew in the last frame.
		public static readonly List<Drawing> Drawn = new List<Drawing>();
		public static readonly List<GameObject> Scene = new List<GameObject>();
		public static bool HasQuit;

		internal static readonly List<MonoBehaviour> Pending = new List<MonoBehaviour>();
		internal static readonly List<(MonoBehaviour Owner, string Name, IEnumerator Body, int Frame)> Routines = new();
		internal static readonly List<(MonoBehaviour Owner, string Method, float Due)> Invokes = new();
		internal static readonly List<Object> Doomed = new List<Object>();
		internal static int FrameCount, LevelToLoad = -1;
		static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

		public static void Start(int level) {
			Time.time = 0;
			HasQuit = Application.isEditor = Application.isWebPlayer = false;
			AudioSource.LastPlayed = null;
			Input._down.Clear();
			Input._held.Clear();
			Load(level);
		}

		public static void Frame() {
			FrameCount++;
			Time.time += Time.deltaTime;

			// Awake on all that are new before any Start.
			List<MonoBehaviour> fresh = Pending.ToList();
			Pending.Clear();
			fresh.ForEach(b => Call(b, "Awake"));
			foreach (MonoBehaviour b in fresh) {
				Call(b, "Start");
				b._started = true;
			}

			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			List<Collider> colliders = Colliders().ToList();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					if (colliders[i].bounds.Intersects(colliders[j].bounds)) touching.Add((colliders[i], colliders[j]));
				}
			}
			foreach (var pair in touching) Touch(pair, _touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var pair in _touching.Except(touching)) Touch(pair, "OnTriggerExit");
			_touching = touching;

			foreach (MonoBehaviour b in Behaviours().Where(b => b._started)) Call(b, "Update");

			foreach (var due in Invokes.Where(i => i.Due <= Time.time).ToList()) {
				Invokes.Remove(due);
				if (due.Owner) Call(due.Owner, due.Method);
			}
			foreach (var routine in Routines.Where(r => r.Frame < FrameCount).ToList()) {
				if (!routine.Owner || !routine.Body.MoveNext()) Routines.Remove(routine);
			}

			Drawn.Clear();
			foreach (MonoBehaviour b in Behaviours()) {
				Call(b, "OnGUI");
				if (Application.isEditor) Call(b, "OnDrawGizmos");
			}

			Doomed.ForEach(Kill);
			Doomed.Clear();
			if (LevelToLoad >= 0) Load(LevelToLoad);
			Input._down.Clear();
		}

		// Calls a method of any visibility by name, the most derived first, with `argument` where
		// it takes one; gives what it returns, or null where there is none.
		internal static object Call(MonoBehaviour target, string methodName, object argument = null) {
			const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = target.GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethod(methodName, Any);
				if (m != null) {
					object[] args = m.GetParameters().Length == 0 ? null : new[] { argument };
					return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
				}
			}
			return null;
		}

		// The components of active objects.
		internal static IEnumerable<Component> Live() => Scene.Where(g => g.activeSelf).SelectMany(g => g._components);
		internal static IEnumerable<Collider> Colliders() => Live().OfType<Collider>().Where(c => c.enabled);
		static List<MonoBehaviour> Behaviours() => Live().OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

		// Each behaviour of either object gets the message with the other collider.
		static void Touch((Collider, Collider) pair, string message) {
			foreach (var (self, other) in new[] { pair, (pair.Item2, pair.Item1) }) self.gameObject.Send(message, other);
		}

		static void Kill(Object o) {
			o._destroyed = true;
			if (o is GameObject g) {
				Scene.Remove(g);
				g._components.ForEach(c => c._destroyed = true);
			} else if (o is Component c) {
				c.gameObject._components.Remove(c);
			}
		}

		static void Load(int level) {
			Scene.ToList().ForEach(Kill);
			Pending.Clear();
			Routines.Clear();
			Invokes.Clear();
			_touching.Clear();
			LevelToLoad = -1;
			Application.loadedLevel = level;
			Levels[level]();
		}
	}
}
