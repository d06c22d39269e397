/*
 * Reads a level's stored mode from CURRENT_LEVEL_MODE_ plus its number, defaulting to 1.
 */
using UnityEngine;

public class GeneratorMode : MonoBehaviour {
	public int GetCurrentMode(int level) {
		return PlayerPrefs.GetInt("CURRENT_LEVEL_MODE_" + level, 1);
	}
}
