/*
 * Runs one level. It creates and registers the Updater and sharing service, keeps the game paused
 * until LaunchGame, and reacts to death, win, stomp and water-drop messages. On death or win it
 * pauses time, computes progress, saves scores and record position, reports analytics and shows
 * the matching end screen. Per-level stats live in a static array, so they persist across scene
 * reloads. OnDestroy unsubscribes the handlers and clears the registered services.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using elvin.characters.elvin;
using elvin.game;
using Cyvizo.Util.Messagin;
using Cyvizo.Util.Services;
using Scripts.Social;
using Scripts.Game;

public class GameManager : MonoBehaviour {
	public Transform recordMark;
	public WorldIndex worldIndex = WorldIndex.Goomswood;
	public GameObject tutorial;
	public Button okButton;

	/// <summary>
	/// Turns the enum into a 0-based index, so an enum value of 1 gives 0.
	/// </summary>
	public int CurrentWorldIndex{ get { return (int)worldIndex - 1; }}

	
	/// <summary>
	/// Ten entries, indexed by CurrentWorldIndex and created once per run.
	/// </summary>
	private static GameStats[] stats;

	private Elvin elvin;
	private GameUI gameUI;

	private DateTime initTime;

	private IScoreManager scoreManager;
	private int currentEnemiesStepped = 0;
	private int oldMainScore;

	private Updater updater;

	private TouchControl control;

	private bool newBest = false;
	
	private void Awake () {
		control = GameObject.Find("TouchControl").GetComponent<TouchControl>();

		control.gameObject.SetActive(false);


		// Registered in Awake so that other components can fetch the Updater from their Start
		// methods.
		updater = new Updater();
		SingletonServices.instance.Set(updater);
		SingletonServices.instance.Set(new SharingService(this));


		if(stats == null){
			stats = new GameStats[10];
			for(int i = 0; i < stats.Length; i++){
				stats[i] = new GameStats();
				stats[i].levelIndex = i;
			}
		}

		// With no OK button the game starts at once; otherwise it waits for a click on the
		// tutorial screen.
		if(okButton == null){
			LaunchGame();
		} else {
			okButton.onClick.AddListener(LaunchGame);
		}
	}

	private void LaunchGame () {
		control.gameObject.SetActive(true);

		Destroy(tutorial);
		Time.timeScale = 1;
		GameMusic.instance.PlayMusic(CurrentWorldIndex);

		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "Level" + CurrentWorldIndex);
	}
	
	private void Start () {
		// Controls stay off until LaunchGame turns them on.
		control.gameObject.SetActive(false);

		// The score manager takes the 1-based level number.
		scoreManager = new SoomlaScoreManager(CurrentWorldIndex + 1);
		oldMainScore = scoreManager.GetMainScore();
		initTime = DateTime.Now;

		// Paused until LaunchGame sets the time scale back to 1.
		Time.timeScale = 0;
		
		
		gameUI = GameObject.Find("GameUI").GetComponent<GameUI>();
		elvin = GameObject.Find("Elvin").GetComponent<Elvin>();
		
		gameUI.gameObject.SetActive(false);
		
		SubscribeToEvents();
		

		string recordLevelId = GetCurrentRecordLevelId();

		// The best-x marker appears only when a record exists and the world isn't completed yet.
		// It uses the camera's y and z -1.
		if(PlayerPrefs.HasKey(recordLevelId)){
			float bestPosition = PlayerPrefs.GetFloat(recordLevelId);
			if(!scoreManager.IsWorldCompleted()){
				float yPos = Camera.main.transform.position.y;
				Instantiate(recordMark, new Vector3(bestPosition, yPos, -1), Quaternion.identity);
			}

		}

		// Any earlier attempt skips the tutorial wait.
		if(scoreManager.GetAttempts() > 0 || okButton == null){
			LaunchGame();
		}
	}
	
	private void Update(){
		updater.Update();
	}

	private String GetCurrentRecordLevelId(){
		return IdBuilder.Build("RecordLevel" + CurrentWorldIndex);
	}
	
	private void SubscribeToEvents () {
		MessageBus.Instance.Subscribe<PlayerDead>(OnPlayerDead);
		MessageBus.Instance.Subscribe<PlayerWinLevel>(OnPlayerWin);
		MessageBus.Instance.Subscribe<EnemyStepped>(OnEnemyStepped);
		MessageBus.Instance.Subscribe<WaterDropAchieved>(OnWaterDropAchieved);
	}

	private void OnEnemyStepped (object data) {
		stats[CurrentWorldIndex].steppedEnemies++;
		currentEnemiesStepped++;
	}
	
	private void OnPlayerWin (object data) {
		control.gameObject.SetActive(false);

		stats[CurrentWorldIndex].percentage = 100;
		
		// The win bonus and completion are granted only on the first win of the world.
		if(!scoreManager.IsWorldCompleted()){
			scoreManager.IncMainScore(PointsConstants.PointsPerWinLevel);
			scoreManager.CompleteWorld();
		}
		
		if(stats[CurrentWorldIndex].waterDropAchieved){
			scoreManager.SetWaterDropAchieved();
		}
		
		PerformEndGameActions();
		gameUI.ShowWinEndGame(stats[CurrentWorldIndex]);
		
		Time.timeScale = 0;

		
		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "Level" + CurrentWorldIndex);
	}
	
	private void OnPlayerDead (object data) {
		control.gameObject.SetActive(false);

		
		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "Level" + CurrentWorldIndex);
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Level" + CurrentWorldIndex + ":DeadPosition", elvin.transform.position.x);
		
		Time.timeScale = 0;

		// Order matters: CalculatePercentage sets newBest, PerformEndGameActions then saves
		// scores, and only after that is the water drop reset, so a death forfeits it.
		stats[CurrentWorldIndex].attempts++;
		CalculatePercentage();
		PerformEndGameActions();
		
		stats[CurrentWorldIndex].waterDropAchieved = false;

		if(newBest){
			// Reset after reading, so each death starts with newBest false.
			newBest = false;
			gameUI.ShowNewBestEndGame(stats[CurrentWorldIndex]);
		} else {
			gameUI.ShowLooseEndGame(stats[CurrentWorldIndex]);
		}
	}
	
	private void PerformEndGameActions () {
		GameMusic.instance.StopMusic();
		gameUI.gameObject.SetActive(true);
		SaveScores();
	}
	
	private void CalculatePercentage () {
		// From start 0 to end 200, x 50 gives 25. Only values over 100 are clamped.
		int percentage = (int)((elvin.transform.position.x - elvin.startLevelPosition) / (elvin.endLevelPosition - elvin.startLevelPosition) * 100);
		
		stats[CurrentWorldIndex].percentage = percentage > 100 ? 100 : percentage;

		SaveRecordMarkPosition();
	}
	
	private void SaveRecordMarkPosition () {
		string recordLevelId = GetCurrentRecordLevelId();

		
		// The first death always stores the position without flagging a new best. Later deaths
		// update it only before completion and only if Elvin got further right.
		if(PlayerPrefs.HasKey(recordLevelId)){

			float bestPosition = PlayerPrefs.GetFloat(recordLevelId);

			if(!scoreManager.IsWorldCompleted()){
				if(elvin.transform.position.x > bestPosition){
					newBest = true;

					PlayerPrefs.SetFloat(recordLevelId, elvin.transform.position.x);
				}
			}

		} else {
			PlayerPrefs.SetFloat(recordLevelId, elvin.transform.position.x);
		}
	}
	
	private void SaveScores () {
		
		scoreManager.IncAndSaveAttempts();
		scoreManager.IncMainScore(currentEnemiesStepped * PointsConstants.PointsPerEnemy);
		scoreManager.SavePercentage(stats[CurrentWorldIndex].percentage);
		scoreManager.SaveTimePlayed(initTime.Ticks);
		scoreManager.IncEnemiesStepped(currentEnemiesStepped);

		// The leaderboard and badge update only when the main score rose since Start. The badge
		// also needs 100 percent.
		int newMainScore = scoreManager.GetMainScore();

		if(newMainScore > oldMainScore){
			SocialCenter center = GameObject.Find("SocialCenter").GetComponent<SocialCenter>();
			center.AddScoreToLeaderBorad(scoreManager.GetMainScore());
			
			if(stats[CurrentWorldIndex].percentage == 100){
				center.BadgeAchieved(CurrentWorldIndex);
			}
		}
	}
	
	private void OnWaterDropAchieved(object data){
		elvin.anim.SetBool("DropAchieved", true);
		stats[CurrentWorldIndex].waterDropAchieved = true;
	}
	
	private void OnDestroy () {
		MessageBus.Instance.UnSubscribe<PlayerDead>(OnPlayerDead);
		MessageBus.Instance.UnSubscribe<PlayerWinLevel>(OnPlayerWin);
		MessageBus.Instance.UnSubscribe<EnemyStepped>(OnEnemyStepped);
		MessageBus.Instance.UnSubscribe<WaterDropAchieved>(OnWaterDropAchieved);
		
		// Clears the registered Updater and sharing service. Components that look them up after
		// this must handle their absence.
		SingletonServices.instance.Clear();
	}
}
