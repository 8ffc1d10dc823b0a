/*
 * Sets up Google Play Games as the active Unity Social platform in an object kept across scenes,
 * and signs the user in on start. It then shows the leaderboard, reports scores and unlocks
 * per-level achievements. Score and achievement reports are skipped silently while the local user
 * is not authenticated.
 */
using UnityEngine;
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using GameAnalyticsSDK;

public class SocialCenter : MonoBehaviour {

	public string iosLeaderBoard = "elvin_score";


	private string leaderboard;

	private static SocialCenter instance;
	
	/// <summary>
	/// A duplicate removes only this component, not its GameObject.
	/// </summary>
	void Awake () 
	{
		if (instance == null) {
			DontDestroyOnLoad (gameObject);
			instance = this;
		} else {	
			Destroy (this);
		}
	}

	// Use this for initialization
	void Start () {
	
		// The second assignment overwrites the first, so the later value is the one the
		// leaderboard calls use.
		leaderboard = iosLeaderBoard;
		leaderboard = "YOUR_LEADERBOARD_ID";

		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder ().Build();

		// InitializeInstance must come before Activate, which routes Social.localUser and
		// Social.Report* calls to Play Games.
		PlayGamesPlatform.InitializeInstance (config);
		PlayGamesPlatform.Activate ();

		LogIn ();
	}

	public void LogIn(){
		if (Social.localUser.authenticated == false) {
			PlayGamesPlatform.Instance.Authenticate (autenticateCallback);
		}
	}

	void autenticateCallback(bool success){
		
	}

	public void OnShowLeaderBoard(){
		PlayGamesPlatform.Instance.ShowLeaderboardUI (leaderboard);
	}

	public void AddScoreToLeaderBorad (long score){
		
		if (Social.localUser.authenticated) {
			Social.ReportScore (score, leaderboard, success => {});
		}
	}

	/// <summary>
	/// A progress value of 100 reports the achievement as fully complete. Indexes with no mapping
	/// produce an empty code, and the report is skipped.
	/// </summary>
	public void BadgeAchieved(int levelId){
		string code = ParseBadgeId (levelId);
		Debug.Log (code);

		if (Social.localUser.authenticated && !code.Equals(string.Empty)) {
			Social.ReportProgress (code, 100, success => {
				
			});
		}
	}

	/// <summary>
	/// The zero-based level index 0 to 9 maps to the achievement for levels 1 to 10. Any other
	/// index returns string.Empty.
	/// </summary>
	string ParseBadgeId(int levelId){
		
		switch (levelId) {
				
		case 0:
			return "YOUR_ACHIEVEMENT_ID_LEVEL_1";
		case 1:
			return "YOUR_ACHIEVEMENT_ID_LEVEL_2";
		case 2:
			return "YOUR_ACHIEVEMENT_ID_LEVEL_3";
		case 3:
			return "YOUR_ACHIEVEMENT_ID_LEVEL_4";
		case 4:
			return "YOUR_ACHIEVEMENT_ID_LEVEL_5";
		case 5:
			return "YOUR_ACHIEVEMENT_ID_LEVEL_6";
		case 6:
			return "YOUR_ACHIEVEMENT_ID_LEVEL_7";
		case 7:
			return "YOUR_ACHIEVEMENT_ID_LEVEL_8";
		case 8:
			return "YOUR_ACHIEVEMENT_ID_LEVEL_9";	
		case 9:
			return "YOUR_ACHIEVEMENT_ID_LEVEL_10";	
		}

		return string.Empty;

	}
}
