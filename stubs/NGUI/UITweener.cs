// Stand-in for NGUI 2.x (UI library): UITweener, the base of the tweens. Each frame (scaled time, or unscaled
// when ignoreTimeScale, the default) it moves its factor from 0 to 1 over `duration` (after `delay`), shaped
// by `method` and repeated by `style`, and hands the shaped value to the tween, which applies it. A Once tween
// that ends switches itself off and sends callWhenFinished by name to eventReceiver.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
		BounceIn,
		BounceOut,
	}

	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	float mFactor;
	float mDirection = 1f;     // +1 plays forward, -1 plays back
	bool mStarted;
	float mWaited;             // time spent so far in the delay

	void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;

		if (!mStarted)
		{
			mStarted = true;
			mWaited = 0f;
		}
		if (mWaited < delay)
		{
			mWaited += delta;
			if (mWaited < delay) return;
			delta = mWaited - delay;
		}

		mFactor += mDirection * (duration > 0f ? delta / duration : 1000f);

		if (style == Style.Loop)
		{
			mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
				mDirection = -mDirection;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= Mathf.Floor(mFactor);
				mDirection = -mDirection;
			}
		}

		if (style == Style.Once && (mDirection > 0f ? mFactor >= 1f : mFactor <= 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	// Applies the value for the given factor, shaped by the method.
	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(Shape(Mathf.Clamp01(factor)), isFinished);
	}

	float Shape(float t)
	{
		switch (method)
		{
			case Method.EaseIn: return 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - t));
			case Method.EaseOut: return Mathf.Sin(0.5f * Mathf.PI * t);
			case Method.EaseInOut: return t - Mathf.Sin(2f * Mathf.PI * t) / (2f * Mathf.PI);
			case Method.BounceIn: return Bounce(t);
			case Method.BounceOut: return 1f - Bounce(1f - t);
			default: return t;
		}
	}

	// A ball dropped on the floor: three shrinking hops, landing on 1.
	static float Bounce(float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}

	// Plays forward (toward `to`) or back (toward `from`) from where it is, and switches the tween on.
	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		mStarted = false;
		enabled = true;
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	// Adds the tween to the object (or reuses the one there) and starts it from the beginning, once, forward.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.mFactor = 0f;
		comp.mDirection = 1f;
		comp.duration = duration;
		comp.delay = 0f;
		comp.style = Style.Once;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.enabled = true;
		return comp;
	}
}
