// Stand-in for the Chartboost ads SDK: logs what it is sent.
using UnityEngine;

namespace ChartboostSDK {
	public static class Chartboost {
		/// <summary>
		/// Only logs; Chartboost's SDK requests an ad and caches it.
		/// </summary>
		public static void cacheInterstitial(CBLocation location) {
			Debug.Log("[Chartboost] cache interstitial at " + location);
		}

		public static void cacheRewardedVideo(CBLocation location) {
			Debug.Log("[Chartboost] cache rewarded video at " + location);
		}
	}

	public class CBLocation {
		private string name;

		private CBLocation(string name) {
			this.name = name;
		}

		public static CBLocation Default {
			get { return new CBLocation("Default"); }
		}

		public override string ToString() {
			return name;
		}
	}
}
