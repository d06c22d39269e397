/*
 * Writes to Debug.Log only while ENABLED, which starts as Debug.isDebugBuild.
 */
using UnityEngine;

public class Log {
	public static bool ENABLED = Debug.isDebugBuild;

	public static void e(string text) {
		if (ENABLED) {
			Debug.Log(text);
		}
	}
}
