/*
 * Shows the exit prompt with a bounce-in scale, closes it, or sends the player to one of three
 * views. goTo first runs goWhere, which overwrites mGoWhere from player data, then hides the
 * prompt and opens the chosen view. exitGame stores the last time before quitting.
 */
using UnityEngine;
using System.Collections;

public class MHUIExitGameView : MHGameObject {
	
	/** 中间物体 */
	public GameObject mMiddleObj;
	
	public enum GoWhere{
		RunParty = 0,
		EggFrenzy,
		Shop
	}
	
	public GoWhere mGoWhere = GoWhere.Shop;
	
	void OnEnable(){
		MHAnimate.scaleTo(mMiddleObj, null, string.Empty, new Vector3(0.8f, 0.8f, 1f), new Vector3(1f, 1f, 1f), 0.5f, UITweener.Method.BounceIn);
	}
	
	/** 关闭提示 */
	public void close(){
		MHUIManager.mSharedInstance.showExitGameView(false);
	}
	
	/** 跳转 */
	public void goTo(){
		goWhere();
		
		MHUIManager.mSharedInstance.showExitGameView(false);
		
		if(mGoWhere == GoWhere.RunParty){
			MHUIManager.mSharedInstance.mLoginView.showRunPartyView();
		}else if(mGoWhere == GoWhere.EggFrenzy){
			MHUIManager.mSharedInstance.mLoginView.showEggFrenzyView();
		}else{
			MHUIManager.mSharedInstance.mLoginView.showShop();
		}
	}
	
	
	/** 检查跳转到哪里 */
	public void goWhere(){
		// Any activity node with isFinish "0" picks RunParty and stops the scan. Otherwise a
		// luckDrawCount other than "0" picks EggFrenzy, and Shop is the fallback.
		foreach (System.Collections.DictionaryEntry de in PlayerInfoData.getInstance.mPlayerInfoNode.activity){
			UIInfo.PlayerInfoRunActivityNode node = new UIInfo.PlayerInfoRunActivityNode(PlayerInfoData.getInstance.mPlayerInfoNode.activity[de.Key.ToString()] as Hashtable);
			if(node.isFinish.Equals("0")){
				mGoWhere = GoWhere.RunParty;
				return;
			}
		}
		
		if(!PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount.Equals("0")){
			mGoWhere = GoWhere.EggFrenzy;
			return;
		}
		
		mGoWhere = GoWhere.Shop;
	}
	
	/** 退出游戏 */
	public void exitGame(){
		// Both branches save mLastTime, cast to int so any fraction is dropped, under the same
		// key. Channel "0" quits through Unity; every other channel hands the exit to the Android
		// bridge.
		if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")){
			PlayerPrefs.SetInt("moxianlibao_time", (int)MHUIManager.mSharedInstance.mLoginView.mLastTime);
			Application.Quit();
		}else{
			PlayerPrefs.SetInt("moxianlibao_time", (int)MHUIManager.mSharedInstance.mLoginView.mLastTime);
			UnityCallAndroid.getInstance().onExit();
			
		}
	}
}
