/*
 * Hooks this object's Button so each click records a GameAnalytics design event, then asks the
 * scene's SocialCenter to show the leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class ShowLeaderBoardButton : MonoBehaviour {

	private Button showLeaderBoard;

	// Use this for initialization
	void Start () {
		showLeaderBoard = GetComponent<Button>();
		showLeaderBoard.onClick.AddListener(ShowLeaderBoard);
	}
	
	public void ShowLeaderBoard()
	{
		GameAnalytics.NewDesignEvent("ShowLeaderBoardEvent");
		// The SocialCenter is looked up by name on every click rather than cached.
		SocialCenter sc = GameObject.Find("SocialCenter").GetComponent<SocialCenter>();
		sc.OnShowLeaderBoard();
	}
}
