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

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
		comp.from = comp.position;
		comp.to = pos;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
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

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
		comp.from = comp.scale;
		comp.to = scale;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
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

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation comp = UITweener.Begin<TweenRotation>(go, duration);
		comp.from = comp.transform.localEulerAngles;
		comp.to = rot.eulerAngles;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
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

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
		comp.from = comp.alpha;
		comp.to = alpha;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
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

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
		comp.from = comp.color;
		comp.to = color;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
