/*
 * Hooks the button to share one fixed message through the SharingService obtained from
 * SingletonServices. The text does not depend on the level or the stats.
 */
using Scripts.Analytics;
using Scripts.Social;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndGameShareButton : MonoBehaviour {
	public Button button;
	
	void Start () {
		button.onClick.AddListener(() => { Cyvizo.Util.Services.SingletonServices.instance.Get<SharingService>().Share("We've finally cleared all the available worlds! Waiting eagerly for new levels on Elvin and the Water Sphere. \nhttps://play.google.com/store/apps/details?id=com.cyvizo.elvinwaterspere"); });
	}
}
