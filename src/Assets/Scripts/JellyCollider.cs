/*
 * Lets Elvin ride a jellyfish, but only for its first collision. Landing feet-first while falling
 * snaps it under Elvin and sets the ride state. Any other first contact kills Elvin.
 */
using UnityEngine;
using Cyvizo.Util.Services;
using elvin.characters.elvin;

public class JellyCollider : MonoBehaviour {

	private Rigidbody2D rb;
	private Jumpable myJumpable;

	private static Elvin elvin;
	private Vector2 moveVector;
	private float roundX;
	private float roundY;

	public Transform allowJump;

	private bool elvinMounted = false;
	private bool firstTime = true;

	void Start () {
		myJumpable = GetComponentInParent<Jumpable>();
		rb = GetComponentInParent<Rigidbody2D>();

		if(elvin == null){
			elvin = GameObject.Find("Elvin").GetComponent<Elvin>();	
		}

		// Captured once at Start, using Elvin's horizontal velocity at that moment and a fixed
		// sink of 0.75.
		moveVector = new Vector2(elvin.rb.velocity.x, -0.75f);
	}

	void OnCollisionEnter2D(Collision2D col) {
		// Later collisions are ignored, so a second touch can neither mount nor kill.
		if(!firstTime)
			return;

		firstTime = false;

		bool descending = elvin.rb.velocity.y < 0;

		if(descending && col.collider.gameObject.CompareTag("FeetCollider")){
			// Places the jellyfish 0.05 left of and 0.05 below Elvin.
			transform.position = (Vector2)elvin.transform.position - new Vector2(0.05f, 0.05f);

			elvin.ChangeState(elvin.onJellyFish);

			myJumpable.OnJumpOnMe();

			rb.velocity = moveVector;
			elvinMounted = true;
		} else {
			elvin.ChangeState(elvin.dead);
		}
	}

	void OnCollisionExit2D(Collision2D col) {
		if(col.collider.CompareTag("FeetCollider") && elvinMounted){
			// When the mounted feet leave, the jellyfish turns kinematic and drops at a constant 2
			// units per second.
			rb.isKinematic = true;
			rb.velocity = new Vector2(0, -2f);
		}
	}
}
