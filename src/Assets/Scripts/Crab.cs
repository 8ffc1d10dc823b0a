/*
 * A jumpable enemy that fires its Shoot trigger and plays its own KO clip.
 */
using UnityEngine;

public class Crab : Jumpable, Shooter {
	public AudioClip crabKO;
	public void Shoot () {
		anim.SetTrigger("Shoot");
	}
	
	protected override void PlaySound () {
		SoundFX.instance.PlayFX(crabKO);
	}
}
