/*
 * Implements IScoreManager on Soomla LevelUp worlds. Per-level stats live in the world named
 * "Level" plus the index, with each score keyed by that world's ID plus a suffix. The shared main
 * score lives in "MainWorld". Each counter update calls Inc with the full new total (the stored
 * record plus the delta) and then Reset(true) to save it. For example, a record of 3 attempts
 * leads to Inc(4) before the save.
 */
using Soomla.Levelup;
using System;
using elvin.game;

namespace Scripts.Game
{
	public class SoomlaScoreManager : IScoreManager
	{
		private World currentWorld;

		/// <summary>
		/// The index is used as given. WaterDrop passes its zero-based world index plus one, so
		/// world 0 reads "Level1".
		/// </summary>
		public SoomlaScoreManager (int levelIndex)
		{
			currentWorld = SoomlaLevelUp.GetWorld ("Level" + levelIndex);
		}

		public void IncAndSaveAttempts(){
			//Attempts
			Score attempts = currentWorld.Scores[currentWorld.ID + "attempts"];
			attempts.Inc (attempts.Record+1);
			attempts.Reset (true);
		}

		public int GetAttempts(){
			Score attempts = currentWorld.Scores [currentWorld.ID + "attempts"];
			return (int)attempts.Record;
		}

		/// <summary>
		/// ticks is a DateTime.Now.Ticks value taken when play began, so the difference is elapsed
		/// time in 100-nanosecond units. For example, 10 seconds is 100,000,000 ticks.
		/// </summary>
		public void SaveTimePlayed(long ticks){
			long timePlayed = (DateTime.Now.Ticks - ticks);
			Score levelTimePlayed = currentWorld.Scores[currentWorld.ID + "timePlayed"];
			levelTimePlayed.Inc (levelTimePlayed.Record + timePlayed);
			levelTimePlayed.Reset (true);
		}

		public long GetTimePlayed(){
			Score levelTimePlayed = currentWorld.Scores[currentWorld.ID + "timePlayed"];
			return (long)levelTimePlayed.Record;
		}

		/// <summary>
		/// Unlike the counters, this passes the raw percentage to Inc rather than the record plus
		/// it.
		/// </summary>
		public void SavePercentage(int percentage){
			Score score = currentWorld.Scores[currentWorld.ID + "percentage"];
			score.Inc (percentage);
			score.Reset (true);
		}

		public void IncMainScore(int points){
			Score score = SoomlaLevelUp.GetWorld ("MainWorld").Scores ["MainScore"];
			score.Inc (score.Record + points);
			score.Reset (true);
		}

		public int GetMainScore(){
			Score score = SoomlaLevelUp.GetWorld ("MainWorld").Scores ["MainScore"];
			return (int)score.Record;
		}

		public int GetPercentage(){
			Score score = currentWorld.Scores [currentWorld.ID + "percentage"];
			return (int)score.Record;
		}

		/// <summary>
		/// Any record above zero counts as collected. SetWaterDropAchieved records 1.
		/// </summary>
		public bool IsWaterDropAchieved(){
			Score score = currentWorld.Scores [currentWorld.ID + "waterDrop"];
			return score.Record > 0;
		}

		/// <summary>
		/// Besides flagging the level, this also adds PointsPerWaterDrop to the shared main score.
		/// </summary>
		public void SetWaterDropAchieved(){
			Score score = currentWorld.Scores [currentWorld.ID + "waterDrop"];
			score.Inc (1);
			score.Reset (true);
			IncMainScore (PointsConstants.PointsPerWaterDrop);
		}

		public void IncEnemiesStepped(int enemies){
			Score score = currentWorld.Scores [currentWorld.ID + "enemiesStepped"];
			score.Inc (score.Record + enemies);
			score.Reset (true);
		}

		public int GetEnemiesStepped(){
			Score score = currentWorld.Scores [currentWorld.ID + "enemiesStepped"];
			return (int)score.Record;
		}

		public bool IsWorldCompleted(){
			return currentWorld.IsCompleted ();
		}

		public void CompleteWorld(){
			currentWorld.SetCompleted (true);
		}
	}
}
