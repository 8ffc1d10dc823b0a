/*
 * Holds the ball kinematic and still until Go, then pushes it at a constant x velocity each
 * physics step.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class SnowBall : MonoBehaviour, StopAndGo {

	private Rigidbody2D rb;
	public float velocity = -0.5f;

	private bool stop = true;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D>();
		rb.isKinematic = true;
	}
	
	public void Stop(){
		stop = true;
	}
	
	public void Go(){
		rb.isKinematic = false;
		stop = false;
	}

	void FixedUpdate () {
		if(!stop)
			rb.velocity = new Vector2(velocity, rb.velocity.y);
	}

}
