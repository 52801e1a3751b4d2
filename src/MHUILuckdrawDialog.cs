/*
 * Shows the lottery result. init pops the middle panel in with a bounce, fills one reward item per
 * id from the turntable table, and plays the effect and firework sound when present. close stops
 * the effect and hides the dialog through the UI manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 抽奖结果对话框
/// </summary>
public class MHUILuckdrawDialog : MHGameObject
{
	public GameObject mMiddleObj;
	public List<MHUILuckdrawRewardItem> mLuckdrawRewardItem = new List<MHUILuckdrawRewardItem>();
	
	public GameEffectController mUI_Effect;
	
	public void init(List<string> _ids) {
		MHAnimate.scaleTo(mMiddleObj, null,string.Empty, new Vector3(0.8f, 0.8f, 1f), new Vector3(1f, 1f, 1f), 0.5f, UITweener.Method.BounceIn);
		
		int count = _ids.Count;
		// Item i shows id i, so the list needs at least as many items as ids or indexing throws.
		// Items past the id count keep their earlier contents.
		for (int i = 0; i < count; i++) {
			UIInfo.LuckTurntableNode luckTurntableNode = new UIInfo.LuckTurntableNode(UIDataControl.getInstance.mLuckTurntableTable[_ids[i]] as System.Collections.Hashtable);
			mLuckdrawRewardItem[i].init(luckTurntableNode);
		}
		if(mUI_Effect)
		{
			NGUITools.SetActive(mUI_Effect.gameObject, true);
			mUI_Effect.play();
		}
		if(AudioManager.SharedInstance != null)
		{
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_fireworks3, 1f, 1f); 
		}
	}
	
	//关闭
	public void close() {
		if(mUI_Effect)
		{
			mUI_Effect.stop();
		}
        MHUIManager.mSharedInstance.showLuckdrawDialog(false);
	}
}
