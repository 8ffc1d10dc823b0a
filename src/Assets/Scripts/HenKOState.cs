/*
 * Stops its chicken while this animator state runs and restarts it on exit. Chicken.Start sets
 * chicken.
 */
using UnityEngine;

public class HenKOState : StateMachineBehaviour {

	public Chicken chicken;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		chicken.Stop();
	}

	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		chicken.Go();
	}
}
