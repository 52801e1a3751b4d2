using UnityEngine;

/// <summary>
/// A button's pulse: begin() pops the button up and lets it shrink back over mDuration seconds. With
/// mIsLoop it pulses by itself every mInterval seconds.
/// </summary>
public class MHButtonAnimate : MonoBehaviour
{
	public float mInterval = 1f;
	public float mDuration = 0.4f;
	public bool mIsLoop = false;

	private const float mPULSE_SCALE = 1.2f;

	private Vector3 mBaseScale;
	private bool mHasBaseScale = false;
	private float mTime = 0f;

	public void begin()
	{
		// The scale before the first pulse is the one every pulse returns to.
		if (!mHasBaseScale)
		{
			mBaseScale = transform.localScale;
			mHasBaseScale = true;
		}
		MHAnimate.scaleTo(gameObject, null, string.Empty, mBaseScale * mPULSE_SCALE, mBaseScale, mDuration, UITweener.Method.EaseOut);
	}

	void Update()
	{
		if (!mIsLoop)
		{
			return;
		}
		mTime += Time.deltaTime;
		if (mTime >= mInterval)
		{
			mTime = 0f;
			begin();
		}
	}
}
