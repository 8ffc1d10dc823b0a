// Stand-in for Unity's UI, events, event system and scene manager: what they would show is kept on the
// objects; the host clicks (onClick.Invoke) and gives the build list of scenes.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {
	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 arg0);
	public delegate void UnityAction<T0, T1> (T0 arg0, T1 arg1);

	public class UnityEvent {
		List<UnityAction> calls = new List<UnityAction>();

		public void AddListener (UnityAction call) { calls.Add(call); }
		public void RemoveListener (UnityAction call) { calls.Remove(call); }
		public void Invoke () { foreach (UnityAction call in calls.ToArray()) call(); }
	}

	public class UnityEvent<T0> {
		List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

		public void AddListener (UnityAction<T0> call) { calls.Add(call); }
		public void RemoveListener (UnityAction<T0> call) { calls.Remove(call); }
		public void Invoke (T0 arg0) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.UI {
	public class Button : MonoBehaviour {
		public UnityEvent onClick = new UnityEvent();
	}

	public class Toggle : MonoBehaviour {
		bool on = true;

		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		public bool isOn {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Text : MonoBehaviour {
		public string text = "";
	}

	public class Image : MonoBehaviour {}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData {}

	public interface IPointerDownHandler {
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp (PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement {
	public enum LoadSceneMode { Single, Additive }

	public struct Scene {
		public string name;
		public int buildIndex;
	}

	public static class SceneManager {
		static Scene active;

		// The scenes of the build, in order, as Unity's build settings list them: given by the host.
		public static List<string> scenesInBuild = new List<string>();

		// Raised while a scene loads: the host builds its objects here.
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene () { return active; }
		public static void LoadScene (string name) { Engine.RequestLoad(scenesInBuild.IndexOf(name)); }
		public static void LoadScene (int index) { Engine.RequestLoad(index); }

		internal static void Load (int index) {
			active = new Scene { name = scenesInBuild[index], buildIndex = index };
			if (sceneLoaded != null) sceneLoaded(active, LoadSceneMode.Single);
		}
	}
}
