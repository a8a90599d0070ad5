/*
 * Reports Google Play achievements from level events. Unlock-style achievements fire when certain
 * levels begin, and incremental ones fire when a level meets a condition. Each incremental method
 * reads the current level from LevelSelection.Instance.Lno and checks a per-level PlayerPrefs
 * flag, any stored time or star values it needs, and the Google Play connection state. It then
 * submits one increment and sets the flag, so each level counts once per device. StarCollector and
 * Chronos first call GetAchievementId to pick the tier for the level's range. Start subscribes to
 * connection results so that a successful sign-in triggers Inception, and OnDestroy removes that
 * subscription.
 */
using UnityEngine;
using UnionAssets.FLE;

public class Achievements : MonoBehaviour {
	/// <summary>
	/// Static, so once Inception submits, this stays true for the rest of the process across scene
	/// loads and new instances; nothing here resets it.
	/// </summary>
	public static bool gameStarted;
	/// <summary>
	/// Set in Start to the most recently started instance; OnDestroy does not clear it.
	/// </summary>
	public static Achievements instance;
	int levelNo;
	/// <summary>
	/// Tier-specific achievements chosen by GetAchievementId for the current level; StarCollector
	/// and Chronos read them right after that call.
	/// </summary>
	IncrAchievement incrAchievement_starCollector, incrAchievement_chronos;

	void Start() {
		instance = this;
		// Subscribing to the static event means a later successful connection still submits
		// Inception if the player was offline when this component started.
		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
	}

	void OnDestroy() {
		// Removes the handler so the static event stops calling into a destroyed component.
		GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
	}

	/// <summary>
	/// Unlocks a milestone only on levels 1, 21, 51, 81 and 111, the first level of each tier range
	/// in GetAchievementId; any other level does nothing. No flag or connection check guards these
	/// calls, so every start of those levels submits again.
	/// </summary>
	public void OnLevelBeginAchievements() {
		switch (LevelSelection.Instance.Lno) {
		case 1:
			GooglePlay.instance.SubmitAchievement (Achievement.SoItBegan); 
			break;
		case 21: 
			GooglePlay.instance.SubmitAchievement (Achievement.Apprentice); 
			break;
		case 51: 
			GooglePlay.instance.SubmitAchievement (Achievement.GodLike); 
			break;
		case 81:  
			GooglePlay.instance.SubmitAchievement (Achievement.Almighty); 
			break;
		case 111: 
			GooglePlay.instance.SubmitAchievement (Achievement.BeginningOfTheEnd); 
			break;

		default:
			break;
		}	
	}
		
