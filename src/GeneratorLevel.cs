using UnityEngine;

public class GeneratorLevel : MonoBehaviour {
	/// <summary>
	/// Every fifth call gives 100, a mini-game. The others give the opened levels in turn: 1 to
	/// OPENED_LEVELS_COUNT, or all 25 with QA.UNLOCK_ALL.
	/// </summary>
	public int GetCurrentLevel() {
		int counter = PlayerPrefs.GetInt("GENERATOR_COUNTER", 0) + 1;
		PlayerPrefs.SetInt("GENERATOR_COUNTER", counter);
		if (counter % 5 == 0) {
			return 100;
		}
		int opened = QA.UNLOCK_ALL ? 25 : PlayerPrefs.GetInt("OPENED_LEVELS_COUNT", 1);
		int level = PlayerPrefs.GetInt("CURRENT_LEVEL_NO", 1);
		if (level > opened) {
			level = 1;
		}
		PlayerPrefs.SetInt("CURRENT_LEVEL_NO", level % opened + 1);
		return level;
	}
}
