/*
 * The static flags start false until LOAD reads each one from PlayerPrefs, where any stored value
 * other than 1 counts as off. Each Check method flips one flag, writes 1 or 0 through Save and
 * flushes PlayerPrefs at once, so the change outlasts a restart.
 */
using UnityEngine;

/// <summary>
/// The testers' switches. The three flags are kept in PlayerPrefs; COUNT is not.
/// </summary>
public class QA {
	public static bool UNLOCK_ALL;
	public static bool INFINITE_HINTS;
	public static bool INFINITE_TIME;
	public static int COUNT = 15;

	public static void LOAD() {
		UNLOCK_ALL = PlayerPrefs.GetInt("QA_UNLOCK_ALL", 0) == 1;
		INFINITE_HINTS = PlayerPrefs.GetInt("QA_INFINITE_HINTS", 0) == 1;
		INFINITE_TIME = PlayerPrefs.GetInt("QA_INFINITE_TIME", 0) == 1;
	}

	public static void CheckUnlockAll() {
		UNLOCK_ALL = Save("QA_UNLOCK_ALL", !UNLOCK_ALL);
	}

	public static void CheckInfiniteHints() {
		INFINITE_HINTS = Save("QA_INFINITE_HINTS", !INFINITE_HINTS);
	}

	public static void CheckInfiniteTime() {
		INFINITE_TIME = Save("QA_INFINITE_TIME", !INFINITE_TIME);
	}

	private static bool Save(string key, bool value) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
		PlayerPrefs.Save();
		return value;
	}
}
