/*
 * Implements the same IScoreManager contract on PlayerPrefs. Every key is the level prefix "World"
 * plus the index plus a suffix, passed through IdBuilder.Build; the main score uses a key with no
 * level prefix. Reads fall back to 0 or false when a key is missing. Each write is a
 * read-modify-write of a single key, so the value persists for the next session.
 */
using UnityEngine;
using System;

namespace Scripts.Game
{
	public class WebScoreManager : IScoreManager
	{
		private string levelId;

		public WebScoreManager (int levelIndex)
		{
			// This prefix belongs only to this PlayerPrefs store; it is separate from the "Level"
			// world names used by SoomlaScoreManager.
			levelId = "World" + levelIndex;
		}

		public void IncAndSaveAttempts ()
		{
			string attemptsId = IdBuilder.Build (levelId + "Attempts");
			int attempts = 0;
			if (PlayerPrefs.HasKey (attemptsId)) {
				attempts = PlayerPrefs.GetInt (attemptsId);
			}
			PlayerPrefs.SetInt (attemptsId, attempts + 1);
		}

		public int GetAttempts ()
		{
			string attemptsId = IdBuilder.Build (levelId + "Attempts");
			int attempts = 0;
			if (PlayerPrefs.HasKey (attemptsId)) {
				attempts = PlayerPrefs.GetInt (attemptsId);
			}
			return attempts;
		}

		/// <summary>
		/// PlayerPrefs has no long setter, so the total is stored as a decimal string and parsed
		/// back with Convert.ToInt64. The new total is the stored ticks plus (now minus the start
		/// ticks).
		/// </summary>
		public void SaveTimePlayed (long ticks)
		{
			string worldTimeId = IdBuilder.Build (levelId + "TimePlayed");

			long timePlayed = 0;
			if (PlayerPrefs.HasKey (worldTimeId)) {
				timePlayed = Convert.ToInt64 (PlayerPrefs.GetString (worldTimeId));
			}
			PlayerPrefs.SetString (worldTimeId, (timePlayed + DateTime.Now.Ticks - ticks).ToString ());
		}

		public long GetTimePlayed ()
		{
			string worldTimeId = IdBuilder.Build (levelId + "TimePlayed");
			long timePlayed = 0;
			if (PlayerPrefs.HasKey (worldTimeId)) {
				timePlayed = Convert.ToInt64 (PlayerPrefs.GetString (worldTimeId));
			}
			return timePlayed;
		}

		/// <summary>
		/// Keeps only the best result. With a stored 40, a call with 30 leaves 40 and a call with
		/// 55 stores 55. If no key exists, any percentage above 0 is written.
		/// </summary>
		public void SavePercentage (int percentage){
			string worldPercentageId = IdBuilder.Build (levelId + "Percentage");

			int oldPercentage = 0;
			if (PlayerPrefs.HasKey (worldPercentageId)) {
				oldPercentage = PlayerPrefs.GetInt (worldPercentageId);
			}

			if (percentage > oldPercentage) {
				PlayerPrefs.SetInt (worldPercentageId, percentage);
			}
		}

		public int GetPercentage(){			
			string worldPercentageId = IdBuilder.Build (levelId + "Percentage");
			if (PlayerPrefs.HasKey (worldPercentageId)) {
				return PlayerPrefs.GetInt (worldPercentageId);
			}
			return 0;
		}

		public void IncEnemiesStepped (int enemies){
			string worldEnemiesSteppedId = IdBuilder.Build (levelId + "EnemiesStepped");
			int oldEnemies = 0;
			if (PlayerPrefs.HasKey (worldEnemiesSteppedId)) {
				oldEnemies = PlayerPrefs.GetInt (worldEnemiesSteppedId);
			}

			PlayerPrefs.SetInt (worldEnemiesSteppedId, oldEnemies + enemies);
		}

		public int GetEnemiesStepped ()
		{
			string worldEnemiesSteppedId = IdBuilder.Build (levelId + "EnemiesStepped");
			int enemies = 0;
			if (PlayerPrefs.HasKey (worldEnemiesSteppedId)) {
				enemies = PlayerPrefs.GetInt (worldEnemiesSteppedId);
			}
			return enemies;
		}

		/// <summary>
		/// Completion requires the stored int to be exactly 1, which is what CompleteWorld writes.
		/// </summary>
		public bool IsWorldCompleted ()
		{
			string worldCompleted = IdBuilder.Build (levelId + "Completed");
			if (PlayerPrefs.HasKey (worldCompleted)) {
				return PlayerPrefs.GetInt (worldCompleted) == 1;
			}
			return false;
		}

		public void CompleteWorld ()
		{
			string worldCompleted = IdBuilder.Build (levelId + "Completed");
			PlayerPrefs.SetInt (worldCompleted, 1);
		}

		/// <summary>
		/// This key has no level prefix, so all levels add to one running total.
		/// </summary>
		public void IncMainScore (int points)
		{
			string mainScoreId = IdBuilder.Build ("MainScore");
			int mainScore = 0;
			if (PlayerPrefs.HasKey (mainScoreId)) {
				mainScore = PlayerPrefs.GetInt (mainScoreId);
			}

			PlayerPrefs.SetInt (mainScoreId, mainScore + points);
		}

		public int GetMainScore ()
		{
			string mainScoreId = IdBuilder.Build ("MainScore");
			int mainScore = 0;
			if (PlayerPrefs.HasKey (mainScoreId)) {
				mainScore = PlayerPrefs.GetInt (mainScoreId);
			}
			return mainScore;
		}

		/// <summary>
		/// This only sets the flag; no points are added to the main score here.
		/// </summary>
		public void SetWaterDropAchieved ()
		{
			string worldWaterDropId = IdBuilder.Build (levelId + "WaterDrop");
			PlayerPrefs.SetInt (worldWaterDropId, 1);
		}

		/// <summary>
		/// Only the key's presence is checked, so any stored value counts as collected.
		/// </summary>
		public bool IsWaterDropAchieved ()
		{
			string worldWaterDropId = IdBuilder.Build (levelId + "WaterDrop");
			return PlayerPrefs.HasKey (worldWaterDropId);
		}
	}
}
