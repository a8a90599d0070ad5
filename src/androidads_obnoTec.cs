/*
 * Shows Heyzap interstitial and rewarded video ads. Start initializes the SDK, fetches a rewarded
 * ad and installs two listeners. A shown interstitial blocks further interstitials for 120 seconds
 * through displayAds and ResetAdTimer. A completed rewarded video adds a hint and re-enables the
 * player's CircleController.
 */
using UnityEngine;
using Heyzap;
using UnionAssets.FLE;

public class androidads_obnoTec : MonoBehaviour {
	public static androidads_obnoTec instance;
	bool displayAds;
	public static bool IsWatchedVideo;
	void Start () {
		instance = this;
		displayAds = true;
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZIncentivizedAd.Fetch();

		HZInterstitialAd.AdDisplayListener displayListener = delegate(string adState, string adTag) {
			if (adState.Equals("show"))
			{
				displayAds = false;
				Invoke("ResetAdTimer",120f);
			}
		};
		HZInterstitialAd.SetDisplayListener(displayListener);

		HZIncentivizedAd.AdDisplayListener Listener = delegate(string adState, string adTag) {
			if(adState.Equals("incentivized_result_complete")) {
				// The reward applies only when the stored count is exactly 1, and the HUD then
				// shows the new value minus one: 1 becomes 2 and the HUD displays 1.
				if (PlayerPrefs.GetInt("HintNumber") == 1) {
					PlayerPrefs.SetInt("HintNumber",PlayerPrefs.GetInt("HintNumber") + 1);
					HUD.Instance.HintText.text = (PlayerPrefs.GetInt("HintNumber") - 1).ToString();
					LevelSelection.Instance.Player.GetComponent<CircleController>().enabled = true;
				}
			}
		};
		HZIncentivizedAd.SetDisplayListener(Listener);
	}
	
	void Update () {

	}

	
	public void ShowRewardedVideo() {
		if (HZIncentivizedAd.IsAvailable()) {
			HZIncentivizedAd.Show();
		} else {
			HZIncentivizedAd.Fetch();
			AndroidMessage.Create ("Video Ad", "Video Ad not ready,Please try after some time.", "OK");
		}
	}

	
	public void ShowInterstialAd() {
		if (displayAds) {
			HZInterstitialAd.Show();
		}
	}

	public void ResetAdTimer() {
		displayAds = true;
	}
}
