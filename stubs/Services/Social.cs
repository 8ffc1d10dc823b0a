// Stand-in for Unity's Social API: it goes to the active platform (Play Games once activated); before that
// no one is signed in and nothing is reported.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
		void ReportProgress (string achievementID, double progress, Action<bool> callback);
	}
}

namespace UnityEngine {
	public static class Social {
		class Nobody : ILocalUser {
			public bool authenticated { get { return false; } }
		}

		public static ISocialPlatform Active;

		public static ILocalUser localUser { get { return Active == null ? new Nobody() : Active.localUser; } }

		public static void ReportScore (long score, string board, Action<bool> callback) {
			if (Active == null) callback(false);
			else Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			if (Active == null) callback(false);
			else Active.ReportProgress(achievementID, progress, callback);
		}
	}
}
