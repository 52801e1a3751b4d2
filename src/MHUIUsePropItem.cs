using UnityEngine;
using System.Collections;

/// <summary>
/// A row of the pre-run prop panel: one initial prop (InitialProp table), how many the player has
/// (prop[Id]["Number"]), and its use button. Using one takes one the player has, or buys it for
/// Money gold; short of gold, the buy-gold dialog opens. mIsUsed tells the run which props to apply.
/// </summary>
public class MHUIUsePropItem : MHGameObject
{
	public UISprite mIconSp;
	public UILabel mNameLab;
	public UILabel mEffectLab;
	public UILabel mNumberLab;
	public UILabel mPriceLab;
	public GameObject mUsedObj;

	public UIInfo.InitialPropNode mInitialPropNode;

	// 本局已使用
	[HideInInspector]
	public bool mIsUsed = false;

	/// <summary>
	/// 初始化 (each time the panel opens for a run): nothing used yet.
	/// </summary>
	public void initItem(){
		mIsUsed = false;
		switch(mInitialPropNode.Id){
		case "1000":
			mIconSp.spriteName = "boost";
			break;
		case "1001":
			mIconSp.spriteName = "shield";
			break;
		case "1002":
			mIconSp.spriteName = "vacuum";
			break;
		default:
			break;
		}
		mIconSp.MakePixelPerfect();
		mNameLab.text = mInitialPropNode.Name;
		mEffectLab.text = mInitialPropNode.Effect;
		mPriceLab.text = mInitialPropNode.Money + "金币";
		updateItem();
	}

	public void updateItem(){
		mNumberLab.text = "x" + (PlayerInfoData.getInstance.mPlayerInfoNode.prop[mInitialPropNode.Id] as Hashtable)["Number"].ToString();
		NGUITools.SetActive(mUsedObj, mIsUsed);
	}

	/// <summary>
	/// 使用道具 (btn). Once per run.
	/// </summary>
	public void useProp(){
		if(mIsUsed){
			return;
		}
		Hashtable prop = PlayerInfoData.getInstance.mPlayerInfoNode.prop[mInitialPropNode.Id] as Hashtable;
		int number = int.Parse(prop["Number"].ToString());
		if(number > 0){
			prop["Number"] = "" + (number - 1);
			Umeng.GA.Use(mInitialPropNode.Name, 1);
		}else{
			int money = int.Parse(mInitialPropNode.Money);
			if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) < money){
				// Paused as MHUIBuyGoldDialog.closeDialog / MHUIBuyGoldItem expect to undo.
				GameController.SharedInstance.IsPaused = true;
				Time.timeScale = 0;
				MHUIManager.mSharedInstance.mUsePropView.showBuyGoldDialog(true);
				return;
			}
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) - money);
			PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber) + money);
			TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "2", int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber));
			Umeng.GA.Buy(mInitialPropNode.Name, 1, money);
		}
		PlayerInfoData.getInstance.mPlayerInfoNode.todayUseProp = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.todayUseProp) + 1);
		PlayerInfoData.getInstance.savePlayerInfo();
		mIsUsed = true;
		updateItem();
	}
}
