/*
 * Makes Elfrod jump on entry, then destroys itself whatever entered.
 */
using UnityEngine;

public class ElfrodJumpCollider : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D col) {
		if(col.CompareTag("Elfrod")){
			Elfrod elfrod = col.GetComponent<Elfrod>();
			elfrod.Jump();
		}

		Destroy(gameObject);
	}
}
