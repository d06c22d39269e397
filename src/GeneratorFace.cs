using UnityEngine;

public class GeneratorFace : MonoBehaviour {
	/// <summary>
	/// Returns the stored face and stores the next one, cycling over GeneratorText's faces.
	/// </summary>
	public int GetCurrentFace() {
		int face = PlayerPrefs.GetInt("CURRENT_FACE", 1);
		PlayerPrefs.SetInt("CURRENT_FACE", face % GeneratorText.PHRASES.Length + 1);
		return face;
	}
}
