// Stand-in for the Unity player loop. Not Unity API: the host (example/ or a test) runs frames with
// Engine.Frame, as Unity would: Start, fixed step, Start for what was enabled since, Update, Invoke
// timers, coroutines, LateUpdate, end of frame, destroys, a pending scene load.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Engine {
		internal class Timer { public MonoBehaviour owner; public string method; public float time, rate; }
		internal class Doom { public Object obj; public float time; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Timer> timers = new List<Timer>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Doom> doomed = new List<Doom>();
		internal static bool building, inFrame;
		internal static int frameCount, pendingScene = -1;

		public static List<Exception> exceptions = new List<Exception>();

		// Application.Quit was asked: the host's loop ends.
		public static bool quit;

		// Every object that exists, active or not, in creation order.
		public static IList<GameObject> Objects { get { return objects.AsReadOnly(); } }

		public static void Frames (int count) {
			for (int i = 0; i < count; i++) Frame();
		}

		public static void Frame () {
			inFrame = true;
			frameCount++;
			// Every frame lasts exactly fixedDeltaTime times timeScale, 0.02 s at scale 1, whereas
			// Unity measures the real frame time.
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			StartNew();
			// Exactly one fixed step runs per frame, whereas Unity runs as many as the elapsed
			// time calls for, possibly none.
			if (Time.timeScale > 0) {
				Each("FixedUpdate");
				foreach (GameObject o in objects.ToArray()) {
					Rigidbody2D body = o.GetComponent<Rigidbody2D>();
					if (body != null && o.activeInHierarchy) body.Step();
				}
			}
			StartNew();
			Each("Update");
			foreach (Timer t in timers.ToArray()) {
				if (!timers.Contains(t)) continue;
				if (t.owner == null) { timers.Remove(t); continue; }
				t.time -= Time.deltaTime;
				if (t.time > 0) continue;
				if (t.rate < 0) timers.Remove(t);
				else t.time += t.rate;
				Call(t.owner, t.method, null);
			}
			// Only a null or WaitForSeconds yield ever resumes here; a nested coroutine, an
			// IEnumerator or any other yielded value stays parked, whereas Unity waits on a nested
			// routine and resumes unknown values on the next frame like null.
			Resume(c => c.routine.Current == null || (c.routine.Current is WaitForSeconds && (c.waited += Time.deltaTime) >= ((WaitForSeconds)c.routine.Current).seconds), true);
			Each("LateUpdate");
			Resume(c => c.routine.Current is WaitForEndOfFrame, false);
			Reap(Time.deltaTime);
			Input.keysDown.Clear();
			inFrame = false;
			if (pendingScene >= 0) {
				int scene = pendingScene;
				pendingScene = -1;
				Load(scene);
			}
		}

		static void StartNew () {
			foreach (MonoBehaviour mb in Behaviours()) {
				if (!mb.started && Runs(mb)) {
					mb.started = true;
					Call(mb, "Start", null);
				}
			}
		}

		static void Resume (Func<Coroutine, bool> due, bool nextFrame) {
			foreach (Coroutine c in routines.ToArray()) {
				if (c.owner == null || !c.owner.gameObject.activeInHierarchy) routines.Remove(c);
				else if ((!nextFrame || c.frame < frameCount) && due(c) && !c.Step()) routines.Remove(c);
			}
		}

		static void Reap (float elapsed) {
			foreach (Doom d in doomed.ToArray()) {
				d.time -= elapsed;
				if (d.time > 0) continue;
				doomed.Remove(d);
				DestroyNow(d.obj);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours () {
			return objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).ToArray();
		}

		static bool Runs (MonoBehaviour mb) {
			return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		static void Each (string message) {
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && Runs(mb)) Call(mb, message, null);
		}

		// Calls a message by name, at any visibility, on the class or a base class, as Unity finds it; an
		// exception is logged and kept, and the frame goes on, as in Unity.
		internal static void Call (Component c, string method, object arg) {
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType) {
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
				if (m == null) continue;
				try {
					m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new[] { arg }, null);
				} catch (Exception e) {
					exceptions.Add(e);
					Debug.Log(e);
				}
				return;
			}
		}

		internal static void Wake (GameObject o, Component c) {
			if (c.destroyed || !o.activeInHierarchy) return;
			if (!c.awoken) {
				c.awoken = true;
				Call(c, "Awake", null);
			}
			if (((Behaviour)c).enabled && o.activeInHierarchy) Enable((Behaviour)c);
		}

		internal static void Enable (Behaviour b) {
			if (b.live || !(b is MonoBehaviour)) return;
			b.live = true;
			Call(b, "OnEnable", null);
		}

		internal static void Disable (Behaviour b) {
			if (!b.live) return;
			b.live = false;
			Call(b, "OnDisable", null);
		}

		static IEnumerable<GameObject> Tree (GameObject o) {
			return new[] { o }.Concat(o.transform.children.ToArray().SelectMany(t => Tree(t.gameObject)));
		}

		static void WakeComponents (GameObject o) {
			foreach (Component c in o.components.ToArray()) if (c is MonoBehaviour) Wake(o, c);
		}

		internal static void Awaken (GameObject o) {
			if (building) return;
			foreach (GameObject x in Tree(o).ToArray()) WakeComponents(x);
		}

		internal static void Sleep (GameObject o) {
			foreach (GameObject x in Tree(o).ToArray())
				foreach (Component c in x.components.ToArray()) if (c is MonoBehaviour) Disable((Behaviour)c);
		}

		static void DestroyNow (Object obj) {
			if (obj.destroyed) return;
			GameObject o = obj as GameObject;
			if (o == null) {
				Component c = obj as Component;
				if (c == null) { obj.destroyed = true; return; }
				if (c is Behaviour) Disable((Behaviour)c);
				if (c.awoken) Call(c, "OnDestroy", null);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			Sleep(o);
			foreach (GameObject x in Tree(o).ToArray()) {
				foreach (Component c in x.components.ToArray()) {
					if (c.awoken) Call(c, "OnDestroy", null);
					c.destroyed = true;
				}
				x.destroyed = true;
				objects.Remove(x);
			}
			if (o.transform.parent != null) o.transform.parent.children.Remove(o.transform);
		}

		internal static void RequestLoad (int index) {
			if (index < 0 || index >= SceneManager.scenesInBuild.Count) throw new ArgumentException("scene not in the build list: " + index);
			if (inFrame) pendingScene = index;
			else Load(index);
		}

		// Unloads the scene's objects (not those kept by DontDestroyOnLoad), lets the host build the new one,
		// then runs Awake and OnEnable for its active components in creation order.
		static void Load (int index) {
			foreach (GameObject o in objects.ToArray())
				if (o.transform.parent == null && !o.keep) DestroyNow(o);
			int first = objects.Count;
			building = true;
			try {
				SceneManager.Load(index);
			} finally {
				building = false;
			}
			foreach (GameObject o in objects.Skip(first).ToArray()) WakeComponents(o);
			Reap(0);
		}
	}
}
