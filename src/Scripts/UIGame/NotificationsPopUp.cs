/*
 * Popup that shows the pending notification text, or "No messages", each time it is enabled. Close
 * hides it, and confirm opens a fixed store link.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotificationsPopUp : MonoBehaviour {
    public Button closeButton;
    public Text messageTest;
    public Button confirmButton;

	public NotificationsPopUp () {
		
	}

	void Awake () {
		closeButton.onClick.AddListener (() => {
			this.gameObject.SetActive (false);
		});

		confirmButton.onClick.AddListener (() => {
			Application.OpenURL("market://details?id=com.cyvizo.elvin");
		});
	}

	void OnEnable(){
		if (PushNotifications.ThereAreNotifications()) {
			messageTest.text = PushNotifications.GetNotification ();
		} else {
			messageTest.text = "No messages";
		}
	}
}
