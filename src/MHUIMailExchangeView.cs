/*
 * Runs an exchange panel that turns item counts stored on the device into player rewards. init
 * looks for activity id "1006" in GameController's activity list. It then either shows the
 * exchange group with fresh counts or hides it behind mExLab. The counts live only in PlayerPrefs
 * under has_xigua and prop1 to prop4. updateView copies them into the label lists. Each btn method
 * checks those keys, decrements and rewrites them, saves the reward through PlayerInfoData, then
 * calls updateView so the labels match. Every tip shown here uses one move-and-fade sequence, and
 * each fade is given this object and the name "destory".
 */
using UnityEngine;
using System.Collections.Generic;

public class MHUIMailExchangeView : MonoBehaviour {

    /// <summary>
    /// Shown only when the activity check in init succeeds. mExLab is its opposite, so after init
    /// exactly one of the two is active.
    /// </summary>
    public GameObject mGroup;

    public GameObject mExLab;

    /// <summary>
    /// Filled by updateView, where every label in one list gets the same count and an empty list is
    /// skipped. mXuegaoLabs reads prop1, mXIguaLabs reads has_xigua, mBjlLabs reads prop3, mSmtLabs
    /// reads prop2 and mKeleLabs reads prop4.
    /// </summary>
    public  List<UILabel> mXuegaoLabs = new List<UILabel>();

    public List<UILabel> mXIguaLabs = new List<UILabel>();

    public List<UILabel> mBjlLabs = new List<UILabel>();

    public List<UILabel> mSmtLabs = new List<UILabel>();

    public List<UILabel> mKeleLabs = new List<UILabel>();

    /// <summary>
    /// Sets the group and mExLab visibility from the activity list. It calls updateView only on the
    /// path that shows the group, so the labels are not refreshed while the group stays hidden.
    /// </summary>
    public void init() {

        // A null mUserCommand, activityInfo or activityStatus is handled the same way as the
        // activity being absent.
        if( GameController.SharedInstance.mUserCommand !=null &&  GameController.SharedInstance.mUserCommand.activityInfo !=null  && GameController.SharedInstance.mUserCommand.activityInfo.activityStatus!=null  ) {

            int count = GameController.SharedInstance.mUserCommand.activityInfo.activityStatus.Count;

            bool isExchangeListed = false;

            // The loop keeps scanning after a match. A duplicate "1006" entry changes nothing, and
            // an empty list leaves the flag false.
            for (int i = 0; i < count; i++) {
                if( GameController.SharedInstance.mUserCommand.activityInfo.activityStatus[i].activity_id.Equals("1006")) {
                    isExchangeListed = true;
                }
            }

            if( isExchangeListed ) {
                mGroup.SetActive(true);
                mExLab.SetActive(false);
                updateView();
            }else {
                mGroup.SetActive(false);
                mExLab.SetActive(true);
            }

        }else {
            mGroup.SetActive(false);
            mExLab.SetActive(true);
        }

    }

    /// <summary>
    /// Writes each label as the stored count followed by "/1", using 0 when a key was never set.
    /// For example, a stored has_xigua of 3 shows "3/1", so the suffix is fixed text and not a cap.
    /// </summary>
    public void updateView() {

        for (int i = 0; i < mXuegaoLabs.Count; i++) {
            mXuegaoLabs[i].text = PlayerPrefs.GetInt("prop1", 0) + "/1";
        }

        for (int i = 0; i < mXIguaLabs.Count; i++) {
            mXIguaLabs[i].text = PlayerPrefs.GetInt("has_xigua", 0) + "/1";
        }

        for (int i = 0; i < mBjlLabs.Count; i++) {
            mBjlLabs[i].text = PlayerPrefs.GetInt("prop3", 0) + "/1";
        }

        for (int i = 0; i < mSmtLabs.Count; i++) {
            mSmtLabs[i].text = PlayerPrefs.GetInt("prop2", 0) + "/1";
        }

        for (int i = 0; i < mKeleLabs.Count; i++) {
            mKeleLabs[i].text = PlayerPrefs.GetInt("prop4", 0) + "/1";
        }
    }

