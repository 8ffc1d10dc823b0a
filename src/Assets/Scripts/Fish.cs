/*
 * Kills the player on contact. The fish destroys itself after any collision, player or not.
 */
using UnityEngine;
using elvin.characters.elvin;


public class Fish : MonoBehaviour {
	private static Elvin elvin;
	
	void Start () {
		if(elvin == null){
			elvin = GameObject.Find("Elvin").GetComponent<Elvin>();	
		}
	}

	void OnCollisionEnter2D(Collision2D col) {
		if(col.gameObject.CompareTag("Player")){
			elvin.ChangeState(elvin.dead);
		}	

		Destroy(gameObject);
	}
}
