// Stand-in for NGUI 2.x (UI library): UIWidget, the base of every drawn UI element. It holds the values the
// game sets (color, alpha, depth, pivot); nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int depth;

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	// NGUI sizes the widget to its texture; with no textures there is nothing to size.
	public virtual void MakePixelPerfect()
	{
	}
}
