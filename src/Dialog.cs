using UnityEngine;

/// <summary>
/// A dialog is visible while its object is active.
/// </summary>
public class Dialog : MonoBehaviour {
	public bool isVisible {
		get { return gameObject.activeSelf; }
	}

	public void Show() {
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}
}
