/*
 * Shows the result of one egg smash: the reward's icon and a "type x number" label. These are
 * revealed either at once or after an egg-opening animation finishes. init picks the path from
 * _type. On the animation paths, LoadCallBack hooks EndOfFrame on the loaded movie, and EndOfFrame
 * removes the animation, reveals the reward and plays the effect and sound. close hides the panel
 * through the UI manager and stops the effect.
 */
using LWF;
using UnityEngine;

public class MHUIEggFrenzyShow : MHGameObject
{
	public GameObject mRewardObj;
	public UISprite mItemSp;
	public UILabel mContentLab;
	
	public GameObject mSwfObj;
	public GameEffectController mUI_Effect;
	
	public MHUIEggFrenzyShow()
	{
		
	}
	
	/// <summary>
	/// Hides the reward first so that on the animation paths it only appears once EndOfFrame runs.
	/// </summary>
	public void init(int _type,UIInfo.EggFrenzyNode _eggFrenzyNode)
	{
		NGUITools.SetActive(mRewardObj,false);
		// A type string not listed here leaves the icon with whatever sprite it already had.
		switch(_eggFrenzyNode.Type)
		{
		case "金币":
			mItemSp.spriteName = "8888gold";
			break;
		case "补签卡":
			mItemSp.spriteName = "buqian3";
			break;
		case "随机道具":
			mItemSp.spriteName = "random_prop";
			break;
		case "复活币":
			mItemSp.spriteName = "revive";
			break;
		case "恶魔碎片":
			mItemSp.spriteName = "devil_chip";
			break;
		case "天使碎片":
			mItemSp.spriteName = "angel_chip";
			break;
		default: 
			break;
		}
		mItemSp.MakePixelPerfect();
		mContentLab.text = _eggFrenzyNode.Type + "x"+ _eggFrenzyNode.Number;
		// 0 plays the gold egg opening, 10 reveals the reward with no animation, and every other
		// value plays the jewel egg opening.
		if(_type == 0){
			MHUISwfLoad _goldEgg = MHWidget.addChild<MHUISwfLoad>(mSwfObj);
			_goldEgg.name = "_goldEgg";
			_goldEgg.transform.localPosition = Vector3.zero;
			_goldEgg.loadOpenGoldEgg(LoadCallBack);
		}else if(_type == 10)
		{
			NGUITools.SetActive(mRewardObj,true);
			if(mUI_Effect != null)
			{
				NGUITools.SetActive(mUI_Effect.gameObject,true);
				mUI_Effect.play();
			}
			if(AudioManager.SharedInstance != null)
			{
				AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_fireworks3);
			}
		}else
		{
			MHUISwfLoad _jewelEgg = MHWidget.addChild<MHUISwfLoad>(mSwfObj);
			_jewelEgg.name = "_jewelEgg";
			_jewelEgg.transform.localPosition = Vector3.zero;
			_jewelEgg.loadOpenJewelEgg(LoadCallBack);
		}
	}
	private void LoadCallBack(LWFObject _lwfobject)
	{
		_lwfobject.AddEventHandler("EndOfFrame",EndOfFrame);
	}
	
	private void EndOfFrame(Movie movie,Button button)
	{
		// Destroys every child of mSwfObj, including the egg animation init added, so the next
		// smash starts from an empty holder.
		for(int i = 0;i < mSwfObj.transform.childCount;i++)
		{
			GameObject _temp = mSwfObj.transform.GetChild(i).gameObject;
			GameObject.Destroy(_temp);
		}
		
		NGUITools.SetActive(mRewardObj,true);
		if(mUI_Effect != null)
		{
			NGUITools.SetActive(mUI_Effect.gameObject,true);
			mUI_Effect.play();
		}
		//播放音效
		if(AudioManager.SharedInstance != null)
		{
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_fireworks3);
		}
	}
	
	/**
	 * 设置砸蛋奖励界面隐藏
	 */
	public void close()
	{
		MHUIManager.mSharedInstance.showEggFrenzyShow(false);
		if(mUI_Effect != null)
		{
			mUI_Effect.stop();
		}
	}
}
