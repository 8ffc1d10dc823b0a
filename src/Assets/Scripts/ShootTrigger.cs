/*
 * Makes the parent shooter fire once, on the first time the player enters.
 */
using UnityEngine;

[RequireComponent(typeof(Shooter))]
public class ShootTrigger : MonoBehaviour {

	private Shooter shooter;

	private bool shooted = false;

	// Use this for initialization
	void Awake () 
	{
		shooter = GetComponentInParent<Shooter>();
	}

	void OnTriggerEnter2D(Collider2D col) {
		if(col.CompareTag("Player") && !shooted){
			shooted = true;
			shooter.Shoot();
		}
	}
}