	public void Inception() {
		// The static flag limits this to one increment per process run; it is set right after the
		// submit call, whatever that call's outcome.
		if(!gameStarted) {
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.Inception);
			gameStarted = true;
		}
	}

	void ActionConnectionResultReceived (GooglePlayConnectionResult result) {
		// Failed connection results are ignored; Inception runs again only on the next successful
		// result.
		if(result.IsSuccess) {
			Inception();
		}
	}

	public void Swift() {
		// All four conditions must hold: no earlier Swift submission for this level (GetInt yields
		// 0 for a missing key), a stored time of at most 20, a stored star count of exactly 1, and
		// a live connection. Example: level 12 with PlayerTime12 = 18.5 and LvlWiseStarCount12 = 1
		// submits and writes Swift_12 = 1, so replaying level 12 adds nothing.
		if (PlayerPrefs.GetInt ("Swift_" + LevelSelection.Instance.Lno) == 0
			&& PlayerPrefs.GetFloat ("PlayerTime" + LevelSelection.Instance.Lno) <= 20f
			&& PlayerPrefs.GetInt ("LvlWiseStarCount" + LevelSelection.Instance.Lno) == 1
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.Swift);
			// Written only after a connected submit, so a win while offline leaves the flag at 0
			// and the level can still count later.
			PlayerPrefs.SetInt ("Swift_" + LevelSelection.Instance.Lno, 1);
		}
	}

	/// <summary>
	/// Maps the level to one of five tiers: 1–20 is I, 21–50 is II, 51–80 is III, 81–110 is IV and
	/// 111–140 is V. Example: level 35 falls in 21–50 and picks ChronosII and StarCollectorII. A
	/// level outside 1–140 leaves both fields with whatever they held before.
	/// </summary>
	public void GetAchievementId() {
		levelNo = LevelSelection.Instance.Lno;
		if (levelNo >= 1 && levelNo <= 20) {
			incrAchievement_chronos = IncrAchievement.ChronosI;
			incrAchievement_starCollector = IncrAchievement.StarCollectorI;
		} else if (levelNo >= 21 && levelNo <= 50) {
			incrAchievement_chronos = IncrAchievement.ChronosII;
			incrAchievement_starCollector = IncrAchievement.StarCollectorII;
		} else if (levelNo >= 51 && levelNo <= 80) {
			incrAchievement_chronos = IncrAchievement.ChronosIII;
			incrAchievement_starCollector = IncrAchievement.StarCollectorIII;
		} else if (levelNo >= 81 && levelNo <= 110) {
			incrAchievement_chronos = IncrAchievement.ChronosIV;
			incrAchievement_starCollector = IncrAchievement.StarCollectorIV;
		} else if (levelNo >= 111 && levelNo <= 140) {
			incrAchievement_chronos = IncrAchievement.ChronosV;
			incrAchievement_starCollector = IncrAchievement.StarCollectorV;
		}
	}

	public void StarCollector() {
		// Must run first so the submitted tier matches the current level rather than one from an
		// earlier call.
		GetAchievementId();
		// Unlike Swift, this has no time limit; a one-star result on a level not yet counted is
		// enough.
		if (PlayerPrefs.GetInt ("StarCollector_" + LevelSelection.Instance.Lno) == 0
			&& PlayerPrefs.GetInt ("LvlWiseStarCount" + LevelSelection.Instance.Lno) == 1
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) { 
			GooglePlay.instance.SubmitIncrementAchievement (incrAchievement_starCollector);
			PlayerPrefs.SetInt ("StarCollector_" + LevelSelection.Instance.Lno, 1);
		}
	}

	public void Chronos() {
		GetAchievementId();
		// Same checks as StarCollector under a separate Chronos_ key, so the two achievements
		// count a level independently.
		if (PlayerPrefs.GetInt ("Chronos_" + LevelSelection.Instance.Lno) == 0
			&& PlayerPrefs.GetInt ("LvlWiseStarCount" + LevelSelection.Instance.Lno) == 1
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) { 
			GooglePlay.instance.SubmitIncrementAchievement (incrAchievement_chronos);
			PlayerPrefs.SetInt ("Chronos_" + LevelSelection.Instance.Lno, 1);
		}
	}

	public void Master(int spellCount) {
		// The spell count comes from the caller; only a level finished with zero spells counts,
		// and only once per level. Ace, Unreal, Bewitched and Legendary follow the same rule under
		// their own keys.
		if (PlayerPrefs.GetInt ("Master_" + LevelSelection.Instance.Lno) == 0
			&& spellCount == 0
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.Master);
			PlayerPrefs.SetInt ("Master_" + LevelSelection.Instance.Lno, 1);
		}
	}

	public void SpellBound() {
		// No level result is checked here, only the per-level flag and the connection, so the
		// caller alone decides when the condition is met; ActOfEndurance, BraveHeart, Invincible
		// and PhoenixRising work the same way.
		if (PlayerPrefs.GetInt ("SpellBound_" + LevelSelection.Instance.Lno) == 0
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) { 
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.SpellBound);
			PlayerPrefs.SetInt ("SpellBound_" + LevelSelection.Instance.Lno, 1);
		}
	}

	public void ActOfEndurance() {
		if (PlayerPrefs.GetInt ("ActOfEndurance_" + LevelSelection.Instance.Lno) == 0
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) { 
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.ActOfEndurance);
			PlayerPrefs.SetInt ("ActOfEndurance_" + LevelSelection.Instance.Lno, 1);
		}
	}

	public void PrimalInstinct() {
		// Same time and star checks as Swift, tracked under its own PrimalInstinct_ key;
		// GodOfLight, Majestic and TimeBender repeat this pattern with their own keys.
		if (PlayerPrefs.GetInt ("PrimalInstinct_" + LevelSelection.Instance.Lno) == 0
			&& PlayerPrefs.GetFloat ("PlayerTime" + LevelSelection.Instance.Lno) <= 20f
			&& PlayerPrefs.GetInt ("LvlWiseStarCount" + LevelSelection.Instance.Lno) == 1
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) { 
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.PrimalInstinct);
			PlayerPrefs.SetInt ("PrimalInstinct_" + LevelSelection.Instance.Lno, 1);
		}
	}

	public void Ace(int spellCount) {
		if (PlayerPrefs.GetInt ("Ace_" + LevelSelection.Instance.Lno) == 0
			&& spellCount == 0
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.Ace);
			PlayerPrefs.SetInt ("Ace_" + LevelSelection.Instance.Lno, 1);
		}
	}

	public void BraveHeart() {
		// The flag key is spelled BraveHeart_ while the submitted value is Braveheart; only the
		// key string decides what is stored.
		if (PlayerPrefs.GetInt ("BraveHeart_" + LevelSelection.Instance.Lno) == 0
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) { 
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.Braveheart);
			PlayerPrefs.SetInt ("BraveHeart_" + LevelSelection.Instance.Lno, 1);
		}
	}

	public void GodOfLight() {
		if (PlayerPrefs.GetInt ("GodOfLight_" + LevelSelection.Instance.Lno) == 0
			&& PlayerPrefs.GetFloat ("PlayerTime" + LevelSelection.Instance.Lno) <= 20f
			&& PlayerPrefs.GetInt ("LvlWiseStarCount" + LevelSelection.Instance.Lno) == 1
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.GodOfLight);
			PlayerPrefs.SetInt ("GodOfLight_" + LevelSelection.Instance.Lno, 1);
		}
	}

	public void Unreal(int spellCount) {
		if (PlayerPrefs.GetInt ("Unreal_" + LevelSelection.Instance.Lno) == 0
			&& spellCount == 0
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.Unreal);
			PlayerPrefs.SetInt ("Unreal_" + LevelSelection.Instance.Lno, 1);
		}
	}

	public void Invincible() {
		if (PlayerPrefs.GetInt ("Invincible_" + LevelSelection.Instance.Lno) == 0
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) { 
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.Invincible);
			PlayerPrefs.SetInt ("Invincible_" + LevelSelection.Instance.Lno, 1);
		}
	}

	public void Majestic() {
		if (PlayerPrefs.GetInt ("Majestic_" + LevelSelection.Instance.Lno) == 0
			&& PlayerPrefs.GetFloat ("PlayerTime" + LevelSelection.Instance.Lno) <= 20f
			&& PlayerPrefs.GetInt ("LvlWiseStarCount" + LevelSelection.Instance.Lno) == 1
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.Majestic);
			PlayerPrefs.SetInt ("Majestic_" + LevelSelection.Instance.Lno, 1);
		}
	}
	public void Bewitched(int spellCount) {
		if (PlayerPrefs.GetInt ("Bewitched_" + LevelSelection.Instance.Lno) == 0
			&& spellCount == 0
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.Bewitched);
			PlayerPrefs.SetInt ("Bewitched_" + LevelSelection.Instance.Lno, 1);
		}
	}

	public void PhoenixRising() {
		if (PlayerPrefs.GetInt ("PhoenixRising_" + LevelSelection.Instance.Lno) == 0
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) { 
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.PhoenixRising);
			PlayerPrefs.SetInt ("PhoenixRising_" + LevelSelection.Instance.Lno, 1);
		}
	}

	public void TimeBender() {
		if (PlayerPrefs.GetInt ("TimeBender_" + LevelSelection.Instance.Lno) == 0
			&& PlayerPrefs.GetFloat ("PlayerTime" + LevelSelection.Instance.Lno) <= 20f
			&& PlayerPrefs.GetInt ("LvlWiseStarCount" + LevelSelection.Instance.Lno) == 1
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) { 
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.TimeBender);
			PlayerPrefs.SetInt ("TimeBender_" + LevelSelection.Instance.Lno, 1);
		}
	}
	public void Legendary(int spellCount) {
		if (PlayerPrefs.GetInt ("Legendary_" + LevelSelection.Instance.Lno) == 0
			&& spellCount == 0
			&& GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			GooglePlay.instance.SubmitIncrementAchievement (IncrAchievement.Legendary);
			PlayerPrefs.SetInt ("Legendary_" + LevelSelection.Instance.Lno, 1);
		}
	}
}
