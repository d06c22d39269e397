using UnityEngine;

public class GeneratorSubject : MonoBehaviour {
	/// <summary>
	/// How many subjects each level's collection holds.
	/// </summary>
	private const int COUNT = 9;

	public static int GetSubject(int levelNo, int i) {
		return i + 1;
	}

	/// <summary>
	/// The first subject of the level's collection not yet found, else a random one of them.
	/// </summary>
	public int GetCurrentSubject(int level) {
		for (int i = 0; i < COUNT; i++) {
			int subject = GetSubject(level, i);
			if (PlayerPrefs.GetInt("subject_finded_" + level + "_" + subject, 0) == 0) {
				return subject;
			}
		}
		return GetSubject(level, RND.Range(0, COUNT - 1));
	}
}
