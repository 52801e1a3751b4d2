using UnityEngine;

/// <summary>
/// Tweens on a GameObject built on NGUI's tweens. Each starts from `from` at once and, when a Once tween
/// ends, sends the method named `callback` to `target`; a null target or an empty name calls nothing.
/// </summary>
public class MHAnimate
{
	// Moves the local position.
	public static TweenPosition moveTo(GameObject go, GameObject target, string callback, Vector3 from, Vector3 to, float duration,
		UITweener.Method method = UITweener.Method.Linear, UITweener.Style style = UITweener.Style.Once)
	{
		TweenPosition tween = UITweener.Begin<TweenPosition>(go, duration);
		tween.from = from;
		tween.to = to;
		return begin(tween, target, callback, method, style);
	}

	// Changes the colour (and so the alpha) of the widgets on the object and under it.
	public static TweenColor fadeTo(GameObject go, GameObject target, string callback, Color from, Color to, float duration,
		UITweener.Method method = UITweener.Method.Linear, UITweener.Style style = UITweener.Style.Once)
	{
		TweenColor tween = UITweener.Begin<TweenColor>(go, duration);
		tween.from = from;
		tween.to = to;
		return begin(tween, target, callback, method, style);
	}

	// Scales the local scale.
	public static TweenScale scaleTo(GameObject go, GameObject target, string callback, Vector3 from, Vector3 to, float duration,
		UITweener.Method method = UITweener.Method.Linear, UITweener.Style style = UITweener.Style.Once)
	{
		TweenScale tween = UITweener.Begin<TweenScale>(go, duration);
		tween.from = from;
		tween.to = to;
		return begin(tween, target, callback, method, style);
	}

	// Changes the alpha of the widgets on the object and under it; with PingPong it blinks until removed.
	public static TweenAlpha blink(GameObject go, GameObject target, string callback, float from, float to, float duration,
		UITweener.Method method, UITweener.Style style)
	{
		TweenAlpha tween = UITweener.Begin<TweenAlpha>(go, duration);
		tween.from = from;
		tween.to = to;
		return begin(tween, target, callback, method, style);
	}

	private static T begin<T>(T tween, GameObject target, string callback, UITweener.Method method, UITweener.Style style) where T : UITweener
	{
		tween.method = method;
		tween.style = style;
		if (target != null && !string.IsNullOrEmpty(callback))
		{
			tween.eventReceiver = target;
			tween.callWhenFinished = callback;
		}
		tween.Sample(0f, false);
		return tween;
	}
}
