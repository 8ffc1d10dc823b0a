/*
 * Plays the KO animation and sound on every collision, with no tag check.
 */
using UnityEngine;

public class SleepElf : MonoBehaviour {

	private Animator anim;
	public AudioClip koClip;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	void OnCollisionEnter2D(Collision2D col) {

		anim.SetTrigger("KO");
		SoundFX.instance.PlayFX(koClip);
	}
}
