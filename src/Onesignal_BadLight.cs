using System.Collections.Generic;
using UnityEngine;

public class Onesignal_BadLight : MonoBehaviour
{
    /// <summary>
    /// Holds only the most recent notification's text, and Start clears it.
    /// </summary>
    private static string extraMessage;

    private void Start()
    {
        extraMessage = null;

        OneSignal.Init("YOUR_ONESIGNAL_APP_ID",
                       // replace with your GCM sender id (project number), if you need Android push notifications
                       "YOUR_GCM_SENDER_ID",
                       new OneSignal.NotificationReceived(HandleNotification));
        OneSignal.EnableInAppAlertNotification(true);
    }

    private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
    {
        print("GameControllerExample:HandleNotification:message" + message);
        
        extraMessage = "Notification opened with text: " + message;
        if (additionalData != null)
        {
            // A "discount" value takes precedence over "actionSelected"; a number is taken as its text.
            if (additionalData.ContainsKey("discount"))
                extraMessage = additionalData["discount"].ToString();
            else if (additionalData.ContainsKey("actionSelected"))
                extraMessage = "Pressed ButtonId: " + additionalData["actionSelected"];
        }
    }
}
