/*
 * Patrolling enemy that moves only between Go and Stop. Go subscribes it to the Updater, enables
 * the flip sensor, triggers the go animation and plays a run sound. UpdateMe then moves the
 * rigidbody along x. Stop unsubscribes, hides the sensor and triggers stop. Flip simply calls
 * Stop, so a wall or ledge reported by the sensor halts the elf instead of turning it around.
 */
using System;
using Cyvizo.Game;
using Cyvizo.Util.Messagin;
using Cyvizo.Util.Services;
using UnityEngine;

public class BadElf : Jumpable, Flipable, StopAndGo, Updatable {

    public float Speed = 0.5f;
    public Direction direction = Direction.rigth;

    /// <summary>
    /// Starts true, so the elf stays put until Go is called.
    /// </summary>
    private bool stop = true;
    private Vector2 moveVector;
    private Rigidbody2D rb;

    public GameObject flipSensor;
    DeactivateByDistance deactivateByDistance;

	// Use this for initialization
	void Start () {
	    if(direction == Direction.left)
	    {
	        Vector2 localScale = transform.localScale;
            // The x scale is multiplied by the direction's integer value to mirror the sprite when
            // facing left.
            localScale.x *= (int)direction;
            transform.localScale = localScale;
	    }
        rb = GetComponent<Rigidbody2D>();
	    // Target position starts at the spawn point; only x changes afterwards.
	    moveVector = transform.position;
        flipSensor.SetActive(false);
	}


    protected override void PlaySound()
    {
        SoundFX.instance.PlayFX(SoundFX.instance.badElf);
    }
    public void Stop()
    {
        stop = true;
        SingletonServices.instance.Get<Updater>().UnSubscribe(this);
        flipSensor.SetActive(false);
        anim.SetTrigger("stop");
    }

    public void Go()
    {
        SingletonServices.instance.Get<Updater>().Subscribe(this);
        stop = false;
        anim.SetTrigger("go");
        SoundFX.instance.PlayFX(SoundFX.instance.badElfRun);
        flipSensor.SetActive(true);
    }
    // Update is called once per frame
    public void UpdateMe () {
        if(!stop)
	    {
	        // Example: Speed 0.5, direction value 1, deltaTime 0.02 moves the target 0.01 to the
	        // right per tick.
	        moveVector.x += Speed * ((int)direction) * Time.deltaTime;
            rb.MovePosition(moveVector);
	    }
	}


    public void Flip()
    {
        Stop();
    }
}
