// Stand-in for NGUI 2.x (UI library): UISprite and its sliced and filled kinds. They hold the atlas, the
// sprite name and (filled) the fill amount; nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = "";
}

public class UISlicedSprite : UISprite
{
}

public class UIFilledSprite : UISprite
{
	float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}
