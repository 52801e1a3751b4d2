using System;
using UnityEngine;

/// <summary>
/// Plays the Flash (LWF) animations of the UI on its object: the buttons' glows, the stars, the check-in
/// mark and the eggs. Each load adds an LWFObject with the animation at its Resources path under mSWF_PATH.
/// </summary>
public class MHUISwfLoad : MonoBehaviour
{
	public const string mSWF_PATH = "Swf/";

	public void loadStartblink()
	{
		load("startblink/startblink");
	}

	public void loadQiandao()
	{
		load("qiandao/qiandao");
	}

	public void loadBtnMoxian()
	{
		load("btn_moxian/btn_moxian");
	}

	public void loadBtnActivity()
	{
		load("btn_activity/btn_activity");
	}

	public void loadBtnRank()
	{
		load("btn_rank/btn_rank");
	}

	public void loadBtnShop()
	{
		load("btn_shop/btn_shop");
	}

	public void loadBtnTask()
	{
		load("btn_task/btn_task");
	}

	public void loadNormalGoldEgg()
	{
		load("gold_egg/gold_egg_normal");
	}

	public void loadNormalJewelEgg()
	{
		load("jewel_egg/jewel_egg_normal");
	}

	// The egg breaking open; the callback gets the animation to hang its frame events on.
	public void loadOpenGoldEgg(Action<LWFObject> callback)
	{
		LWFObject lwf = load("gold_egg/gold_egg_open");
		if (callback != null)
		{
			callback(lwf);
		}
	}

	public void loadOpenJewelEgg(Action<LWFObject> callback)
	{
		LWFObject lwf = load("jewel_egg/jewel_egg_open");
		if (callback != null)
		{
			callback(lwf);
		}
	}

	private LWFObject load(string name)
	{
		LWFObject lwf = gameObject.AddComponent<LWFObject>();
		lwf.Load(mSWF_PATH + name);
		return lwf;
	}
}
