// Stand-in for NGUI 2.x (UI library): UILabel, a text widget. It holds its text, font and line width, and
// measures its text with one unit per character.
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

	// The printed size in units of the text size (the label's scale): with no font metrics each character
	// is one unit wide and each line one unit high.
	public Vector2 relativeSize
	{
		get
		{
			string[] lines = mText.Split('\n');
			int widest = 0;
			foreach (string line in lines) widest = Mathf.Max(widest, line.Length);
			return new Vector2(widest, lines.Length);
		}
	}
}
