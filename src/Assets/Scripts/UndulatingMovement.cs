/*
 * Drifts the object along x and waves it along y by sampling a curve, ticked by the shared
 * Updater. It moves only after Go.
 */
using UnityEngine;
using System;
using Cyvizo.Util.Services;

public class UndulatingMovement : MonoBehaviour, StopAndGo, Updatable {

	public AnimationCurve AnimCurve;
	public Vector2 Speed;

	[Range(0, 1)]
	public float timeDelta;

	private Vector2 moveVector;
	private float myTime;
	private bool stop = true;
	/// <summary>
	/// OnEnable runs before Start, so this flag keeps the first enable from subscribing twice.
	/// </summary>
	private bool started;

	public void Stop () {
		stop = true;
	}

	public void Go () {
		stop = false;
	}

	void Start () {
		moveVector = transform.position;
		myTime = timeDelta;
		SingletonServices.instance.Get<Updater>().Subscribe(this);
		started = true;
	}

	private void OnEnable () {
		if(started)
			SingletonServices.instance.Get<Updater>().Subscribe(this);
	}

	private void OnDisable () {
		Updater updater = SingletonServices.instance.Get<Updater>();
		
		// Skips unsubscribing when no Updater is registered.
		if(updater != null)
			updater.UnSubscribe(this);
	}

	public void UpdateMe () {
		if(!stop){
			moveVector.x += Speed.x * Time.deltaTime;
			// With Speed.y 2, a curve value of 0.5 and a frame of 0.02, y rises by 0.02.
			moveVector.y += Speed.y * AnimCurve.Evaluate(myTime) * Time.deltaTime;
			transform.position = moveVector;
			// Curve time advances a fixed 0.032 per tick, whatever the frame length.
			myTime += 0.032f;
		}	
	}
}
