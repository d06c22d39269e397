/*
 * Awake copies the stored player_level into a shared static and shows it when text exists.
 */
using UnityEngine;

public class PanelExperience : MonoBehaviour {
	public static int player_level = 1;

	public tk2dTextMesh text;

	void Awake() {
		player_level = PlayerPrefs.GetInt("player_level", 1);
		if (text != null) {
			text.text = "" + player_level;
			text.Commit();
		}
	}
}
