// Stand-in for NGUI 2.x (UI library): UICheckbox, a toggle. It holds its checked state; before it starts,
// setting isChecked also sets the state it starts with, and at Start it takes startsChecked.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public bool startsChecked = true;

	bool mChecked = true;
	bool mStarted;

	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			mChecked = value;
			if (!mStarted) startsChecked = value;
		}
	}

	void Start()
	{
		mChecked = startsChecked;
		mStarted = true;
	}
}
