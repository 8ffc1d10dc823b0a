// Stand-in for Google Play Games (sign-in and leaderboards), which can't be had here: the sign-in signs the
// local user in, and the scores, achievements and leaderboards shown are kept by id.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi {
	public class PlayGamesClientConfiguration {
		public class Builder {
			public PlayGamesClientConfiguration Build () { return new PlayGamesClientConfiguration(); }
		}
	}
}

namespace GooglePlayGames.BasicApi.SavedGame {
	// Saved games are not used by the game; the namespace is imported.
	public interface ISavedGameClient {}
}

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public static PlayGamesPlatform Instance;

		bool signedIn;
		public Dictionary<string, long> scores = new Dictionary<string, long>();
		public Dictionary<string, double> progress = new Dictionary<string, double>();
		public List<string> leaderboardsShown = new List<string>();

		public static void InitializeInstance (PlayGamesClientConfiguration configuration) { Instance = new PlayGamesPlatform(); }

		public static PlayGamesPlatform Activate () {
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate (Action<bool> callback) {
			signedIn = true;
			callback(true);
		}

		public void ShowLeaderboardUI (string leaderboardId) { leaderboardsShown.Add(leaderboardId); }

		public void ReportScore (long score, string board, Action<bool> callback) {
			scores[board] = score;
			callback(true);
		}

		public void ReportProgress (string achievementID, double percent, Action<bool> callback) {
			progress[achievementID] = percent;
			callback(true);
		}
	}
}
