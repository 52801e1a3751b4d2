using UnityEngine;

/// <summary>
/// Makes labels.
/// </summary>
public class MHLabel
{
	// A new label under the parent, drawn above the widgets there. As in NGUI 2.x the text size is the
	// label's scale.
	public static UILabel labelWithSize(GameObject parent, string text, int size, UIWidget.Pivot pivot)
	{
		UILabel label = NGUITools.AddWidget<UILabel>(parent);
		label.text = text;
		label.pivot = pivot;
		label.transform.localScale = new Vector3(size, size, 1f);
		return label;
	}
}
