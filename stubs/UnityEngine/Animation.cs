// Stand-in for Unity's animation: the Animator keeps the parameters it is given (a trigger reads true once
// set) and the StateMachineBehaviours its controller would hold; the host enters their states.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Animator : Behaviour {
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		// The behaviours of the controller asset, added by the host.
		public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();

		public void SetTrigger (string name) { parameters[name] = true; }
		public void SetBool (string name, bool value) { parameters[name] = value; }
		public void SetFloat (string name, float value) { parameters[name] = value; }
		public void SetInteger (string name, int value) { parameters[name] = value; }
		public bool GetBool (string name) { return parameters.ContainsKey(name) && (bool)parameters[name]; }
		public float GetFloat (string name) { return parameters.ContainsKey(name) ? (float)parameters[name] : 0; }
		public int GetInteger (string name) { return parameters.ContainsKey(name) ? (int)parameters[name] : 0; }

		public T GetBehaviour<T> () where T : StateMachineBehaviour { return behaviours.OfType<T>().FirstOrDefault(); }
	}

	public class ScriptableObject : Object {}

	public struct AnimatorStateInfo {}

	public class StateMachineBehaviour : ScriptableObject {
		public virtual void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {}
		public virtual void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {}
	}

	public struct Keyframe {
		public float time, value;

		public Keyframe (float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve {
		public Keyframe[] keys;

		public AnimationCurve (params Keyframe[] keys) { this.keys = keys; }

		// Linear between the keys, held past the ends.
		public float Evaluate (float time) {
			if (keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++) {
				if (time <= keys[i].time)
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
			}
			return keys[keys.Length - 1].value;
		}
	}
}
