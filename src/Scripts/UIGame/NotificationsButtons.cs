/*
 * Button that opens the notifications panel and hides itself. It starts hidden when there are no
 * notifications and reappears on a push notification while the Main scene is active.
 */
using Cyvizo.Util.Messagin;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NotificationsButtons : MonoBehaviour {
    public RectTransform panel;

    public NotificationsButtons () {
        
	}

	void Awake(){
		GetComponent<Button> ().onClick.AddListener (() => {
			panel.gameObject.SetActive(true);
            this.gameObject.SetActive(false);
		});

        // Subscribing in Awake rather than OnEnable keeps the handler live while the object is
        // inactive, which is what lets OnNotification show the button again.
        MessageBus.Instance.Subscribe<PushNotificationEvent>(OnNotification);
    }

    private void Start () {
		if (!PushNotifications.ThereAreNotifications()) {
			gameObject.SetActive(false);
		}
	}

    private void OnNotification(object data) {
        if (SceneManager.GetActiveScene().name.Equals("Main"))
        {
            gameObject.SetActive(true);
        }
    }

    private void OnDestroy() {
        MessageBus.Instance.UnSubscribe<PushNotificationEvent>(OnNotification);
    }
}
