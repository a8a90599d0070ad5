// Stand-in for the Heyzap ads SDK: an ad fetched is available, and shown at once to its display listener.
using UnityEngine;

namespace Heyzap {
	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int options) {
			Debug.Log("[Heyzap] started, publisher " + publisherId);
		}
	}

	public static class HZIncentivizedAd {
		public delegate void AdDisplayListener(string adState, string adTag);

		private static bool available = false;
		private static AdDisplayListener listener = null;

		public static void SetDisplayListener(AdDisplayListener displayListener) {
			listener = displayListener;
		}

		public static void Fetch() {
			available = true;
		}

		public static bool IsAvailable() {
			return available;
		}

		// Plays the fetched ad through to the end; it must be fetched again for the next one.
		public static void Show() {
			if (!available) {
				Debug.Log("[Heyzap] no incentivized ad fetched");
				return;
			}
			available = false;
			Debug.Log("[Heyzap] incentivized ad played");
			if (listener != null) {
				listener("show", "default");
				listener("incentivized_result_complete", "default");
			}
		}
	}

	public static class HZInterstitialAd {
		public delegate void AdDisplayListener(string adState, string adTag);

		private static AdDisplayListener listener = null;

		public static void SetDisplayListener(AdDisplayListener displayListener) {
			listener = displayListener;
		}

		public static void Show() {
			Debug.Log("[Heyzap] interstitial ad shown");
			if (listener != null) {
				listener("show", "default");
			}
		}
	}
}
