/*
 * Initializes Vungle ads, caps the frame rate at 60, resets time scale, and loads the "Intro"
 * scene after secondsToWait seconds.
 */
using UnityEngine;

public class Splash : MonoBehaviour {

	[SerializeField]
	private int secondsToWait = 2;

// Use this for initialization
void Start () {

	string gameID = "YOUR_VUNGLE_APP_ID";
	string vunglePlacementID = string.Empty;
	string vungleIncentPlacementID = string.Empty;
	Vungle.init (gameID, vunglePlacementID, vungleIncentPlacementID);

	Application.targetFrameRate = 60;
	// Invoke delays run on scaled time, so a leftover timeScale of 0 would stop LoadIntro from
	// ever firing.
	Time.timeScale = 1;
	Invoke ("LoadIntro", secondsToWait);
}

void LoadIntro(){
	LevelLoader.LoadLevel ("Intro");
}

}
