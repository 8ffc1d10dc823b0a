/*
 * A jumpable enemy whose only behaviour here is its KO sound.
 */
using UnityEngine;
using Cyvizo.Util.Services;

public class Jellyfish : Jumpable {

	protected override void PlaySound () {
		SoundFX.instance.PlayFX(SoundFX.instance.jellyKO);
	}

}
