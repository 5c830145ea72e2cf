// Stand-in for the engine's object model: objects, game objects, components and behaviours of the
// 4.x API, as far as src/ calls them. The scene they live in is Engine's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool _destroyed;

		public virtual string name { get; set; }

		// A destroyed object reads as null, as in the engine.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o._destroyed;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static Object FindObjectOfType(Type type) => Engine.Live().FirstOrDefault(type.IsInstanceOfType);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			// Copies components shallowly and keeps no children, tag, layer or rotation; Unity
			// copies the whole hierarchy with its tag and layer.
			foreach (Component c in source._components.Where(c => !(c is Transform))) copy.Attach(c.Clone());
			copy.transform.position = position;
			return copy;
		}

		public static void Destroy(Object o) => Engine.Doomed.Add(o);
	}

	public class GameObject : Object {
		internal readonly List<Component> _components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Scene.Add(this);
		}

		public Transform transform { get; }
		public int layer;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

		internal Component Attach(Component c) {
			c.gameObject = this;
			_components.Add(c);
			// Awake waits for the next Engine.Frame, after the builder has set the fields; Unity
			// runs Awake inside AddComponent on an active object.
			if (c is MonoBehaviour b) Engine.Pending.Add(b);
			return c;
		}

		public T GetComponent<T>() where T : Component => _components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value) => activeSelf = value;

		public void SendMessage(string methodName) => Send(methodName);

		// Calls the method on each behaviour of this object, with `argument` where it takes one.
		internal void Send(string methodName, object argument = null) {
			foreach (MonoBehaviour b in _components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, argument);
		}

		public static GameObject Find(string name) => Engine.Scene.FirstOrDefault(g => g.activeSelf && g.name == name);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Collider collider => GetComponent<Collider>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.tag == tag;

		internal Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool _started;

		public void StartCoroutine(IEnumerator routine) => Run(routine, null);
		public void StartCoroutine(string methodName) => Run((IEnumerator)Engine.Call(this, methodName), methodName);
		public void StopCoroutine(string methodName) => Engine.Routines.RemoveAll(r => r.Owner == this && r.Name == methodName);
		public void Invoke(string methodName, float time) => Engine.Invokes.Add((this, methodName, Time.time + time));

		// Runs to the first yield at once; Engine resumes it once a frame from the next frame on.
		void Run(IEnumerator routine, string name) {
			if (routine.MoveNext()) Engine.Routines.Add((this, name, routine, Engine.FrameCount));
		}
	}

	public class Transform : Component {
		/// <summary>
		/// A plain field: setting it keeps localPosition, so the world position moves; Unity keeps
		/// the world position when parent is set.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get => parent ? parent.position + localPosition : localPosition;
			set => localPosition = parent ? value - parent.position : value;
		}

		// Nothing rotates, so translating adds to the position.
		public void Translate(Vector3 translation) => localPosition += translation;
	}
}
