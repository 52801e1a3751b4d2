// Stand-in for NGUI 2.x (UI library): the tweens the game uses. TweenPosition, TweenScale and TweenRotation
// move the local transform; TweenAlpha and TweenColor change the widgets on the object and under it.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 position
	{
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		position = from * (1f - factor) + to * factor;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 scale
	{
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		scale = from * (1f - factor) + to * factor;
	}
}

// Turns through the Euler angles between from and to, so a turn of more than 360 degrees spins all the way.
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localEulerAngles = from * (1f - factor) + to * factor;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	// The alpha of the first widget on the object or under it; setting it sets every such widget.
	public float alpha
	{
		get
		{
			UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);
			return widgets.Length > 0 ? widgets[0].alpha : 1f;
		}
		set
		{
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true)) w.alpha = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		alpha = Mathf.Lerp(from, to, factor);
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	// The color of the first widget on the object or under it; setting it sets every such widget.
	public Color color
	{
		get
		{
			UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);
			return widgets.Length > 0 ? widgets[0].color : Color.white;
		}
		set
		{
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true)) w.color = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		color = Color.Lerp(from, to, factor);
	}
}
