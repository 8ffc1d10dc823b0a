/*
 * A jumpable enemy that fires its Shoot trigger and plays the hunter KO sound.
 */
using UnityEngine;

public class Hunter : Jumpable, Shooter {
	public void Shoot () {
		anim.SetTrigger("Shoot");
	}
	
	protected override void PlaySound () {
		SoundFX.instance.PlayFX(SoundFX.instance.hunterKO);
	}
}
