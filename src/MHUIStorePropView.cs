using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 商城道具页: one MHUIStorePropItem per PropStore row, in the table's order.
/// </summary>
public class MHUIStorePropView : MHGameObject
{
	public List<MHUIStorePropItem> mPropItems = new List<MHUIStorePropItem>();

	/// <summary>
	/// 初始化界面: gives row i the PropStore row i. Needs at least as many rows as PropStore has.
	/// </summary>
	public void initView(){
		ArrayList propStore = UIDataControl.getInstance.mStoreInfoNormalTable["PropStore"] as ArrayList;
		int count = propStore.Count;
		for(int i = 0; i < count; i++){
			mPropItems[i].mPropStoreNode = new UIInfo.PropStoreNode(propStore[i] as Hashtable);
		}
		updateView();
	}

	/// <summary>
	/// 刷新界面: re-reads the player's store state (level, bought) into every row.
	/// </summary>
	public void updateView(){
		int count = (UIDataControl.getInstance.mStoreInfoNormalTable["PropStore"] as ArrayList).Count;
		for(int i = 0; i < count; i++){
			mPropItems[i].init();
		}
	}
}
