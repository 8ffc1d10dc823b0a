/*
 * Mounts Elvin on the cow when the player touches it, then hides the cow.
 */
using UnityEngine;
using elvin.characters.elvin;

public class Cow : MonoBehaviour {	
	void OnTriggerEnter2D(Collider2D col) {
		if(col.CompareTag("Player")){
			Elvin elvin = col.GetComponentInParent<Elvin>();
			elvin.ChangeState(elvin.cowMounted);
			gameObject.SetActive(false);
		}
	}
}
