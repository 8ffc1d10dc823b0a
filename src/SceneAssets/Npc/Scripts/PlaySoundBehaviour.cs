using UnityEngine;

/// <summary>
/// Plays clip each time its Animator state is entered.
/// </summary>
public class PlaySoundBehaviour : StateMachineBehaviour {

    public AudioClip clip;
    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        SoundFX.instance.PlayFX(clip);
    }
}
