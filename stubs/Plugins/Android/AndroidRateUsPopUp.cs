// Stand-in for the Android plug-in's rate-us pop-up: a native dialog whose answer is raised as ActionComplete.
using System;
using UnityEngine;

public class AndroidRateUsPopUp {
	public event Action<AndroidDialogResult> ActionComplete = delegate { };

	private string url;

	// Answers: rated (opens the store page), remind, declined; anything else closes it (CLOSED).
	public static AndroidRateUsPopUp Create(string title, string message, string url) {
		AndroidRateUsPopUp popUp = new AndroidRateUsPopUp();
		popUp.url = url;
		NativeDialog.Open(title + ": " + message + "  [rated] [remind] [declined]", popUp.OnAnswer);
		return popUp;
	}

	private void OnAnswer(string answer) {
		AndroidDialogResult result = AndroidDialogResult.CLOSED;
		switch (answer.ToLowerInvariant()) {
		case "rated":
			result = AndroidDialogResult.RATED;
			Application.OpenURL(url);
			break;
		case "remind":
			result = AndroidDialogResult.REMIND;
			break;
		case "declined":
			result = AndroidDialogResult.DECLINED;
			break;
		}
		ActionComplete(result);
	}
}
