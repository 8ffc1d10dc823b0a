/*
 * Plays the Desappear trigger on Elvin's or Elfrod's animator when either enters. Both objects are
 * found by name at Start.
 */
using UnityEngine;

public class PlayerWinGameTrigger : MonoBehaviour {

	private Animator elvinAnim;
	private Animator elfrodAnim;

	void Start () {
		elvinAnim = GameObject.Find("Elvin").GetComponentInChildren<Animator>();
		elfrodAnim = GameObject.Find("Elfrod").GetComponentInChildren<Animator>();
	}


	void OnTriggerEnter2D(Collider2D col) {
		if(col.CompareTag("Player")){
			elvinAnim.SetTrigger("Desappear");	
		} else if(col.CompareTag("Elfrod")){
			elfrodAnim.SetTrigger("Desappear");
		}
	}
}
