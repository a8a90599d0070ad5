// Stand-in for the Android plug-in's Google Play games manager: achievements and scores kept by id and printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayManager : SA_Singleton<GooglePlayManager> {
	public static event Action<GP_LeaderboardResult> ActionScoreSubmited = delegate { };

	private List<string> unlocked = new List<string>();
	private Dictionary<string, int> steps = new Dictionary<string, int>();
	// The best score submitted to each leaderboard.
	private Dictionary<string, long> scores = new Dictionary<string, long>();

	public void UnlockAchievement(string achievementId) {
		if (!unlocked.Contains(achievementId)) {
			unlocked.Add(achievementId);
		}
		Debug.Log("[Google Play] achievement unlocked: " + achievementId);
	}

	public void IncrementAchievement(string achievementId, int numsteps) {
		int current;
		steps.TryGetValue(achievementId, out current);
		steps[achievementId] = current + numsteps;
		Debug.Log("[Google Play] achievement " + achievementId + " incremented by " + numsteps + ": " + steps[achievementId] + " steps");
	}

	public void ResetAllAchievements() {
		unlocked.Clear();
		steps.Clear();
		Debug.Log("[Google Play] all achievements reset");
	}

	/// <summary>
	/// Scores and achievements are kept only in this object's memory and are lost when a new run
	/// starts, unlike Google Play, which keeps them on its servers. The result always reports
	/// success.
	/// </summary>
	public void SubmitScore(string leaderboardId, long score) {
		long best;
		if (!scores.TryGetValue(leaderboardId, out best) || score > best) {
			scores[leaderboardId] = score;
		}
		Debug.Log("[Google Play] score " + score + " submitted to " + leaderboardId);
		string message = "Score " + score + " submitted, best " + scores[leaderboardId];
		RaiseLater(() => ActionScoreSubmited(new GP_LeaderboardResult(new GP_Leaderboard(leaderboardId), message)));
	}

	public void ShowAchievementsUI() {
		Debug.Log("[Google Play] achievements (" + (unlocked.Count + steps.Count) + "):");
		foreach (string id in unlocked) {
			Debug.Log("  " + id + ": unlocked");
		}
		foreach (KeyValuePair<string, int> entry in steps) {
			Debug.Log("  " + entry.Key + ": " + entry.Value + " steps");
		}
	}

	public void ShowLeaderBoardsUI() {
		Debug.Log("[Google Play] leaderboards (" + scores.Count + "):");
		foreach (KeyValuePair<string, long> entry in scores) {
			Debug.Log("  " + entry.Key + ": " + entry.Value);
		}
	}
}

public class GooglePlayResult {
	public GooglePlayResult(bool isSucceeded, string message) {
		IsSucceeded = isSucceeded;
		Message = message;
	}

	public bool IsSucceeded { get; private set; }
	public string Message { get; private set; }
}

public class GP_LeaderboardResult : GooglePlayResult {
	public GP_LeaderboardResult(GP_Leaderboard leaderboard, string message) : base(true, message) {
		Leaderboard = leaderboard;
	}

	public GP_Leaderboard Leaderboard { get; private set; }
}

public class GP_Leaderboard {
	public GP_Leaderboard(string id) {
		Id = id;
	}

	public string Id { get; private set; }
}
