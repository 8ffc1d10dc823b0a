/*
 * After the base Go, turns the collider off in the In state and on in the Out state.
 */
using UnityEngine;

public class WindowElf : InAndOut {
	public GameObject Collider;

	public override void Go () {
		base.Go ();

		if(state == inialState.In){
			Collider.SetActive(false);
		}else if(state == inialState.Out){
			Collider.SetActive(true);
		}
	}

	protected override void PlaySound () {
		SoundFX.instance.PlayFX(SoundFX.instance.windowElf);
	}
}
