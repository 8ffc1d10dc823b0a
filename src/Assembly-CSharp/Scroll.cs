/*
 * Moves this object horizontally on each Updater tick by the player's horizontal velocity times
 * speed. It registers with the shared Updater service and looks up the player once through a
 * static reference. On PlayerDead or PlayerWinLevel it switches to a no-op and drops its bus
 * subscriptions.
 */
using UnityEngine;
using Cyvizo.Util.Services;
using System;

public class Scroll : MonoBehaviour, Updatable {

	public float speed;

	private Vector3 myPosition;

	/// <summary>
	/// The reference is static, so the GameObject.Find lookup runs only for the first Scroll that
	/// starts.
	/// </summary>
	private static elvin.characters.elvin.Elvin playerControl;

	private UpdateFunction doScroll;
	private UpdateFunction endGame;
	private UpdateFunction current;

	void Start()
	{
		SingletonServices.instance.Get<Updater>().Subscribe (this);

		if (playerControl == null) {
			playerControl = GameObject.Find ("Elvin").GetComponent<elvin.characters.elvin.Elvin>();
		}
			
		// For example, velocity.x 5, speed 0.2 and deltaTime 0.016 move the object 0.016 units
		// along x.
		doScroll = delegate() {
			myPosition = transform.position;

			myPosition.x +=  playerControl.rb.velocity.x * speed * Time.deltaTime;

			transform.position = myPosition;
		};

		endGame = delegate() {
			
		};
			
		current = doScroll;

		Cyvizo.Util.Messagin.MessageBus.Instance.Subscribe<PlayerDead> (OnGameEnd);
		Cyvizo.Util.Messagin.MessageBus.Instance.Subscribe<PlayerWinLevel> (OnGameEnd);
	}

	void OnGameEnd(object data){
		current = endGame;

		Cyvizo.Util.Messagin.MessageBus.Instance.UnSubscribe<PlayerDead> (OnGameEnd);
		Cyvizo.Util.Messagin.MessageBus.Instance.UnSubscribe<PlayerWinLevel> (OnGameEnd);
	}

	/// <summary>
	/// This also unsubscribes from both bus events when the object is destroyed before the game
	/// ends.
	/// </summary>
	void OnDestroy(){
		OnGameEnd (null);
	}

	public void UpdateMe()
	{
		current ();
	}


	private delegate void UpdateFunction();
}
