/*
 * Shows the player's current points task and its rewards, and handles claiming the rewards and
 * paying gold to skip a task. The player's progress in PlayerInfoData.integralTask is matched by
 * Id against UIDataControl.mIntegralTaskTable. updateTaskContent must run before updateAward or
 * giveAward, because it sets mTaskScoreNode, which those two read. Every change to player data is
 * saved through savePlayerInfo and then redrawn with updateView.
 */
using UnityEngine;
using System.Collections;

public class MHUIScoreTaskView : MHGameObject 
{
	/// <summary>
	/// Task rows, filled by index from the configured tasks and the player's task states.
	/// </summary>
	public System.Collections.Generic.List<MHUIScoreTaskItem> mScoreTaskItems=new System.Collections.Generic.List<MHUIScoreTaskItem>();

	/// <summary>
	/// Reward slots, laid out by updateAward according to how many rewards are configured.
	/// </summary>
	public  System.Collections.Generic.List<MHUIScoreAwardItem> mScoreAwardItems=new System.Collections.Generic.List<MHUIScoreAwardItem>();

	public GameObject mGetAwardBtn;

	public UISprite mUnGetSp;

	/// <summary>
	/// Configured entry for the player's current task Id. updateTaskContent sets it, and the award
	/// and skip methods read it.
	/// </summary>
	private UIInfo.TaskScoreNode mTaskScoreNode;

	/// <summary>
	/// True when the last scan found no unfinished task and the claim button was shown. It blocks
	/// the skip dialog.
	/// </summary>
	private bool mIsFinish;

	public void updateView()
	{
		updateTaskContent();
		updateAward();
	}

	public void updateTaskContent()
	{
		// Wraps the player's saved progress. Its Id selects the configured task set on the next
		// line.
		UIInfo.playerInfoIntegralTaskNode PlayerInfoIntegralTaskNode=new UIInfo.playerInfoIntegralTaskNode(PlayerInfoData.getInstance.mPlayerInfoNode.integralTask);
		mTaskScoreNode=new UIInfo.TaskScoreNode((Hashtable)UIDataControl.getInstance.mIntegralTaskTable[PlayerInfoIntegralTaskNode.Id]);
		// The first "0" (unfinished) state ends the scan with the button hidden. Otherwise the
		// last task's state wins: "1","1" shows the claim button, and a final state such as "2"
		// hides both the button and the sprite.
		int count=PlayerInfoIntegralTaskNode.Task.Count;
		for(int j=0;j<count;++j)
		{
			if(((Hashtable)PlayerInfoIntegralTaskNode.Task[j])["isFinish"].Equals("0"))
			{
				NGUITools.SetActive(mGetAwardBtn.gameObject,false);
				mUnGetSp.enabled=true;
				mIsFinish=false;
				break;
			}
			else if(((Hashtable)PlayerInfoIntegralTaskNode.Task[j])["isFinish"].Equals("1"))
			{
				NGUITools.SetActive(mGetAwardBtn.gameObject,true);
				mUnGetSp.enabled=false;
				mIsFinish=true;
			}
			else
			{
				NGUITools.SetActive(mGetAwardBtn.gameObject,false);
				mIsFinish=false;
				mUnGetSp.enabled=false;
			}
		}
		// Index i reads both the configured task list and the player's task list, so neither may
		// be shorter than mScoreTaskItems.
		int TaskCount=mScoreTaskItems.Count;
		for(int i=0;i<TaskCount;++i)
		{
			mScoreTaskItems[i].mTaskItemNode=new UIInfo.TaskItemNode((Hashtable)mTaskScoreNode.Task[i]);
			mScoreTaskItems[i].mPlayerInfoTaskScoreNode=new UIInfo.PlayerInfoTaskScoreNode((Hashtable)PlayerInfoIntegralTaskNode.Task[i]);
			mScoreTaskItems[i].updateView();
		}
	}

	/// <summary>
	/// With one reward, only the first slot is shown, at x=-80. Otherwise every slot is shown at
	/// -150+i*140 (i=0 → -150, i=1 → -10, i=2 → 130) and reads Award[i], so the reward list must be
	/// at least as long as the slot list.
	/// </summary>
	public void updateAward()
	{
		int score_count=mScoreAwardItems.Count;
		int award_count=mTaskScoreNode.Award.Count;
		for(int i=0;i<score_count;i++)
		{
			if(award_count==1)
			{
				if(i==0)
				{
					NGUITools.SetActive(mScoreAwardItems[i].gameObject,true);
					mScoreAwardItems[i].gameObject.transform.localPosition=new Vector3(-80.0f,0,0);
					mScoreAwardItems[i].mTaskScoreAwardNode=new UIInfo.TaskScoreAwardNode((Hashtable)mTaskScoreNode.Award[i]);
					mScoreAwardItems[i].updateItem();
				}
				else
				{
					NGUITools.SetActive(mScoreAwardItems[i].gameObject,false);
				}
			}
			else
			{
				NGUITools.SetActive(mScoreAwardItems[i].gameObject,true);
				mScoreAwardItems[i].gameObject.transform.localPosition=new Vector3(-150.0f+i*140.0f,0,0);
				mScoreAwardItems[i].mTaskScoreAwardNode=new UIInfo.TaskScoreAwardNode((Hashtable)mTaskScoreNode.Award[i]);
				mScoreAwardItems[i].updateItem();
			}
		}
	}

