using UnityEngine;

/// <summary>
/// Animator state behaviour that loads the Main scene as soon as its state is entered, not when the
/// state exits.
/// </summary>
public class LoadMainAtEnd : StateMachineBehaviour {

	public LoadMainAtEnd () {
		
	}

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		LevelLoader.LoadLevel("Main");
	}
}
