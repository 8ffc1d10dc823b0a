/*
 * Shows the skip button only after the intro has been seen once, logging an analytics event on
 * skip. Loading goes to Level000 the first time, marking it viewed, and to Main afterwards.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class IntroController : MonoBehaviour {

	public Button skipButon;

	// Use this for initialization
	void Start () {

		if(PlayerPrefs.HasKey("IntroViewed")){
			skipButon.gameObject.SetActive(true);
			skipButon.onClick.AddListener(() => GameAnalyticsSDK.GameAnalytics.NewDesignEvent("SkipEvent"));
		}else{
			skipButon.gameObject.SetActive(false);
		}
		
	}

	public void LoadGoomswood(){
		if(PlayerPrefs.HasKey("IntroViewed")){
			SceneManager.LoadScene("Main");
		}else{
			PlayerPrefs.SetInt("IntroViewed",1);
			SceneManager.LoadScene("Level000");
		}
	}
}
