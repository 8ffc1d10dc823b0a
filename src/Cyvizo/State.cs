/*
 * Base state whose enter, exit, update and fixed-update hooks do nothing.
 */
namespace Cyvizo.Game {
	public class State {
		public virtual void EnterState(){}
		public virtual void ExitState(){}
		public virtual void Update(){}
		public virtual void FixedUpdate(){}
	}
}

namespace Cyvizo.Characters {}

namespace Scripts.Analytics {}
