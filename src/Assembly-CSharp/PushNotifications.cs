/*
 * Collects incoming OneSignal push messages in a static queue shared by every instance. The first
 * PushNotifications object creates the queue and is kept across scene loads. Each arriving message
 * is queued and announced on the message bus as a PushNotificationEvent with no payload. Listeners
 * should call ThereAreNotifications before GetNotification.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using OneSignalPush;
using OneSignalPush.MiniJSON;
using Cyvizo.Util.Messagin;

public class PushNotifications : MonoBehaviour {

	static Queue<string> queue;

	void Awake () 
	{
		// A non-null queue means an earlier instance already exists, so any later copy destroys
		// its whole GameObject.
		if (queue == null) {
			queue = new Queue<string>();
			DontDestroyOnLoad (gameObject);
		
		} else {	
			Destroy (gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
	}

	public static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
		queue.Enqueue (message);
		MessageBus.Instance.Notify<PushNotificationEvent> (null);
	}

	public static bool ThereAreNotifications(){
		return queue.Count > 0;
	}

	/// <summary>
	/// Queue.Dequeue throws InvalidOperationException when the queue is empty, so call this only
	/// after ThereAreNotifications returns true.
	/// </summary>
	public static string GetNotification(){
		return queue.Dequeue ();
	}
}
