// Stand-in for Unity's player services: PlayerPrefs in memory, Input set by the host as a touch screen or
// keyboard would, Application, Time, Screen, Debug, Camera, Renderer and the Inspector's attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey (string key) { return prefs.ContainsKey(key); }
		public static int GetInt (string key, int defaultValue = 0) { return prefs.ContainsKey(key) ? (int)prefs[key] : defaultValue; }
		public static float GetFloat (string key, float defaultValue = 0) { return prefs.ContainsKey(key) ? (float)prefs[key] : defaultValue; }
		public static string GetString (string key, string defaultValue = "") { return prefs.ContainsKey(key) ? (string)prefs[key] : defaultValue; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public static class Input {
		public static int touchCount;
		public static bool anyKey;
		public static bool mouseButtonHeld;

		// Keys pressed during this frame; emptied when it ends.
		public static List<string> keysDown = new List<string>();

		/// <summary>
		/// Only button 0 can be held; any other button always reads false, unlike Unity.
		/// </summary>
		public static bool GetMouseButton (int button) { return button == 0 && mouseButtonHeld; }
		public static bool GetKeyDown (string name) { return keysDown.Contains(name); }
	}

	public static class Application {
		public static int targetFrameRate = -1;

		// The addresses asked to open: there is no browser here.
		public static List<string> openedURLs = new List<string>();

		/// <summary>
		/// A folder named Elvin under the system temp path, created if missing on every read, in
		/// place of Unity's per-platform app data folder.
		/// </summary>
		public static string persistentDataPath {
			get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Elvin")).FullName; }
		}

		public static void Quit () { Engine.quit = true; }
		public static void OpenURL (string url) { openedURLs.Add(url); }
	}

	public static class Time {
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public static class Screen {
		/// <summary>
		/// A fixed 320 by 180, whereas Unity reports the actual display size.
		/// </summary>
		public static int width = 320, height = 180;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}
	}

	public class Renderer : Component {
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer {}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute {
		public RangeAttribute (float min, float max) {}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public RequireComponent (Type type) {}
	}
}
