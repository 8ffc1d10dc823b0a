// Stand-ins for the outside services the game reaches: OneSignal (push server), GameAnalytics, Vungle (ads)
// and NativeShare (the device's share sheet). None is rebuilt; each keeps what it was asked.
using System.Collections.Generic;

namespace OneSignalPush {
	public static class OneSignal {
		public delegate void NotificationReceived (string message, Dictionary<string, object> additionalData, bool isActive);

		static NotificationReceived received;

		public static void Init (string appId, string googleProjectNumber, NotificationReceived handler) { received = handler; }

		// What the push server does: delivers a notification to the handler given at Init.
		public static void Deliver (string message) { received(message, new Dictionary<string, object>(), true); }
	}
}

namespace OneSignalPush.MiniJSON {
	// The JSON helper is not used by the game; the namespace is imported.
	public static class Json {}
}

namespace GameAnalyticsSDK {
	public enum GAProgressionStatus { Start, Complete, Fail }

	public static class GameAnalytics {
		// Every event sent, as "name" or "name:value" or "Status:progression".
		public static List<string> events = new List<string>();

		public static void NewDesignEvent (string eventName) { events.Add(eventName); }
		public static void NewDesignEvent (string eventName, float eventValue) { events.Add(eventName + ":" + eventValue); }
		public static void NewProgressionEvent (GAProgressionStatus status, string progression) { events.Add(status + ":" + progression); }
	}
}

public static class Vungle {
	public static bool initialized;
	public static int adsPlayed;

	public static void init (string appId, string placementId, string incentivizedPlacementId) { initialized = true; }

	public static void playAd () { adsPlayed++; }
}

public static class NativeShare {
	// What was handed to the share sheet: message and file.
	public static List<string> shared = new List<string>();

	public static void Share (string body, string filePath, string url, string subject) {
		shared.Add(body);
		shared.Add(filePath);
	}
}
