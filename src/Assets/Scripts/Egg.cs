/*
 * A jumpable enemy that sets the Shoot bool and plays its KO clip. StopShoots clears that bool
 * later.
 */
using UnityEngine;

public class Egg : Jumpable, Shooter {
	public AudioClip clip;

	public void Shoot () {
		anim.SetBool("Shoot", true);
	}

	protected override void PlaySound () {
		SoundFX.instance.PlayFX(clip);
	}
}
