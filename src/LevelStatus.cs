using UnityEngine;

/// <summary>
/// The status of each level, kept in PlayerPrefs: -1 locked, 0 open, 1 complete.
/// </summary>
public static class LevelStatus {

	// The six regular levels (indexes 0-5) start open, every other level starts locked.
	const int regularLevels = 6;

	static string Key (int i) {
		return "LevelStatus" + i;
	}

	/// <summary>
	/// The stored status of level i, or its default when none is stored.
	/// </summary>
	public static int Get (int i) {
		int unset = (i >= 0 && i < regularLevels) ? 0 : -1;
		return PlayerPrefs.GetInt(Key(i), unset);
	}

	public static void Set (int i, int v) {
		PlayerPrefs.SetInt(Key(i), v);
		PlayerPrefs.Save();
	}

	public static void Complete (int i) {
		Set(i, 1);
	}

	/// <summary>
	/// Opens level i if it is locked; an open or complete level keeps its status.
	/// </summary>
	public static void Unlock (int i) {
		if (Get(i) == -1) {
			Set(i, 0);
		}
	}
}
