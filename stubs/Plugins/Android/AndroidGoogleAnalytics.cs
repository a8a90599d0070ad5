// Stand-in for the Android plug-in's Google Analytics: logs what it is sent.
using UnityEngine;

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics> {
	public void StartTracking() {
		Debug.Log("[Analytics] tracking started");
	}

	public void SendEvent(string category, string action, string label) {
		Debug.Log("[Analytics] event: " + category + " / " + action + " / " + label);
	}
}
