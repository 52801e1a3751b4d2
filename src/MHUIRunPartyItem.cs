/*
 * Shows and settles one stage of a run activity, built from a task definition in mTaskRunNode and
 * the player's progress in mPlayerInfoRunActivityNode. The string isFinish sets the state: "1"
 * means the goal is met and claimable, "0" means not met, and any other value means already
 * claimed. init colors the sprites and fills the title and progress labels for that state, and
 * adds a looping button animation when a claim is possible. getAward moves a "1" entry to "2",
 * adds gold or luckDrawCount to the saved player data and removes the animation. It then shows a
 * fading reward tip whose fades name destory on this object to hide it.
 */
using UnityEngine;
using System.Collections;

public class MHUIRunPartyItem : MHGameObject {

    public UISprite mRoadSp;
    public UISprite mBuildSp;
    public UILabel mContentLab;
    public UILabel mTitleLab;

    public UIInfo.TaskRunNode mTaskRunNode;
    public UIInfo.PlayerInfoRunActivityNode mPlayerInfoRunActivityNode;

    public void init() {

        // Wraps the task Hashtable to read its display name; the target count is read directly
        // from Task["Number"].
        UIInfo.TaskItemNode taskItemNode =  new UIInfo.TaskItemNode(mTaskRunNode.Task);

        if (mPlayerInfoRunActivityNode.isFinish.Equals("1")) {  //条件达标
            // mRoadSp is checked for null before use, while mBuildSp is used unchecked.
            if (mRoadSp != null) {
                mRoadSp.color = Color.white;
            }
            mBuildSp.color = Color.white;
            mTitleLab.text = "[00ff00]点击领取奖励";

            MHButtonAnimate buttonAnimate = null;
            // Reuses an animation already on the title's parent, so repeated init calls do not
            // stack components.
            if (mTitleLab.transform.parent.gameObject.GetComponent<MHButtonAnimate>() != null) {
                buttonAnimate = mTitleLab.transform.parent.gameObject.GetComponent<MHButtonAnimate>();
            } else {
                buttonAnimate = mTitleLab.transform.parent.gameObject.AddComponent<MHButtonAnimate>();
            }

			// These timings loop until getAward destroys the component.
			buttonAnimate.mInterval = 2f;
			buttonAnimate.mDuration = 0.4f;
			buttonAnimate.mIsLoop = true;
            // Example: a Goal of 3 and a Number of "5" end the label with 3/5.
            mContentLab.text = "[00ffff]" + taskItemNode.Name + "："
                + mPlayerInfoRunActivityNode.Goal + "/" + mTaskRunNode.Task["Number"].ToString();

        } else if (mPlayerInfoRunActivityNode.isFinish.Equals("0")) {	//条件未达标
            if (mRoadSp != null) {
                mRoadSp.color = Color.gray;
            }
            mBuildSp.color = Color.gray;
            mTitleLab.text = "[ffffcc]点亮条件";
            // The unmet case colors the current count apart from the target, each color tag closed
            // with [-].
            mContentLab.text = "[00ffff]" + taskItemNode.Name + "："
                + "[-][d9d919]" + mPlayerInfoRunActivityNode.Goal + "[-]" + "[00ffff]/" + mTaskRunNode.Task["Number"].ToString();
        } else {    //奖励已领取
            if (mRoadSp != null) {
                mRoadSp.color = Color.white;
            }
            mBuildSp.color = Color.white;
            mTitleLab.text = "[c0c0c0]已领取奖励";
            mContentLab.text = "[00ffff]" + taskItemNode.Name + "：" + mPlayerInfoRunActivityNode.Goal + "/" + mTaskRunNode.Task["Number"].ToString();
        }
    }

    public void getAward() {
        string mStr = "领取奖励";

        // A null state returns at once with no tip.
        if (mPlayerInfoRunActivityNode.isFinish == null) {
            return;
        }

        if (mPlayerInfoRunActivityNode.isFinish.Equals("1")) {
            // The state changes on this node and in the player's activity table under its Id, so
            // the claimed state is included when the player info is saved below.
            mPlayerInfoRunActivityNode.isFinish = "2";
            (PlayerInfoData.getInstance.mPlayerInfoNode.activity[mPlayerInfoRunActivityNode.Id] as Hashtable)["isFinish"] = "2";

            // init reruns with state "2" and switches the labels to the claimed text; it does not
            // remove the animation, which is done further down.
            init();
            int awardNumber = mTaskRunNode.Award.Count;
            for (int j = 0; j < awardNumber; j++) {
                UIInfo.TaskScoreAwardNode taskScoreAwardNode = new UIInfo.TaskScoreAwardNode(mTaskRunNode.Award[j] as Hashtable);
              // Only award types "1" (gold) and "6" (luckDrawCount) are applied and listed in the
              // tip. Both counters are strings that are parsed, added and written back, so gold
              // "100" plus an award of "20" becomes "120".
              if (taskScoreAwardNode.Type.Equals("1")) {
                    PlayerInfoData.getInstance.mPlayerInfoNode.gold =
                    "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold)
                    + int.Parse(taskScoreAwardNode.Number));
                  mStr = mStr +",[d9d919]金币*"+taskScoreAwardNode.Number;
                } else if (taskScoreAwardNode.Type.Equals("6")) {
                    PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount =
                        "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount)
                        + int.Parse(taskScoreAwardNode.Number));
                    mStr = mStr + ",[d9d919]免费砸蛋*" + taskScoreAwardNode.Number;
                }
            }
            // Saved once, after every award has been applied.
            PlayerInfoData.getInstance.savePlayerInfo();

            if (mTitleLab.transform.parent.gameObject.GetComponent<MHButtonAnimate>() != null) {
                Destroy(mTitleLab.transform.parent.gameObject.GetComponent<MHButtonAnimate>());
            }
            if (mTitleLab.transform.parent.gameObject.GetComponent<TweenScale>() != null) {
                Destroy(mTitleLab.transform.parent.gameObject.GetComponent<TweenScale>());
            }
            // Resets the scale because removing the tween can leave the button at a mid-animation
            // size.
            mTitleLab.transform.parent.gameObject.transform.localScale = new Vector3(1, 1, 1);

        }else if (mPlayerInfoRunActivityNode.isFinish.Equals("0")) {
            mStr = "该任务没有完成，无法领取奖励！";
        }else {
            mStr = "您已领取过该奖励！";
        }

        // Every path except the null return reaches this, so unmet and already claimed items also
        // show a message.
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]" + mStr, true,400f);
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, 0f, -20f), new Vector3(0f, 20f, -20f), 2f);
        // Both fades name destory on this object as their callback, and destory hides the tip.
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory",
            new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory",
         new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2f);

        // The run party gold label is refreshed even when no gold was awarded.
        MHUIManager.mSharedInstance.mRunPartyView.mGoldNumLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
    }

    public void destory() {
        MHUIManager.mSharedInstance.showRewardsTips(string.Empty, false, 320f);
    }
}