	/// <summary>
	/// Adds each reward to the player's stored counters, then moves the task on or closes it out,
	/// saves, redraws and shows a fading tip.
	/// </summary>
	public void giveAward()
	{
		int award_count=mTaskScoreNode.Award.Count;
		string award="";
		for(int i=0;i<award_count;i++)
		{
			UIInfo.TaskScoreAwardNode sa_node=new UIInfo.TaskScoreAwardNode((Hashtable)mTaskScoreNode.Award[i]);
			switch(sa_node.Type)
			{
			case "Gold":
				// Counters are stored as strings, so each one is parsed, added to and written
				// back: a gold value of "500" plus a Number of "200" becomes "700".
				PlayerInfoData.getInstance.mPlayerInfoNode.gold=""+(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold)+int.Parse(sa_node.Number));
				MHUIManager.mSharedInstance.mTaskView.mGoldNum.text=PlayerInfoData.getInstance.mPlayerInfoNode.gold;
				// Builds the text shown in the reward tip on the next steps.
				award=award+" 金币*"+sa_node.Number;

				Umeng.GA.Bonus("积分任务奖励金币",int.Parse(sa_node.Number), 0, Umeng.GA.BonusSource.玩家赠送);
				break;
			case "Qian":
				PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount=""+(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount)+int.Parse(sa_node.Number));
				award=award+" 补签卡*"+sa_node.Number;
				Umeng.GA.Bonus("积分任务奖励补签卡",int.Parse(sa_node.Number), 0, Umeng.GA.BonusSource.玩家赠送);
				break;
			case "Fuhuo":
				PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin=""+(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin)+int.Parse(sa_node.Number));
				award=award+" 复活币*"+sa_node.Number;
				Umeng.GA.Bonus("积分任务奖励复活币",int.Parse(sa_node.Number), 0, Umeng.GA.BonusSource.玩家赠送);
				break;
			default:
				break;
			}

		}

		UIInfo.playerInfoIntegralTaskNode currentinpdata=new UIInfo.playerInfoIntegralTaskNode(PlayerInfoData.getInstance.mPlayerInfoNode.integralTask);
		// The next task set is the current Id plus one, so "3" looks up "4".
		string key=""+(int.Parse(currentinpdata.Id)+1);
		if(UIDataControl.getInstance.mIntegralTaskTable[key]!=null)
		{
			// Moving to the next set resets every task to unfinished with zero progress.
			PlayerInfoData.getInstance.mPlayerInfoNode.integralTask["Id"]=key;
			int count=currentinpdata.Task.Count;
			for(int i=0;i<count;i++)
			{
				((Hashtable)((ArrayList)PlayerInfoData.getInstance.mPlayerInfoNode.integralTask["Task"])[i])["isFinish"]="0";
				((Hashtable)((ArrayList)PlayerInfoData.getInstance.mPlayerInfoNode.integralTask["Task"])[i])["Goal"]="0";
			}

		}
		else
		{
			// When there is no next set, every task is marked "2". updateTaskContent then hides
			// both the claim button and the sprite.
			int count=currentinpdata.Task.Count;
			for(int i=0;i<count;i++)
			{
				((Hashtable)((ArrayList)PlayerInfoData.getInstance.mPlayerInfoNode.integralTask["Task"])[i])["isFinish"]="2";
			}
		}
		PlayerInfoData.getInstance.savePlayerInfo();
		// Runs after the data changes, so the view shows the new set or the closed state.
		updateView();
		
		TaskControl.getInstance.mCurrentScoreTasks.Clear();
		// Rebuilds the tracked score tasks from the updated player data.
		TaskControl.getInstance.mCurrentScoreTasks=TaskFactory.getInstance.initCurrentScoreTasks();
		MHUIManager.mSharedInstance.showRewardsTips("[FFFF00]领取[00ff00]"+award+"[FFFF00]!",true,250.0f);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject,null,"",new Vector3(0,-10,-20),new Vector3(0,10,-20),2.0f);
		// Both fades are passed this object and "destory", the name of the method below that
		// clears the tip.
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject,gameObject,"destory",new Color(1,1,1,1),new Color(1,1,1,0),3.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject,gameObject,"destory",new Color(1,1,1,1),new Color(1,1,1,0),2.0f);
	}

	/// <summary>
	/// Hides the reward tip and resets its offset to 320.
	/// </summary>
	public  void destory()
	{
		MHUIManager.mSharedInstance.showRewardsTips("",false,320.0f);
	}

	public void showJumpTaskDialog()
	{
		// Once the claim button is showing there is nothing left to skip.
		if(mIsFinish)
		{
			return;
		}
		MHUIManager.mSharedInstance.ShowJumpTaskDialog(true);
	}

	public void closeJumpTaskDialog()
	{
		MHUIManager.mSharedInstance.ShowJumpTaskDialog(false);
	}

	/// <summary>
	/// Skips the first unfinished task for 1000 gold. The task is marked done, with its goal set to
	/// the configured Number, in both the saved data and the first tracked score task. If gold is
	/// short, an offer is shown instead.
	/// </summary>
	public void giveUpTask()
	{
		UIInfo.playerInfoIntegralTaskNode currentinpdata=new UIInfo.playerInfoIntegralTaskNode(PlayerInfoData.getInstance.mPlayerInfoNode.integralTask);
		int count=currentinpdata.Task.Count;
		for(int i=0;i<count;i++)
		{
			UIInfo.PlayerInfoTaskScoreNode node=new UIInfo.PlayerInfoTaskScoreNode((Hashtable)currentinpdata.Task[i]);
			if(node.isFinish.Equals("0"))
			{
				// For example, 1500 gold becomes 500. With 999 gold, nothing changes and the else
				// branch runs.
				if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold)>=1000)
				{
					UIInfo.TaskItemNode n=new UIInfo.TaskItemNode((Hashtable)mTaskScoreNode.Task[i]);
					PlayerInfoData.getInstance.mPlayerInfoNode.gold=""+(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold)-1000);
					((Hashtable)((ArrayList)PlayerInfoData.getInstance.mPlayerInfoNode.integralTask["Task"])[i])["isFinish"]="1";
					((Hashtable)((ArrayList)PlayerInfoData.getInstance.mPlayerInfoNode.integralTask["Task"])[i])["Goal"]=n.Number;
					
					
					((Hashtable)(TaskControl.getInstance.mCurrentScoreTasks[0].mTaskInfo as TaskScoreInfo).TaskState[i])["isFinish"]="1";
					((Hashtable)(TaskControl.getInstance.mCurrentScoreTasks[0].mTaskInfo as TaskScoreInfo).TaskState[i])["Goal"]=n.Number;
					
					PlayerInfoData.getInstance.savePlayerInfo();
					updateView();
					MHUIManager.mSharedInstance.mTaskView.mGoldNum.text=PlayerInfoData.getInstance.mPlayerInfoNode.gold;

					Umeng.GA.Buy("跳过积分任务一次", 1, 1000);
				}
				else
				{
					// -1 means the key has never been stored. In that case the new-player dialog
					// is shown in place of the shop prompt.
					int flag=PlayerPrefs.GetInt("newplayergift",-1);
					if(flag==-1)
					{
						MHUIManager.mSharedInstance.showNewPlayerDialog(true);
					}
					else
					{
						MHUIManager.mSharedInstance.showGameTipsView(true);
						MHUIManager.mSharedInstance.mGameTipsView.init("金币不足！是否前往商城购买？");
					}
				}
				// Only the first unfinished task is handled, whether or not it was paid for.
				break;

			}
		}
		closeJumpTaskDialog();

		// Checks again after the skip. This block also runs if no skip happened.
		ArrayList alTask=PlayerInfoData.getInstance.mPlayerInfoNode.integralTask["Task"] as ArrayList;
		int alTaskCount=alTask.Count;

		bool IsAllTaskFinish=true;

		for (int i=0; i<alTaskCount; i++) 
		{
			UIInfo.PlayerInfoTaskScoreNode node=new UIInfo.PlayerInfoTaskScoreNode(alTask[i] as Hashtable);
			if(node.isFinish.Equals("0"))
			{
				IsAllTaskFinish=false;
			}
		}

		if(IsAllTaskFinish==true)
		{
			// Each null check guards the next access, so missing activity data skips the bonus.
			if(GameController.SharedInstance.mUserCommand!=null && GameController.SharedInstance.mUserCommand.activityInfo!=null && GameController.SharedInstance.mUserCommand.activityInfo.activityStatus!=null)
			{
				int count_activityStatus= GameController.SharedInstance.mUserCommand.activityInfo.activityStatus.Count;
				
				bool flagg=false;
				
				for(int i=0;i<count_activityStatus;i++)
				{	
					// The bonus applies only when activity "1006" is in the status list.
					if(GameController.SharedInstance.mUserCommand.activityInfo.activityStatus[i].activity_id.Equals("1006"))
					{
						flagg=true;
					}						
				}
				
				if(flagg==true)
				{
					int prop3_new=PlayerPrefs.GetInt("prop3_new",0);
					// prop3_new caps the bonus at two grants: it goes from 0 to 1, then to 2, and
					// after that prop3 stops increasing.
					if(prop3_new<2)
					{
						PlayerPrefs.SetInt("prop3_new",++prop3_new);
						
						int prop3=PlayerPrefs.GetInt("prop3",0);
						PlayerPrefs.SetInt("prop3",++prop3);
					}						
				}
				
			}
		}

	}
}
