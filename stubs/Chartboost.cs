// Stand-in for Chartboost (ChartboostSDK), an ad network that is not rebuilt here. The network's
// part, a rewarded video played to its end, is showRewardedVideo: the example host calls it when
// the user types `chartboost`.
using System;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");

		readonly string name;

		CBLocation(string name) {
			this.name = name;
		}

		public override string ToString() {
			return name;
		}
	}

	public static class Chartboost {
		public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static void cacheRewardedVideo(CBLocation location) {
		}

		/// <summary>
		/// Asks shouldDisplayRewardedVideo, where anyone answers, and plays the video to its end unless
		/// it refuses. The reward is the one set with the network, none here.
		/// </summary>
		public static void showRewardedVideo(CBLocation location) {
			bool display = shouldDisplayRewardedVideo == null || shouldDisplayRewardedVideo(location);
			if (display && didCompleteRewardedVideo != null) {
				didCompleteRewardedVideo(location, 0);
			}
		}
	}
}
