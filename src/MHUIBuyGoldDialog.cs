/*
 * Fills a two-item gold purchase dialog from the GoldStore list in the normal store table. Paying
 * players see entries 0 and 2, and others see entry 1 plus entry 3 or 4 chosen at random.
 * closeDialog hides the dialog through the use-prop view and resets both the pause flag and the
 * time scale.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 商店购买金币的对话框
/// </summary>
public class MHUIBuyGoldDialog : MHGameObject
{
	[HideInInspector]
	public bool mIsPayPlayer;
	
	public List<MHUIBuyGoldItem> mItems = new List<MHUIBuyGoldItem>();

	void Start(){
	}
	
	void Update(){
		
	}

	/// <summary>
	/// 初始化界面
	/// </summary>
	public void initDialog(){
		if(mIsPayPlayer){
			//是付费玩家
			mItems[0].mGoldStoreItemNode = new UIInfo.GoldStoreItemNode(
				((UIDataControl.getInstance.mStoreInfoNormalTable["GoldStore"] as ArrayList)[0] as Hashtable));
			mItems[0].initItem();
			mItems[1].mGoldStoreItemNode = new UIInfo.GoldStoreItemNode(
				((UIDataControl.getInstance.mStoreInfoNormalTable["GoldStore"] as ArrayList)[2] as Hashtable));
			mItems[1].initItem();
		}else{
			//非付费玩家
			mItems[0].mGoldStoreItemNode = new UIInfo.GoldStoreItemNode(
				((UIDataControl.getInstance.mStoreInfoNormalTable["GoldStore"] as ArrayList)[1] as Hashtable));
			mItems[0].initItem();

			// Integer Random.Range excludes the upper bound, so this yields 3 or 4.
			int getIndex = UnityEngine.Random.Range(3,5);
			mItems[1].mGoldStoreItemNode = new UIInfo.GoldStoreItemNode(
				((UIDataControl.getInstance.mStoreInfoNormalTable["GoldStore"] as ArrayList)[getIndex] as Hashtable));
			mItems[1].initItem();

		}
	}
	
	public void closeDialog(){
		MHUIManager.mSharedInstance.mUsePropView.showBuyGoldDialog(false);
		GameController.SharedInstance.IsPaused = false;
		Time.timeScale = 1;
	}
}
