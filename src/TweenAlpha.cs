using UnityEngine;

/// <summary>
/// Fades the alpha of the object's tk2dSprite.
/// </summary>
public class TweenAlpha : UITweener {
	public float fromAlpha = 1f;
	public float toAlpha = 1f;

	/// <summary>
	/// The object's TweenAlpha, added when it has none.
	/// </summary>
	public static TweenAlpha Create(GameObject go) {
		TweenAlpha tween = go.GetComponent<TweenAlpha>();
		if (tween == null) {
			tween = go.AddComponent<TweenAlpha>();
		}
		return tween;
	}

	public static void Set(GameObject go, float alpha) {
		tk2dSprite sprite = go.GetComponent<tk2dSprite>();
		Color color = sprite.color;
		color.a = alpha;
		sprite.color = color;
	}

	/// <summary>
	/// Plays forward from fromAlpha.
	/// </summary>
	public void Play() {
		Reset();
		Play(true);
	}

	protected override void OnUpdate(float factor) {
		Set(gameObject, Mathf.Lerp(fromAlpha, toAlpha, factor));
	}
}
