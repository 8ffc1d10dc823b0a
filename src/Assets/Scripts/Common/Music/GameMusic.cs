/*
 * Keeps one persistent music player across scene loads: the first instance caches its AudioSource
 * and survives, and later copies destroy themselves.
 */
using UnityEngine;

public class GameMusic : MonoBehaviour {
	public AudioClip[] levelsMusic;
	public static GameMusic instance;

	private AudioSource source;

	void Awake(){
		if (instance == null) {
			instance = this;
			source = GetComponent<AudioSource> ();
			DontDestroyOnLoad (this.gameObject);
		} else {
			Destroy(gameObject);
		}
	}

	public void PlayMusic(int index){
		// An out-of-range index, such as 5 with three clips, does nothing and leaves the current
		// music playing.
		if (index >= 0 && index < levelsMusic.Length) {
			source.clip = levelsMusic [index];
			source.Play ();
		}		
	}

	public void StopMusic(){
		source.Stop ();
	}

}
