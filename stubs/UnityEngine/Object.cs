// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour). Unity can't be had here: these keep the objects and call the scripts' messages as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull (Object o) { return (object)o == null || o.destroyed; }

		public static bool operator == (Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull(o); }
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return base.GetHashCode(); }

		public static void Destroy (Object obj, float t = 0) {
			if (obj) Engine.doomed.Add(new Engine.Doom { obj = obj, time = t });
		}

		public static void DontDestroyOnLoad (Object obj) {
			Transform t = obj is GameObject ? ((GameObject)obj).transform : ((Component)obj).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.keep = true;
		}

		/// <summary>
		/// The rotation argument is ignored and the copy gets no parent, whereas Unity applies the
		/// rotation.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = source.Clone(null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			Engine.Awaken(copy);
			if (original is GameObject) return (T)(Object)copy;
			return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;

		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject (string name, params Type[] types) {
			this.name = name;
			Type t = Array.Find(types, x => typeof(Transform).IsAssignableFrom(x)) ?? typeof(Transform);
			transform = (Transform)Attach((Component)Activator.CreateInstance(t));
			Engine.objects.Add(this);
			foreach (Type x in types) if (x != t) AddComponent(x);
		}

		Component Attach (Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent (Type type) {
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			if (c is MonoBehaviour && !Engine.building && activeInHierarchy) Engine.Wake(this, c);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			if (activeInHierarchy == was) return;
			if (value) Engine.Awaken(this);
			else Engine.Sleep(this);
		}

		public bool CompareTag (string other) { return tag == other; }

		public T GetComponent<T> () {
			foreach (Component c in components) if (c is T) return (T)(object)c;
			return default(T);
		}

		public T GetComponentInChildren<T> () {
			T found = GetComponent<T>();
			foreach (Transform child in transform.children) {
				if (found != null) break;
				if (child.gameObject.activeInHierarchy) found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public T GetComponentInParent<T> () {
			T found = GetComponent<T>();
			if (found == null && transform.parent != null) return transform.parent.gameObject.GetComponentInParent<T>();
			return found;
		}

		/// <summary>
		/// A message that no component handles is dropped silently, whereas Unity logs an error by
		/// default.
		/// </summary>
		public void SendMessage (string method, object value) {
			foreach (Component c in components.ToArray()) if (c is MonoBehaviour) Engine.Call(c, method, value);
		}

		/// <summary>
		/// Only an exact whole-name match is found, whereas Unity also reads a name containing '/'
		/// as a hierarchy path.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}

		internal GameObject Clone (Transform parent) {
			GameObject copy = (GameObject)MemberwiseClone();
			copy.components = new List<Component>();
			copy.keep = false;
			Engine.objects.Add(copy);
			foreach (Component c in components) {
				Component cc = copy.Attach(c.Copy());
				if (c == transform) copy.transform = (Transform)cc;
			}
			copy.transform.children = new List<Transform>();
			copy.transform.parent = parent;
			if (parent != null) parent.children.Add(copy.transform);
			foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object {
		internal bool awoken, live, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public bool CompareTag (string other) { return gameObject.CompareTag(other); }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T> () { return gameObject.GetComponentInParent<T>(); }

		internal Component Copy () {
			// MemberwiseClone copies fields shallowly, so a copy's references to objects or
			// components inside the cloned hierarchy still point at the originals, and list fields
			// are shared; Unity remaps such references to the copies and copies serialized data.
			Component c = (Component)MemberwiseClone();
			c.awoken = c.live = c.started = false;
			return c;
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		Vector3 local;

		public Transform parent { get; internal set; }
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			// World position is the parent's position plus the local offset, so parent rotation
			// and scale are ignored, unlike Unity.
			get { return parent == null ? local : parent.position + local; }
			set { local = parent == null ? value : value - parent.position; }
		}

		public void SetParent (Transform p) {
			Vector3 world = position;
			if (parent != null) parent.children.Remove(this);
			parent = p;
			if (p != null) p.children.Add(this);
			position = world;
		}
	}

	public class RectTransform : Transform {}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				if (!awoken || Engine.building || !gameObject.activeInHierarchy) return;
				if (value) Engine.Enable(this);
				else Engine.Disable(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine, frame = Engine.frameCount };
			if (c.Step()) Engine.routines.Add(c);
			return c;
		}

		public void Invoke (string method, float time) { InvokeRepeating(method, time, -1); }

		public void InvokeRepeating (string method, float time, float repeatRate) {
			Engine.timers.Add(new Engine.Timer { owner = this, method = method, time = time, rate = repeatRate });
		}

		public void CancelInvoke (string method) { Engine.timers.RemoveAll(t => t.owner == this && t.method == method); }
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float waited;

		internal bool Step () {
			waited = 0;
			frame = Engine.frameCount;
			return routine.MoveNext();
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame {}
}
