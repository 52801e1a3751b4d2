// Stand-in for NGUI 2.x (UI library): UILabel, a text widget. It holds its text and measures its text width
// (getLabWidth, which the game calls) with one text size per character.
using UnityEngine;

public class UILabel : UIWidget
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	// The printed width: with no font metrics each character is one text size (the label's x scale) wide.
	public float getLabWidth()
	{
		int widest = 0;
		foreach (string line in mText.Split('\n')) widest = Mathf.Max(widest, line.Length);
		return widest * transform.localScale.x;
	}
}
