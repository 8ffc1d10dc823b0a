/*
 * Moves the body at constant speed along x: each physics step calls MovePosition with an offset of
 * direction times Speed times fixedDeltaTime.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class LinealMovement : MonoBehaviour {

    public Direction direction;
    public float Speed;

    Vector2 moveVector;
    Rigidbody2D rb;

	// Use this for initialization
	void Start () {
        // The direction's integer value becomes the x component, with y fixed at 0.
        moveVector = new Vector2((int)direction, 0);
        rb = GetComponent<Rigidbody2D>();
	}

    void FixedUpdate()
    {
        // Example: Speed 2, direction value 1, fixedDeltaTime 0.02 gives 0.04 per step.
        rb.MovePosition(transform.position + (Vector3)moveVector * Speed * Time.fixedDeltaTime);
    }
	
}
