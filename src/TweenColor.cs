using UnityEngine;

/// <summary>
/// Sets the colour of the object's tk2dSprite.
/// </summary>
public class TweenColor : UITweener {
	public Color fromColor = Color.white;
	public Color toColor = Color.white;

	/// <summary>
	/// The object's TweenColor, added when it has none.
	/// </summary>
	public static TweenColor Create(GameObject go) {
		TweenColor tween = go.GetComponent<TweenColor>();
		if (tween == null) {
			tween = go.AddComponent<TweenColor>();
		}
		return tween;
	}

	/// <summary>
	/// Plays forward from fromColor.
	/// </summary>
	public void Play() {
		Reset();
		Play(true);
	}

	protected override void OnUpdate(float factor) {
		GetComponent<tk2dSprite>().color = new Color(Mathf.Lerp(fromColor.r, toColor.r, factor), Mathf.Lerp(fromColor.g, toColor.g, factor),
			Mathf.Lerp(fromColor.b, toColor.b, factor), Mathf.Lerp(fromColor.a, toColor.a, factor));
	}
}
