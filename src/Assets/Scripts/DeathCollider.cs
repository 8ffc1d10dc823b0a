/*
 * Kills Elvin when the player hits this collider or trigger while enable is true.
 */
using UnityEngine;
using elvin.characters.elvin;

public class DeathCollider : MonoBehaviour {
	/// <summary>
	/// Static, so one lookup by the name "Elvin" serves every instance. Unity treats a destroyed
	/// object as null, so a reloaded scene looks it up again.
	/// </summary>
	private static Elvin elvin;
	public bool enable = true;
	
	
	// Use this for initialization
	void Start () {
		if(elvin == null){
			elvin = GameObject.Find("Elvin").GetComponent<Elvin>();	
		}
	}
	void OnCollisionEnter2D(Collision2D col) {
		if(enable && col.gameObject.CompareTag("Player")){
			KillPlayer(elvin);
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		if(enable && col.gameObject.CompareTag("Player")){
			KillPlayer(elvin);
		}
	}

	/// <summary>
	/// Virtual so that subclasses can add conditions before the kill.
	/// </summary>
	protected virtual void KillPlayer (Elvin elvin) {
		elvin.ChangeState(elvin.dead);
	}
}
