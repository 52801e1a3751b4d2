/*
 * A grade-up reward dialog. mGradeNode must be assigned before init is called. init reads two
 * award entries: Award[0] is shown as a settlement bonus percentage and Award[1] as a gold amount.
 * It shows the next grade's sprites, then adds the gold, raises the grade, saves the player data
 * and refreshes the task view's gold label.
 */
using UnityEngine;
using System.Collections;

public class MHUIGradeDialog : MHGameObject {
	public UISprite mGradeSp;
	public UISprite mGradeTitleSp;

	public UISprite mAwardIcon1;
	public UILabel mAwardLab1;
	public UISprite mAwardIcon2;
	public UILabel mAwardLab2;
	public UIInfo.GradeNode mGradeNode;
	public MHUIGradeDialog(){
	}

	public void init(){
		// Award must hold at least two entries, and both are cast to Hashtable.
		UIInfo.GradeAwardNode _bonusAwardNode = new UIInfo.GradeAwardNode (mGradeNode.Award [0] as Hashtable);
		UIInfo.GradeAwardNode _goldAwardNode = new UIInfo.GradeAwardNode (mGradeNode.Award [1] as Hashtable);

		// The sprite names use gradeLv + 1, read before gradeLv is raised below. For example,
		// gradeLv "2" gives "grade_3".
		mGradeSp.spriteName = "grade_" + (int.Parse (PlayerInfoData.getInstance.mPlayerInfoNode.gradeLv) + 1);
		mGradeTitleSp.spriteName = "title_grade_" + (int.Parse (PlayerInfoData.getInstance.mPlayerInfoNode.gradeLv) + 1);
		mAwardIcon1.spriteName = "add_gold";
		// The bonus is parsed as a fraction and scaled by 100, so "0.05" shows as 5%.
		mAwardLab1.text = "结算+"+float.Parse(_bonusAwardNode.Number) * 100 +"%";
		mAwardIcon2.spriteName = "gold_icon";
		mAwardLab2.text = "x" + _goldAwardNode.Number;
		// Gold is stored as a string and is parsed, summed and written back: "120" plus "30" gives
		// "150". Calling init twice grants the reward twice.
		PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(_goldAwardNode.Number));
		PlayerInfoData.getInstance.mPlayerInfoNode.gradeLv = string.Empty+(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gradeLv) + 1);
		PlayerInfoData.getInstance.mPlayerInfoNode.gradeGoldAdd = _bonusAwardNode.Number;
		// Saving happens after all three fields are updated.
		PlayerInfoData.getInstance.savePlayerInfo ();
		MHUIManager.mSharedInstance.mTaskView.mGoldNum.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
	}

	public void showGradeTips(){
		MHUIManager.mSharedInstance.showGradeTipsDialog (true);
	}

	public void closeDialog(){
		MHUIManager.mSharedInstance.showGradeDialog (false);
	}

}
