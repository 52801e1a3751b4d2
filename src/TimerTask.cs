using UnityEngine;

/// <summary>
/// A callback that TimerController calls every mInterval seconds: mCount times (1 once, -1 forever) or until
/// the task is removed. A task whose owner object is destroyed stops.
/// </summary>
public class TimerTask
{
	public delegate void ReceiveEvent(object arg);

	public GameObject mOwner;
	public ReceiveEvent mReceiveEvent;
	public float mInterval;
	public int mCount;
	public object mArg;
	public float mTime;

	public TimerTask(GameObject owner, ReceiveEvent receiveEvent, float interval, int count = 1, object arg = null)
	{
		resetTimerTask(owner, receiveEvent, interval, count, arg);
	}

	// Sets the task anew and starts its interval over.
	public void resetTimerTask(GameObject owner, ReceiveEvent receiveEvent, float interval, int count, object arg)
	{
		mOwner = owner;
		mReceiveEvent = receiveEvent;
		mInterval = interval;
		mCount = count;
		mArg = arg;
		mTime = 0f;
	}

	// Moves the task on by deltaTime and calls it when its interval is up. Returns false once it is done.
	public bool tick(float deltaTime)
	{
		if (mOwner == null || mCount == 0)
		{
			return false;
		}
		mTime += deltaTime;
		if (mTime < mInterval)
		{
			return true;
		}
		mTime -= mInterval;
		if (mCount > 0)
		{
			mCount--;
		}
		if (mReceiveEvent != null)
		{
			mReceiveEvent(mArg);
		}
		return mCount != 0;
	}
}
