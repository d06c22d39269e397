/*
 * Static methods play one clip each through the single live SoundManager. Awake stores the
 * instance and its AudioSource, OnDestroy clears the instance, and Play does nothing while sound
 * is off or no instance exists. Each public method passes a selector, so the clip is read from the
 * instance's field when it plays. soundEnabled is read from pref_sound once, when the class is
 * initialised.
 */
using UnityEngine;

/// <summary>
/// Plays each sound through the AudioSource beside it, while sound is enabled.
/// </summary>
public class SoundManager : MonoBehaviour {
	public static bool soundEnabled = PlayerPrefs.GetInt("pref_sound", 1) == 1;

	public AudioClip bonus;
	public AudioClip fairyFinish;
	public AudioClip click;
	public AudioClip dialog;
	public AudioClip market;
	public AudioClip quest;
	public AudioClip error;
	public AudioClip win;

	private static SoundManager instance;
	private AudioSource source;

	void Awake() {
		instance = this;
		source = GetComponent<AudioSource>();
	}

	void OnDestroy() {
		instance = null;
	}

	private static void Play(System.Func<SoundManager, AudioClip> clip) {
		if (soundEnabled && instance != null) {
			instance.source.PlayOneShot(clip(instance));
		}
	}

	public static void PlayBonus() {
		Play(s => s.bonus);
	}

	public static void PlayFairyFinish() {
		Play(s => s.fairyFinish);
	}

	public static void PlayClick() {
		Play(s => s.click);
	}

	public static void OpenDialog() {
		Play(s => s.dialog);
	}

	public static void OpenMarket() {
		Play(s => s.market);
	}

	public static void PlayQuest() {
		Play(s => s.quest);
	}

	public static void PlayError() {
		Play(s => s.error);
	}

	public static void PlayWin() {
		Play(s => s.win);
	}
}
