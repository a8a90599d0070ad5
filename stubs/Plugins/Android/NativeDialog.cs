// Stand-in for the device's native dialogs: printed, and answered by the player through the host.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class NativeDialog {
	// Open dialogs, the newest last: it is the one on top, which an answer goes to.
	private static List<Action<string>> open = new List<Action<string>>();

	public static void Open(string text, Action<string> onAnswer) {
		Debug.Log("[dialog] " + text);
		open.Add(onAnswer);
	}

	// The host's "dialog ANSWER": closes the dialog on top and hands it the answer.
	// False when no dialog is open.
	public static bool Answer(string answer) {
		if (open.Count == 0) {
			return false;
		}
		Action<string> onAnswer = open[open.Count - 1];
		open.RemoveAt(open.Count - 1);
		onAnswer(answer == null ? "" : answer.Trim());
		return true;
	}
}
