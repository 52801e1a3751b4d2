using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The spinning "loading" marks shown while a request is out: one per key (the request's SendPro id),
/// put under a parent by addWithKey and taken away by removeWithKey.
/// </summary>
public class RotateLoadingControl
{
	private static RotateLoadingControl mInstance;

	public static RotateLoadingControl getInstance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new RotateLoadingControl();
			}
			return mInstance;
		}
	}

	private Dictionary<string, GameObject> mLoadings = new Dictionary<string, GameObject>();

	// Shows a spinner under the parent at the local position; a spinner already shown for the key is replaced.
	public void addWithKey(GameObject parent, string key, Vector3 position)
	{
		removeWithKey(key);
		UISprite sprite = MHSprite.spriteWithTexture(parent, MHConstant.mUI_ATLAS_PREFAB_PATH + "mh_common_ui", "loading");
		sprite.name = "RotateLoading_" + key;
		sprite.transform.localPosition = position;
		TweenRotation tween = UITweener.Begin<TweenRotation>(sprite.gameObject, 1f);
		tween.from = Vector3.zero;
		tween.to = new Vector3(0f, 0f, -360f);
		tween.style = UITweener.Style.Loop;
		mLoadings[key] = sprite.gameObject;
	}

	public void removeWithKey(string key)
	{
		GameObject loading;
		if (mLoadings.TryGetValue(key, out loading))
		{
			mLoadings.Remove(key);
			if (loading != null)
			{
				Object.Destroy(loading);
			}
		}
	}
}
