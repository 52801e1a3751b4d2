using UnityEngine;

/// <summary>
/// Makes sprites from an atlas prefab.
/// </summary>
public class MHSprite
{
	// A new sprite under the parent, drawn above the widgets there, from the atlas at the Resources path.
	public static UISprite spriteWithTexture(GameObject parent, string atlasPath, string spriteName)
	{
		UISprite sprite = NGUITools.AddWidget<UISprite>(parent);
		GameObject atlas = MHResourceCache.getInstance.objects(atlasPath) as GameObject;
		if (atlas != null)
		{
			sprite.atlas = atlas.GetComponent<UIAtlas>();
		}
		sprite.spriteName = spriteName;
		sprite.MakePixelPerfect();
		return sprite;
	}
}
