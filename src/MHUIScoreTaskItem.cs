/*
 * Shows one score task's name, its "Goal / Number" progress, a status sprite, and a fill bar.
 */
using UnityEngine;

public class MHUIScoreTaskItem : MHGameObject {
	public  UILabel mIntroLab;
	public  UILabel mPlanLab;
	public  UISprite mFinishSp;
	public  UIFilledSprite mFilledSp;
	public UIInfo.TaskItemNode mTaskItemNode;
	public UIInfo.PlayerInfoTaskScoreNode mPlayerInfoTaskScoreNode;
	
	public void updateView(){
		mIntroLab.text = mTaskItemNode.Name;
		mPlanLab.text = mPlayerInfoTaskScoreNode.Goal + " / " + mTaskItemNode.Number;
		// Only "0" counts as in progress; every other value shows the finished sprite.
		if(mPlayerInfoTaskScoreNode.isFinish.Equals("0")){
			mFinishSp.spriteName = "go_ahead_label";
			mFinishSp.MakePixelPerfect();
		}else{
			mFinishSp.spriteName = "finish";
			mFinishSp.MakePixelPerfect();
		}
		// For example, Goal 40 and Number 100 give a fill of 0.4.
		mFilledSp.fillAmount = float.Parse(mPlayerInfoTaskScoreNode.Goal) / float.Parse(mTaskItemNode.Number);
	}
}
