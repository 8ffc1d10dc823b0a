/*
 * Moves the chicken sideways once Go is called, by stepping x on each tick from the shared
 * Updater, which GameManager runs from its Update. Its animator's HenKOState calls Stop and Go
 * around the KO state.
 */
using UnityEngine;
using Cyvizo.Util.Services;

public class Chicken : Jumpable, Flipable, StopAndGo, Updatable {
	private Vector2 moveVector;
	private Rigidbody2D rb;

	public float Speed = 0.5f;
	public GameObject flipSensor;
	
	/// <summary>
	/// Starts at -1, so the chicken first walks toward negative x.
	/// </summary>
	private int facing = -1;

	private bool stop = true;
	
	public void Stop(){
		stop = true;
	}
	
	public void Go(){
		stop = false;
		flipSensor.SetActive(true);
	}

	// Use this for initialization
	void Start () {
		HenKOState state = anim.GetBehaviour<HenKOState>();
		state.chicken = this;
		
		rb = GetComponent<Rigidbody2D>();
		// Only x changes after this, so the chicken keeps the y it had at Start.
		moveVector = transform.position;
		flipSensor.SetActive(false);
		SingletonServices.instance.Get<Updater>().Subscribe(this);
	}

	protected override void PlaySound () {
		SoundFX.instance.PlayFX(SoundFX.instance.henKO);
	}

	public void UpdateMe () {
		if(!stop){
			// With Speed 0.5, facing -1 and a step of 0.02, x drops by 0.01 each tick.
			moveVector.x += Speed * facing * Time.fixedDeltaTime;
			
			rb.MovePosition(moveVector);
		}
	}
	
	public void Flip () {
		facing *= -1;
		
		Vector2 newScale = transform.localScale;
		// facing -1 gives x scale 1 and facing 1 gives -1, so any other x scale magnitude is
		// replaced.
		newScale.x = -facing;
		
		transform.localScale = newScale;
	}
}
