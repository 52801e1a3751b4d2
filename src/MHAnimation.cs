using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Watches an Animation each frame and raises events for the clips added: the start event when a clip
/// starts playing, the end event (with the seconds it played) when it stops.
/// </summary>
public class MHAnimation : MonoBehaviour
{
	private class ClipEvent
	{
		public string mClip;
		public Action<string> mOnStart;
		public Action<string, float> mOnEnd;
		public bool mIsPlaying;
		public float mPlayTime;
	}

	private Animation mAnimation;
	private List<ClipEvent> mClipEvents = new List<ClipEvent>();

	public static MHAnimation CreateWithAnimation(GameObject go, Animation animation)
	{
		MHAnimation mhAnimation = go.AddComponent<MHAnimation>();
		mhAnimation.mAnimation = animation;
		return mhAnimation;
	}

	// Forgets every clip added.
	public void resetAnimationListener()
	{
		mClipEvents.Clear();
	}

	public void addClipWithEvent(string clip, Action<string> onStart, Action<string, float> onEnd)
	{
		ClipEvent clipEvent = new ClipEvent();
		clipEvent.mClip = clip;
		clipEvent.mOnStart = onStart;
		clipEvent.mOnEnd = onEnd;
		mClipEvents.Add(clipEvent);
	}

	void Update()
	{
		if (mAnimation == null)
		{
			return;
		}
		// An event may reset or add clips, so go over a copy.
		foreach (ClipEvent clipEvent in mClipEvents.ToArray())
		{
			bool isPlaying = mAnimation.IsPlaying(clipEvent.mClip);
			if (isPlaying && !clipEvent.mIsPlaying)
			{
				clipEvent.mIsPlaying = true;
				clipEvent.mPlayTime = 0f;
				if (clipEvent.mOnStart != null)
				{
					clipEvent.mOnStart(clipEvent.mClip);
				}
			}
			else if (isPlaying)
			{
				clipEvent.mPlayTime += Time.deltaTime;
			}
			else if (clipEvent.mIsPlaying)
			{
				clipEvent.mIsPlaying = false;
				if (clipEvent.mOnEnd != null)
				{
					clipEvent.mOnEnd(clipEvent.mClip, clipEvent.mPlayTime);
				}
			}
		}
	}
}
