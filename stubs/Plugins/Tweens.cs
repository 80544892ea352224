// Small working replacement for the tween library the game uses: scale, position and alpha tweens
// from the current value to a target, on unscaled time so that they run while the game is paused.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseInOut }
	public enum Style { Once, PingPong }

	public Method method;
	public Style style;
	public float duration, delay;
	float elapsed;

	public void Customize(Style style) { this.style = style; }
	public void Customize(float delay) { this.delay = delay; }

	public void Customize(Method method, Style style, float delay)
	{
		this.method = method;
		this.style = style;
		this.delay = delay;
	}

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.delay = tween.elapsed = 0;
		tween.method = Method.Linear;
		tween.style = Style.Once;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		elapsed += Time.unscaledDeltaTime;
		float t = duration > 0 ? (elapsed - delay) / duration : 1;
		if (t < 0)
			return;
		if (style == Style.PingPong)
			t = 1 - Math.Abs(1 - t % 2);
		else if (t >= 1)
		{
			t = 1;
			enabled = false;
		}
		Set(method == Method.EaseInOut ? t * t * (3 - 2 * t) : t);
	}

	protected abstract void Set(float factor);
}

/// <summary>A tween of a Vector3 of the object, from its current value to a target.</summary>
public abstract class Vector3Tween : UITweener
{
	public Vector3 from, to;

	protected abstract Vector3 value { get; set; }

	protected static T Begin<T>(GameObject go, float duration, Vector3 to) where T : Vector3Tween
	{
		T tween = Begin<T>(go, duration);
		tween.from = tween.value;
		tween.to = to;
		return tween;
	}

	protected override void Set(float factor) { value = from + (to - from) * factor; }
}

public class TweenScale : Vector3Tween
{
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale) { return Begin<TweenScale>(go, duration, scale); }

	protected override Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }
}

public class TweenPosition : Vector3Tween
{
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin<TweenPosition>(go, duration, pos); }

	protected override Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }
}

public class TweenAlpha : UITweener
{
	public float from, to;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		tween.from = go.GetComponent<CanvasGroup>().alpha;
		tween.to = alpha;
		return tween;
	}

	protected override void Set(float factor) { GetComponent<CanvasGroup>().alpha = from + (to - from) * factor; }
}