    /// <summary>
    /// Trades one has_xigua and one prop1 for 3000 gold. With has_xigua 1 and prop1 2, the check
    /// passes, gold "500" becomes "3500", and the keys become 0 and 1, so a second press takes the
    /// failure branch.
    /// </summary>
    public void btn1() {
        int xigua = PlayerPrefs.GetInt("has_xigua", 0);
        int xuegao = PlayerPrefs.GetInt("prop1", 0);

        // Every ingredient must be at least 1. Together with the single decrement below, this
        // keeps these counts from going negative through this method.
        if (xigua > 0 && xuegao > 0) {
            // gold is held as a string, so it is parsed, increased and written back as text before
            // savePlayerInfo persists it.
            PlayerInfoData.getInstance.mPlayerInfoNode.gold = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 3000);
            PlayerInfoData.getInstance.savePlayerInfo();

            xigua--;
            xuegao--;

            PlayerPrefs.SetInt("has_xigua", xigua);
            PlayerPrefs.SetInt("prop1", xuegao);

            // Runs after the SetInt calls so the labels show the reduced counts.
            updateView();

            // The success tip passes 200 and the failure tip 400 as the third argument. The move
            // and fades that follow are identical in every tip this class shows.
            MHUIManager.mSharedInstance.showRewardsTips("[00ff00]领取成功！", true, 200);
            MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
            // Both fades receive this gameObject and "destory", the name of the method at the end
            // of this class, which calls showRewardsTips with empty text and false.
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3.0f);
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2.0f);
        }else {
            // The failure path changes no counts and no player data; it only shows the tip.
            MHUIManager.mSharedInstance.showRewardsTips("[00ff00]兑换物品不足！", true, 400);
            MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3.0f);
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2.0f);
        }

    }

    /// <summary>
    /// Follows the same flow as btn1 with prop2 as a third ingredient. The reward is 2 devilWings
    /// instead of gold.
    /// </summary>
    public void btn2() {
        int xigua = PlayerPrefs.GetInt("has_xigua", 0);
        int xuegao = PlayerPrefs.GetInt("prop1", 0);
        int smt = PlayerPrefs.GetInt("prop2", 0);

        if (xigua > 0 && xuegao > 0 && smt >0 ) {
            PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + 2);
            PlayerInfoData.getInstance.savePlayerInfo();

            xigua--;
            xuegao--;
            smt--;

            PlayerPrefs.SetInt("has_xigua", xigua);
            PlayerPrefs.SetInt("prop1", xuegao);
            PlayerPrefs.SetInt("prop2", smt);

            updateView();

            MHUIManager.mSharedInstance.showRewardsTips("[00ff00]领取成功！", true, 200);
            MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3.0f);
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2.0f);
        }else {
            MHUIManager.mSharedInstance.showRewardsTips("[00ff00]兑换物品不足！", true, 400);
            MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3.0f);
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2.0f);
        }
    }

    /// <summary>
    /// Follows the same flow with prop3 as the third ingredient, adding 2 angelWings.
    /// </summary>
    public void btn3() {
        int xigua = PlayerPrefs.GetInt("has_xigua", 0);
        int xuegao = PlayerPrefs.GetInt("prop1", 0);
        int bjl = PlayerPrefs.GetInt("prop3", 0);

        if (xigua > 0 && xuegao > 0 && bjl > 0) {
            PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + 2);
            PlayerInfoData.getInstance.savePlayerInfo();

            xigua--;
            xuegao--;
            bjl--;

            PlayerPrefs.SetInt("has_xigua", xigua);
            PlayerPrefs.SetInt("prop1", xuegao);
            PlayerPrefs.SetInt("prop3", bjl);

            updateView();

            MHUIManager.mSharedInstance.showRewardsTips("[00ff00]领取成功！", true, 200);
            MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3.0f);
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2.0f);
        }else {
            MHUIManager.mSharedInstance.showRewardsTips("[00ff00]兑换物品不足！", true, 400);
            MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3.0f);
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2.0f);
        }

    }

    /// <summary>
    /// Needs has_xigua, prop1, prop3 and prop4 (not prop2). It adds 4 to both devilWings and
    /// angelWings before a single savePlayerInfo call.
    /// </summary>
    public void btn4() {
        int xigua = PlayerPrefs.GetInt("has_xigua", 0);
        int xuegao = PlayerPrefs.GetInt("prop1", 0);
        int bjl = PlayerPrefs.GetInt("prop3", 0);
        int kele = PlayerPrefs.GetInt("prop4", 0);

        // Any one of the four counts at 0 sends the press to the failure tip without touching the
        // other three.
        if (xigua > 0 && xuegao > 0 && bjl > 0 && kele > 0) {
            PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + 4);
            PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + 4);
            PlayerInfoData.getInstance.savePlayerInfo();

            xigua--;
            xuegao--;
            bjl--;
            kele--;

            PlayerPrefs.SetInt("has_xigua", xigua);
            PlayerPrefs.SetInt("prop1", xuegao);
            PlayerPrefs.SetInt("prop3", bjl);
            PlayerPrefs.SetInt("prop4", kele);

            updateView();

            MHUIManager.mSharedInstance.showRewardsTips("[00ff00]领取成功！", true, 200);
            MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3.0f);
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2.0f);
        }else {
            MHUIManager.mSharedInstance.showRewardsTips("[00ff00]兑换物品不足！", true, 400);
            MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3.0f);
            MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2.0f);
        }

    }

    /// <summary>
    /// Tip-only handler that reads and changes no counts. Like the other show...Tips methods, it
    /// reuses the exchange buttons' move and fade sequence with its own text and third argument:
    /// 400, or 600 for showBJLTips.
    /// </summary>
    public void showXuegaoTips() {
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]砸蛋，幸运转盘，每日签到获得！", true, 400);
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3.0f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2.0f);
    }

    public void showBJLTips() {
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]完成所有活动任务完成2个积分任务活动获得！", true, 600);
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3.0f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2.0f);
    }

    public void showSmtTips() {
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]完成2个每日任务活动获得！", true, 400);
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3.0f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2.0f);
    }

    public void showKeleTips() {
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]完成所有活动任务！", true, 400);
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3.0f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2.0f);
    }

    /// <summary>
    /// Passes empty text, false and 320 to showRewardsTips. Its name is the string handed to every
    /// fadeTo call in this class, so renaming it means changing all of those strings too.
    /// </summary>
    public void destory() {
        MHUIManager.mSharedInstance.showRewardsTips(string.Empty, false, 320);
    }

}
