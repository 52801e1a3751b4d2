using System;
using System.Collections.Generic;

/// <summary>
/// A plain growing list with a public size, in the manner of NGUI's BetterList.
/// </summary>
public class MHBetterList<T>
{
	private List<T> mList = new List<T>();

	public int size
	{
		get { return mList.Count; }
	}

	public T this[int i]
	{
		get { return mList[i]; }
		set { mList[i] = value; }
	}

	public void Add(T item)
	{
		mList.Add(item);
	}

	public bool Contains(T item)
	{
		return mList.Contains(item);
	}

	public void Clear()
	{
		mList.Clear();
	}

	public void Sort(Comparison<T> comparer)
	{
		mList.Sort(comparer);
	}
}
