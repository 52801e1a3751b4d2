using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the TimerTasks on game time (it stops with Time.timeScale 0). It lives on a hidden object made on
/// first use, which scene loads keep.
/// </summary>
public class TimerController : MonoBehaviour
{
	private static TimerController mInstance;

	public static TimerController getInstance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("TimerController");
				go.hideFlags = HideFlags.HideInHierarchy;
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<TimerController>();
			}
			return mInstance;
		}
	}

	private List<TimerTask> mTimerTasks = new List<TimerTask>();

	// Adding a task that is already running leaves it running once.
	public void addTimerTask(TimerTask task)
	{
		if (task != null && !mTimerTasks.Contains(task))
		{
			mTimerTasks.Add(task);
		}
	}

	public void removeTimerTask(TimerTask task)
	{
		mTimerTasks.Remove(task);
	}

	void Update()
	{
		// A callback may add or remove tasks, so go over a copy and skip those removed meanwhile.
		foreach (TimerTask task in mTimerTasks.ToArray())
		{
			if (mTimerTasks.Contains(task) && !task.tick(Time.deltaTime))
			{
				mTimerTasks.Remove(task);
			}
		}
	}
}
