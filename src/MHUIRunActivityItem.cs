/*
 * Shows one run-activity task row and lets the player claim its rewards. mRunActivityNode must be
 * set before initItem runs, because the row's progress is looked up by that node's Id in the
 * player's saved activity table. refreshBtnState maps the stored "isFinish" string to one of three
 * looks. getReward credits the listed awards, marks the entry "2", saves, and shows a fading tip.
 */
using UnityEngine;
using System.Collections;

public class MHUIRunActivityItem : MHGameObject {
	public  GameObject mProgressBar;
	public  GameObject mGetBtn;
	public UISprite mDoingSp;
	public UISprite mFinishSp;
	public UIFilledSprite mProgressSp;
	public UILabel mProgressLab;
	public UIInfo.TaskRunNode mRunActivityNode;
	
	public void initItem(){
		float goal = float.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.activity[mRunActivityNode.Id] as Hashtable)["Goal"].ToString());
		float limit = float.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.activity[mRunActivityNode.Id] as Hashtable)["Limit"].ToString());
		// Progress is Goal over Limit, both parsed as floats. For example, Goal 3 and Limit 10
		// give a fill of 0.3 and the label "3/10".
		mProgressSp.fillAmount = goal / limit;
		mProgressLab.text = goal + "/" + limit;
		refreshBtnState();
	}
	
	public void refreshBtnState(){
		string isFinish = (PlayerInfoData.getInstance.mPlayerInfoNode.activity[mRunActivityNode.Id] as Hashtable)["isFinish"].ToString();
		// "0" shows the in-progress sprite, and "1" shows only the claim button. Any other value,
		// including the "2" written by getReward, shows the finished sprite.
		if(isFinish.Equals("0")){
			NGUITools.SetActive(mGetBtn,false);
			mDoingSp.enabled = true;
			mFinishSp.enabled = false;
		}else if(isFinish.Equals("1")){
			NGUITools.SetActive(mGetBtn,true);
			mDoingSp.enabled = false;
			mFinishSp.enabled = false;
		}else{
			NGUITools.SetActive(mGetBtn,false);
			mDoingSp.enabled = false;
			mFinishSp.enabled = true;
		}
	}
	
	public void getReward(){
		int len = mRunActivityNode.Award.Count;
		string awardNum = string.Empty;
		// Only award types "1" (gold), "4" and "5" are credited, and they are the only ones added
		// to the tip text. For example, awards of type 1 with Number 100 and type 5 with Number 1
		// add 100 gold and 1 coin. Only gold refreshes a visible label.
		for (int i = 0; i < len; i++) {
			string type = (mRunActivityNode.Award[i] as Hashtable)["Type"].ToString();
			if(type.Equals("1")){
				PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) +
				                                                                 int.Parse((mRunActivityNode.Award[i] as Hashtable)["Number"].ToString()));
				MHUIManager.mSharedInstance.mActivityView.mCoinLabel.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
				awardNum = awardNum + " 金币*" + (mRunActivityNode.Award[i] as Hashtable)["Number"].ToString();
			}else if(type.Equals("4")){
				PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) +
				                                                                           int.Parse((mRunActivityNode.Award[i] as Hashtable)["Number"].ToString()));
				awardNum = awardNum + " 补签卡*" + (mRunActivityNode.Award[i] as Hashtable)["Number"].ToString();
			}else if(type.Equals("5")){
				PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) +
				                                                                              int.Parse((mRunActivityNode.Award[i] as Hashtable)["Number"].ToString()));
				awardNum = awardNum + " 复活币*" + (mRunActivityNode.Award[i] as Hashtable)["Number"].ToString();
			}
		}
		(PlayerInfoData.getInstance.mPlayerInfoNode.activity[mRunActivityNode.Id] as Hashtable)["isFinish"] = "2";
		PlayerInfoData.getInstance.savePlayerInfo();
		refreshBtnState();
		
		MHUIManager.mSharedInstance.showRewardsTips("[FFFF00]领取[00ff00]" + awardNum + "[FFFF00]!",true,250);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject,null,string.Empty,new Vector3(0,-10,-20),new Vector3(0,10,-20),2.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject,this.gameObject,"destory",new Color(1,1,1,1),new Color(1,1,1,0),3.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject,this.gameObject,"destory",new Color(1,1,1,1),new Color(1,1,1,0),2.0f);
		Umeng.Analytics.Event("奔跑活动任务" + mRunActivityNode.Id,mRunActivityNode.Id);
	}
	
	public void destory(){
		MHUIManager.mSharedInstance.showRewardsTips(string.Empty,false,320);
	}
}
