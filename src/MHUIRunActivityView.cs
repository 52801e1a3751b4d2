/*
 * Switches between the run-activity list and its rules page. Before binding each row, the list
 * counts the daily tasks whose isFinish is not "0" and reports that count to the task system.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MHUIRunActivityView : MHGameObject {
	public GameObject mActivityObj;
	public GameObject mRuleObj;
	public UICheckbox mActivityBtn;
	public List<MHUIRunActivityItem> mItems = new List<MHUIRunActivityItem>();
	
	//初始化
	public void init(){
		int len = PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask.Count;
		int sum = 0;
		for (int i = 0; i < len; i++) {
			if(!new UIInfo.PlayerInfoEveryDayTaskNode(PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask[i] as Hashtable).isFinish.Equals("0")){
				sum = sum + 1;
			}
		}
		// Reports the count under the Activity category with id "42".
		TaskControl.getInstance.updateTask(TaskInfo.Category.Activity,"42",sum);
		// 第i行显示奔跑活动表的第i项
		for (int i = 0; i < mItems.Count; i++) {
			// Row i takes entry i of mRunPartyArray, so that array must have at least as many
			// entries as there are rows.
			mItems[i].mRunActivityNode = new UIInfo.TaskRunNode(UIDataControl.getInstance.mRunPartyArray[i] as Hashtable);
			mItems[i].initItem();
		}
	}
	
	public void showRunList(){
		// Both toggles do nothing unless both panels are assigned; showRunList also rebuilds every
		// row.
		if(mActivityObj != null && mRuleObj != null){
			NGUITools.SetActive(mActivityObj,true);
			NGUITools.SetActive(mRuleObj,false);
			mActivityBtn.isChecked = true;
			init();
		}
	}
	
	public void showRule(){
		if(mActivityObj != null && mRuleObj != null){
			NGUITools.SetActive(mActivityObj,false);
			NGUITools.SetActive(mRuleObj,true);
		}
	}
}
