using UnityEngine;

/// <summary>
/// Loops the lobby music through the AudioSource beside it, while music is enabled.
/// </summary>
public class MusicManager : MonoBehaviour {
	public static bool musicEnabled = PlayerPrefs.GetInt("pref_music", 1) == 1;

	public AudioClip lobby;

	private static MusicManager instance;

	void Awake() {
		instance = this;
	}

	void OnDestroy() {
		instance = null;
	}

	public static void PlayLobby() {
		if (musicEnabled && instance != null) {
			AudioSource source = instance.GetComponent<AudioSource>();
			source.clip = instance.lobby;
			source.loop = true;
			source.Play();
		}
	}
}
