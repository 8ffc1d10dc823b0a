/*
 * Plays a clip once on the assigned source, overlapping any sound already playing on it.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour {
	public AudioSource source;

	public void PlaySound(AudioClip clip){
		source.PlayOneShot(clip);
	}
}
