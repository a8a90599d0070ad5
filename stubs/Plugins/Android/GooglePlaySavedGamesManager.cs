// Stand-in for the Android plug-in's Google Play saved games: snapshots kept in memory by title.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GooglePlaySavedGamesManager : SA_Singleton<GooglePlaySavedGamesManager> {
	public static event Action<GooglePlayResult> ActionAvailableGameSavesLoaded = delegate { };
	public static event Action<GP_SpanshotLoadResult> ActionGameSaveLoaded = delegate { };
	public static event Action<GP_SpanshotLoadResult> ActionGameSaveResult = delegate { };
	public static event Action<GP_SnapshotConflict> ActionConflict = delegate { };
	public static event Action ActionNewGameSaveRequest = delegate { };

	private List<GP_Snapshot> saves = new List<GP_Snapshot>();
	private List<GP_SnapshotMeta> availableGameSaves = new List<GP_SnapshotMeta>();

	public List<GP_SnapshotMeta> AvailableGameSaves {
		get { return availableGameSaves; }
	}

	// For tests: the cloud finds two versions of a save; ActionConflict is raised on a later frame.
	public static void RaiseConflict(string title, string data, long timestamp, string conflictingData, long conflictingTimestamp) {
		GP_Snapshot snapshot = new GP_Snapshot(new GP_SnapshotMeta(title, "", timestamp), data);
		GP_Snapshot conflicting = new GP_Snapshot(new GP_SnapshotMeta(title, "", conflictingTimestamp), conflictingData);
		GP_SnapshotConflict conflict = new GP_SnapshotConflict(snapshot, conflicting);
		Instance.RaiseLater(() => ActionConflict(conflict));
	}

	// The image and played time are not kept.
	public void CreateNewSnapshot(string name, string description, Texture2D coverImage, string data, long playedTime) {
		long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		GP_Snapshot snapshot = new GP_Snapshot(new GP_SnapshotMeta(name, description, now), data);
		// Saving under a title that already exists replaces that save in place. Saves live only in
		// this object's memory, so none survive a new run, unlike Google Play, which keeps them in
		// the cloud.
		Store(snapshot);
		Debug.Log("[Google Play] game saved: " + name);
		RaiseLater(() => ActionGameSaveResult(new GP_SpanshotLoadResult(true, "Snapshot saved.", snapshot)));
	}

	public void LoadAvailableSavedGames() {
		RaiseLater(() => {
			availableGameSaves = new List<GP_SnapshotMeta>();
			foreach (GP_Snapshot save in saves) {
				availableGameSaves.Add(save.meta);
			}
			ActionAvailableGameSavesLoaded(new GooglePlayResult(true, availableGameSaves.Count + " saved games."));
		});
	}

	public void LoadSpanshotByName(string name) {
		GP_Snapshot snapshot = Find(name);
		RaiseLater(() => {
			if (snapshot == null) {
				ActionGameSaveLoaded(new GP_SpanshotLoadResult(false, "No saved game named " + name + ".", null));
			} else {
				ActionGameSaveLoaded(new GP_SpanshotLoadResult(true, "Snapshot loaded.", snapshot));
			}
		});
	}

	// A native picker: answering a save's title loads it, "new" asks the game for a new save
	// (when allowed), anything else closes it. Deleting is not offered.
	public void ShowSavedGamesUI(string title, int maxNumberOfSavedGamesToShow, bool allowAddButton, bool allowDelete) {
		StringBuilder text = new StringBuilder(title + ":");
		// Only the first saves in stored order are offered, up to the given maximum.
		int shown = Math.Min(maxNumberOfSavedGamesToShow, saves.Count);
		for (int i = 0; i < shown; i++) {
			text.Append("  [" + saves[i].meta.Title + "] " + saves[i].meta.Description);
		}
		if (allowAddButton) {
			text.Append("  [new]");
		}
		NativeDialog.Open(text.ToString(), answer => {
			if (allowAddButton && answer == "new") {
				ActionNewGameSaveRequest();
			} else if (Find(answer) != null) {
				LoadSpanshotByName(answer);
			}
		});
	}

	internal void Store(GP_Snapshot snapshot) {
		GP_Snapshot old = Find(snapshot.meta.Title);
		if (old == null) {
			saves.Add(snapshot);
		} else {
			saves[saves.IndexOf(old)] = snapshot;
		}
	}

	private GP_Snapshot Find(string title) {
		foreach (GP_Snapshot save in saves) {
			if (save.meta.Title == title) {
				return save;
			}
		}
		return null;
	}
}

public class GP_Snapshot {
	public GP_SnapshotMeta meta;
	public string stringData;

	public GP_Snapshot(GP_SnapshotMeta meta, string stringData) {
		this.meta = meta;
		this.stringData = stringData;
	}
}

public class GP_SnapshotMeta {
	public GP_SnapshotMeta(string title, string description, long lastModifiedTimestamp) {
		Title = title;
		Description = description;
		LastModifiedTimestamp = lastModifiedTimestamp;
	}

	public string Title { get; private set; }
	public string Description { get; private set; }
	// Milliseconds since 1970-01-01 UTC.
	public long LastModifiedTimestamp { get; private set; }
}

public class GP_SpanshotLoadResult : GooglePlayResult {
	public GP_SpanshotLoadResult(bool isSucceeded, string message, GP_Snapshot snapshot) : base(isSucceeded, message) {
		Snapshot = snapshot;
	}

	public GP_Snapshot Snapshot { get; private set; }
}

public class GP_SnapshotConflict {
	public GP_SnapshotConflict(GP_Snapshot snapshot, GP_Snapshot conflictingSnapshot) {
		Snapshot = snapshot;
		ConflictingSnapshot = conflictingSnapshot;
	}

	public GP_Snapshot Snapshot { get; private set; }
	public GP_Snapshot ConflictingSnapshot { get; private set; }

	// Keeps the chosen version as the stored save of its title.
	public void Resolve(GP_Snapshot snapshot) {
		// The stored save of that title is replaced even when the chosen snapshot is older than
		// the one kept.
		SA_Singleton<GooglePlaySavedGamesManager>.Instance.Store(snapshot);
		Debug.Log("[Google Play] conflict resolved: kept the save of " + snapshot.meta.Title + " modified at " + snapshot.meta.LastModifiedTimestamp);
	}
}
