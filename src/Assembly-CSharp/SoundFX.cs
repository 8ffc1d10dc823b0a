/*
 * Keeps one persistent AudioSource owner that other scripts, such as WaterDrop and WaterSplash,
 * use through SoundFX.instance to play sound effects. Only the first instance's clip assignments
 * are used, because later copies destroy their whole GameObject.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundFX : MonoBehaviour {

	public AudioClip elvinDead;
	public AudioClip henKO;
	public AudioClip crabKO;
	public AudioClip jellyKO;
	public AudioClip ghostKO;
	public AudioClip hunterKO;
	public AudioClip chof;
	public AudioClip mooohSound;
	public AudioClip windowElf;
	public AudioClip waterDrop;
	public AudioClip akayangElf;
	public AudioClip badElf;
	public AudioClip badElfRun;

	public AudioClip clickSound;
	public AudioClip penguinTap;


	AudioSource source;

	public static SoundFX instance;

	void Awake () 
	{
		if (instance == null) {
			instance = this;
		
			source = GetComponent<AudioSource> ();
			DontDestroyOnLoad (gameObject);
		} else {	
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// PlayOneShot lets several clips overlap on the single source without cutting each other off.
	/// </summary>
	public void PlayFX(AudioClip clip){
		source.PlayOneShot (clip);
	}

}
