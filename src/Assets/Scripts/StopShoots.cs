/*
 * Clears the Shoot bool on entering the state, so Egg's shot plays once.
 */
using UnityEngine;

public class StopShoots : StateMachineBehaviour {

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		animator.SetBool("Shoot", false);
	}
}
