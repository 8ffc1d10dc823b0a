/*
 * The companion character that stays still until Go, then moves right at a fixed velocity. It
 * jumps when asked, falls on stones and reports a level win when the player reaches it.
 */
using UnityEngine;
using Cyvizo.Util.Messagin;

[RequireComponent(typeof(Rigidbody2D))]
public class Elfrod : MonoBehaviour, StopAndGo {
	public int speed;
	public float jumpForce = 150f;

	private Rigidbody2D rb;
	/// <summary>
	/// Go uses this fixed (1, 0) velocity. The speed field is not read.
	/// </summary>
	private Vector2 moveVector = new Vector2(1, 0);


	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D>();
	}

	public void Jump(){
		// A single AddForce call in Force mode, so the push lasts only one physics step.
		rb.AddForce(new Vector2(0, jumpForce), ForceMode2D.Force);
	}

	public void Stop(){
		rb.velocity = Vector2.zero;
	}
	
	public void Go(){
		rb.velocity = moveVector;
	}

	void OnTriggerEnter2D(Collider2D col) {
		if(col.CompareTag("Piedra")){
			GetComponentInChildren<Animator>().SetTrigger("Fall");
			Stop();
		} else if(col.CompareTag("Player")){
			// The null payload is passed to GameManager's OnPlayerWin.
			MessageBus.Instance.Notify<PlayerWinLevel>(null);
		}
	}



}
