// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not rebuilt here: it is
// ready once initialised, and a video shown plays at once to its end.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Finished, Skipped, Failed }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		static bool initialized;

		public static bool isSupported { get { return true; } }

		public static void Initialize(string gameId, bool testMode) {
			initialized = true;
		}

		public static bool IsReady() {
			return initialized;
		}

		public static void Show(string zoneId, ShowOptions options) {
			if (options.resultCallback != null) {
				options.resultCallback(ShowResult.Finished);
			}
		}
	}
}
