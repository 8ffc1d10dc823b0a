/*
 * Mounts Elvin on the penguin when the player touches it, then destroys the penguin.
 */
using UnityEngine;
using elvin.characters.elvin;

public class Penguin : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D col) {
		if(col.CompareTag("Player")){
			Elvin elvin = col.GetComponentInParent<Elvin>();
			elvin.ChangeState(elvin.penguinMounted);
			Destroy(gameObject);
		}
	}
}
