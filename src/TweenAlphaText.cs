using UnityEngine;

/// <summary>
/// Fades the alpha of the object's tk2dTextMesh.
/// </summary>
public class TweenAlphaText : UITweener {
	public float fromAlpha = 1f;
	public float toAlpha = 1f;

	/// <summary>
	/// The object's TweenAlphaText, added when it has none.
	/// </summary>
	public static TweenAlphaText Create(GameObject go) {
		TweenAlphaText tween = go.GetComponent<TweenAlphaText>();
		if (tween == null) {
			tween = go.AddComponent<TweenAlphaText>();
		}
		return tween;
	}

	/// <summary>
	/// Plays forward from fromAlpha.
	/// </summary>
	public void Play() {
		Reset();
		Play(true);
	}

	protected override void OnUpdate(float factor) {
		tk2dTextMesh textMesh = GetComponent<tk2dTextMesh>();
		Color color = textMesh.color;
		color.a = Mathf.Lerp(fromAlpha, toAlpha, factor);
		textMesh.color = color;
		textMesh.Commit();
	}
}
