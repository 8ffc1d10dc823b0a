/*
 * Fires animator triggers that slide the options and help panels in; the null checks skip the call
 * if Start has not yet cached the Animator.
 */
using UnityEngine;

[RequireComponent (typeof (Animator))]
public class PanelManager : MonoBehaviour {
	private Animator anim;

	public PanelManager(){
		
	}

	void Start () {
		anim = GetComponent<Animator> ();	
	}
	
	public void OpenOptionsPanel(){
		if (anim != null) {
			anim.SetTrigger ("OptionsPanelIn");
		}
	}

	public void OpenHelpPanel(){
		if (anim != null) {
			anim.SetTrigger ("HelpPanelIn");
		}
	}
}
