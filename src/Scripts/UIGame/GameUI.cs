/*
 * Forwards end-of-game results to the EndGamePanel, activating its object before each Show call.
 */
using UnityEngine;

public class GameUI : MonoBehaviour {
	private EndGamePanel endGamePanel;

    public GameUI()
    {
    }

    void Awake(){
		// GameObject.Find returns only active objects, so the panel named EndGamePanel must be
		// active when this Awake runs.
		endGamePanel = GameObject.Find("EndGamePanel").GetComponent<EndGamePanel>();
	}
		
	public void ShowWinEndGame(GameStats stats){
		endGamePanel.gameObject.SetActive (true);
		endGamePanel.ShowWinEndGame(stats);
	}

	public void ShowNewBestEndGame(GameStats stats){
		endGamePanel.gameObject.SetActive (true);
		endGamePanel.ShowNewBestEndGame(stats);
	}

	public void ShowLooseEndGame(GameStats stats){
		endGamePanel.gameObject.SetActive (true);
		endGamePanel.ShowLooseEndGame(stats);
	}
}
