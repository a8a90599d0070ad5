// Stand-in for the OneSignal push notification SDK: keeps the handler, to which the host delivers notifications.
using System.Collections.Generic;
using UnityEngine;

public static class OneSignal {
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	private static NotificationReceived handler = null;
	private static bool inAppAlerts = false;

	public static void Init(string appId, string googleProjectNumber, NotificationReceived notificationDelegate) {
		handler = notificationDelegate;
		Debug.Log("[OneSignal] init, app " + appId);
	}

	public static void EnableInAppAlertNotification(bool enable) {
		inAppAlerts = enable;
	}

	// The host's "notify": hands a notification to the handler. False when none was set by Init.
	public static bool Deliver(string message, Dictionary<string, object> additionalData, bool isActive) {
		if (handler == null) {
			return false;
		}
		if (isActive && inAppAlerts) {
			Debug.Log("[OneSignal] alert: " + message);
		}
		handler(message, additionalData, isActive);
		return true;
	}
}
