/*
 * Posts a CinematicEvent with no payload on the message bus whenever a Player-tagged collider
 * enters this trigger.
 */
using UnityEngine;
using Cyvizo.Util.Messagin;

public class LaunchCinematiEvent : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D col){
		if (col.CompareTag ("Player")) {
			MessageBus.Instance.Notify<CinematicEvent> (null);
		}
	}
}
