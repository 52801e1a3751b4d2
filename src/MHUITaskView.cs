using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 任务界面: a daily tab (the player's everydayTask rows, each claimed once finished) and a points
/// tab (MHUIScoreTaskView, which claims and skips the points tasks itself).
/// </summary>
public class MHUITaskView : MHGameObject
{
	public UILabel mGoldNum;

	public UICheckbox mDayTaskBtn;
	public UICheckbox mIntegralTaskBtn;

	public GameObject mDayTaskObj;
	public MHUIScoreTaskView mScoreTaskView;

	// 每日任务的行：任务进度、奖励、领取按钮，按下标对应everydayTask
	public List<MHUIScoreTaskItem> mDayTaskItems = new List<MHUIScoreTaskItem>();
	public List<MHUIScoreAwardItem> mDayAwardItems = new List<MHUIScoreAwardItem>();
	public List<GameObject> mDayGetAwardBtns = new List<GameObject>();

	void Update(){
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			back();
		}
	}

	void OnEnable(){
		mGoldNum.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
	}

	/// <summary>
	/// 每日任务页
	/// </summary>
	public void ShowDayTaskView(){
		NGUITools.SetActive(mScoreTaskView.gameObject, false);
		NGUITools.SetActive(mDayTaskObj, true);
		mDayTaskBtn.isChecked = true;
		mIntegralTaskBtn.isChecked = false;
		updateDayTaskView();
	}

	/// <summary>
	/// 积分任务页
	/// </summary>
	public void ShowIntegralTaskView(){
		NGUITools.SetActive(mDayTaskObj, false);
		NGUITools.SetActive(mScoreTaskView.gameObject, true);
		mDayTaskBtn.isChecked = false;
		mIntegralTaskBtn.isChecked = true;
		mScoreTaskView.updateView();
	}

	/// <summary>
	/// Row i shows everydayTask[i]: name, Goal / Number, the award, and the claim button while the
	/// task is finished but not claimed (isFinish "1"; "2" is claimed).
	/// </summary>
	public void updateDayTaskView(){
		ArrayList tasks = PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask;
		int count = tasks.Count;
		for(int i = 0; i < count; i++){
			UIInfo.PlayerInfoEveryDayTaskNode tNode = new UIInfo.PlayerInfoEveryDayTaskNode(tasks[i] as Hashtable);
			UIInfo.EverydayTaskNode eNode = new UIInfo.EverydayTaskNode(UIDataControl.getInstance.mEverydayTaskTable[tNode.Id] as Hashtable);

			mDayTaskItems[i].mTaskItemNode = new UIInfo.TaskItemNode(tNode.Name, eNode.Task["Number"].ToString(), eNode.Task["Type"].ToString());
			mDayTaskItems[i].mPlayerInfoTaskScoreNode = new UIInfo.PlayerInfoTaskScoreNode(tNode.isFinish, tNode.Goal);
			mDayTaskItems[i].updateView();

			// The award row knows "Fuhuo" for revive coins; the daily table calls them "Fuhuobi".
			string type = eNode.Award["Type"].ToString();
			if(type.Equals("Fuhuobi")){
				type = "Fuhuo";
			}
			mDayAwardItems[i].mTaskScoreAwardNode = new UIInfo.TaskScoreAwardNode(eNode.Award["Number"].ToString(), type);
			mDayAwardItems[i].updateItem();

			NGUITools.SetActive(mDayGetAwardBtns[i], tNode.isFinish.Equals("1"));
		}
	}

	/// <summary>
	/// 领取每日任务奖励 (btn: the row's claim button, sent with itself). Gold or revive coins, then the
	/// task is marked "2".
	/// </summary>
	public void getDayTaskAward(GameObject _btn){
		int i = mDayGetAwardBtns.IndexOf(_btn);
		if(i < 0){
			return;
		}
		Hashtable task = PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask[i] as Hashtable;
		UIInfo.PlayerInfoEveryDayTaskNode tNode = new UIInfo.PlayerInfoEveryDayTaskNode(task);
		if(!tNode.isFinish.Equals("1")){
			return;
		}
		UIInfo.EverydayTaskNode eNode = new UIInfo.EverydayTaskNode(UIDataControl.getInstance.mEverydayTaskTable[tNode.Id] as Hashtable);
		string number = eNode.Award["Number"].ToString();
		string award;
		if(eNode.Award["Type"].ToString().Equals("Fuhuobi")){
			PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + int.Parse(number));
			award = " 复活币*" + number;
			Umeng.GA.Bonus("每日任务奖励复活币", int.Parse(number), 0, Umeng.GA.BonusSource.玩家赠送);
		}else{
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(number));
			award = " 金币*" + number;
			Umeng.GA.Bonus("每日任务奖励金币", int.Parse(number), 0, Umeng.GA.BonusSource.玩家赠送);
		}
		task["isFinish"] = "2";
		PlayerInfoData.getInstance.savePlayerInfo();

		mGoldNum.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
		updateDayTaskView();

		MHUIManager.mSharedInstance.showRewardsTips("[FFFF00]领取[00ff00]" + award + "[FFFF00]!", true, 250.0f);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, "", new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2.0f);
	}

	public void destory(){
		MHUIManager.mSharedInstance.showRewardsTips("", false, 320.0f);
	}

	/// <summary>
	/// 关闭界面
	/// </summary>
	public void back(){
		MHUIManager.mSharedInstance.showTaskView(false);
		MHUIManager.mSharedInstance.showLoginView(true);
	}
}
