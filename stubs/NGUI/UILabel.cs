// Stand-in for NGUI 2.x (UI library): UILabel, a text widget. It holds its text, font and line width.
using UnityEngine;

public class UILabel : UIWidget
{
	public UIFont font;
	public int lineWidth;

	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}
}
