// Stand-in for NGUI's tweens: a small working replacement of UITweener, TweenPosition,
// TweenRotation and TweenScale.
using System;
using UnityEngine;

/// <summary>
/// Advances each frame over duration, samples its subclass at the eased factor, and at the end
/// disables itself and sends callWhenFinished to eventReceiver.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

	public Method method = Method.Linear;
	public float duration = 1f;
	public string callWhenFinished;
	public GameObject eventReceiver;

	private float factor;
	private bool forward = true;

	void Update()
	{
		factor = duration > 0 ? Math.Min(1f, factor + Time.deltaTime / duration) : 1f;
		Sample();
		if (factor >= 1f) {
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished);
		}
	}

	/// <summary>Applies the value at the current factor, eased.</summary>
	private void Sample()
	{
		float value = forward ? factor : 1f - factor;
		if (method == Method.EaseIn)
			value = 1f - (float)Math.Sin(0.5 * Math.PI * (1f - value));
		else if (method == Method.EaseOut)
			value = (float)Math.Sin(0.5 * Math.PI * value);
		else if (method == Method.EaseInOut)
			value = value - (float)(Math.Sin(value * 2 * Math.PI) / (2 * Math.PI));
		OnUpdate(value);
	}

	/// <summary>Applies the value at the current factor at once, then runs on from there.</summary>
	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
		Sample();
	}

	/// <summary>Back to the start of the tween; the next Play applies the start value.</summary>
	public void Reset()
	{
		factor = 0f;
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = from + (to - from) * factor;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.eulerAngles = from + (to - from) * factor;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = from + (to - from) * factor;
	}
}
