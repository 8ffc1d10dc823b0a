/*
 * Runs two score managers through one shared sequence, then reads the results back from fresh
 * instances and PlayerPrefs to check that they persist. A second test checks that owning the
 * no_ads item stops further ads after the first one.
 */
using System;
using Scripts.Game;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class ScoreTests : Host {
	[Fact]
	public void J19_ScoreKeeping () {
		Boot();
		foreach (IScoreManager score in new IScoreManager[] { new SoomlaScoreManager(2), new WebScoreManager(2) }) {
			score.IncAndSaveAttempts();
			score.IncAndSaveAttempts();
			score.SaveTimePlayed(DateTime.Now.Ticks - 5000);
			score.SaveTimePlayed(DateTime.Now.Ticks);
			// Saving 40 and then 30 is expected to leave 40, so the lower value must not overwrite
			// the higher one.
			score.SavePercentage(40);
			score.SavePercentage(30);
			score.IncMainScore(5);
			score.IncMainScore(5);
			// Enemy counts add up: 2 + 3 gives the 5 asserted below.
			score.IncEnemiesStepped(2);
			score.IncEnemiesStepped(3);
			Assert.False(score.IsWaterDropAchieved() || score.IsWorldCompleted());
			score.SetWaterDropAchieved();
			score.CompleteWorld();
			Assert.Equal(2, score.GetAttempts());
			Assert.True(score.GetTimePlayed() >= 2);
			Assert.Equal(40, score.GetPercentage());
			Assert.Equal(5, score.GetEnemiesStepped());
			Assert.True(score.IsWaterDropAchieved() && score.IsWorldCompleted());
		}
		Assert.Equal(3010, new SoomlaScoreManager(1).GetMainScore());
		Assert.Equal(10, new WebScoreManager(2).GetMainScore());
		Assert.Equal(10, new WebScoreManager(3).GetMainScore());
		Assert.True(new WebScoreManager(2).GetTimePlayed() >= 5000);
		Assert.Equal(2, PlayerPrefs.GetInt(IdBuilder.Build("World2Attempts")));
		Assert.Equal(0, new WebScoreManager(3).GetAttempts());
	}

	[Fact]
	public void J20_Ads () {
		Kill(Play());
		Assert.Equal(1, Vungle.adsPlayed);
		// Granting this item makes the next LaunchShowAds call leave the ad count at 1.
		StoreInventory.GiveItem("no_ads", 1);
		Get<EndGamePanel>("EndGamePanel").LaunchShowAds();
		Assert.Equal(1, Vungle.adsPlayed);
	}
}
