// Stand-in for LWF (a player of Flash animations in Unity): LWF.Movie, LWF.Button and LWFObject. Nothing is
// drawn: a loaded animation plays for one second of frames counted in Update, then stops and raises each
// event handler registered with AddEventHandler once, with the root movie and no button.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LWF
{
	public class Movie
	{
		public string name;

		public Movie(string aName)
		{
			name = aName;
		}
	}

	public class Button
	{
	}
}

public class LWFObject : MonoBehaviour
{
	const float PLAY_SECONDS = 1f;

	readonly List<KeyValuePair<string, Action<LWF.Movie, LWF.Button>>> mHandlers = new List<KeyValuePair<string, Action<LWF.Movie, LWF.Button>>>();
	LWF.Movie mRoot;
	float mTime;
	bool mPlaying;

	public string path { get; private set; }

	// Takes the animation at `path` (a resource path, as the real player's) and starts playing it.
	public bool Load(string aPath)
	{
		path = aPath;
		mRoot = new LWF.Movie("_root");
		mTime = 0f;
		mPlaying = true;
		return true;
	}

	public void Play()
	{
		mPlaying = mRoot != null;
	}

	public void Stop()
	{
		mPlaying = false;
	}

	public void AddEventHandler(string eventName, Action<LWF.Movie, LWF.Button> handler)
	{
		mHandlers.Add(new KeyValuePair<string, Action<LWF.Movie, LWF.Button>>(eventName, handler));
	}

	void Update()
	{
		if (!mPlaying) return;
		mTime += Time.deltaTime;
		if (mTime < PLAY_SECONDS) return;
		mPlaying = false;
		// A handler may destroy this object, so run over a copy.
		foreach (KeyValuePair<string, Action<LWF.Movie, LWF.Button>> h in mHandlers.ToArray())
			h.Value(mRoot, null);
	}
}
