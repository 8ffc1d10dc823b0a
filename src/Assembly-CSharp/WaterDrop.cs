/*
 * A collectible drop for the current world. On start it hides itself if Soomla already records the
 * drop for world index plus one. On the first Player contact it plays a sound, posts
 * WaterDropAchieved, triggers the pickup animation, and destroys itself 1.1 seconds later.
 */
using UnityEngine;
using Scripts.Game;

public class WaterDrop : MonoBehaviour
{
	private IScoreManager scoreManager;
	Animator anim;
	bool firstTime;

	void Awake(){
		anim = GetComponent<Animator> ();

	}

	void Start(){
		int worldIndex = GameObject.Find ("GameManager").GetComponent<GameManager>().CurrentWorldIndex;
		scoreManager = new SoomlaScoreManager(worldIndex+1);

		if (scoreManager.IsWaterDropAchieved ()) {
			gameObject.SetActive(false);
		}
	}

	void OnTriggerEnter2D (Collider2D col){
		// firstTime blocks repeat pickups from further contacts during the 1.1 seconds before
		// destruction.
		if (!firstTime && col.CompareTag ("Player")) {
			firstTime = true;
			SoundFX.instance.PlayFX (SoundFX.instance.waterDrop); 
			Cyvizo.Util.Messagin.MessageBus.Instance.Notify<WaterDropAchieved> (null);
			anim.SetTrigger ("PickDrop");
			Destroy (gameObject, 1.1f);
		}
	}
}
