/*
 * Fills the player's own rank panel from mMyRankInfo, which must be assigned before init is
 * called. It sets the avatar, name, weekly and all-time best scores and ranks, and up to two award
 * items, where the string "-1" means not ranked or no award. One of two tip sprites is shown,
 * depending on whether any award is shown. A gift button follows the header's giftSwitch and three
 * PlayerPrefs flags: updateBtn picks the button sprite and showLibao opens the matching dialog,
 * and both check in the same order so the icon and the dialog agree. updateBtn runs on each enable
 * and also copies the player's gold into the rank list view's gold label.
 */
using UnityEngine;
using System.Collections.Generic;
using com.cysato.game.balala3d.protoc;

public class MHUIRankListMyView : MHGameObject {

    public UISprite mIconSp;
    public UILabel mNameLab;
    public UILabel mWeekScoreLab;
    public UILabel mTotalScoreLab;
    public UILabel mWeekRankLab;
    public UILabel mTotalRankLab;
    public MHUIRankListAwardItem mAwardItem1;
    public MHUIRankListAwardItem mAwardItem2;
    /// <summary>
    /// Assigned by MHUIRankListView.checkMyView just before it calls init, which reads it directly.
    /// </summary>
    public UIInfo.MyRankInfo mMyRankInfo;

    /// <summary>
    /// After init exactly one of mBigTips and mSmallTips is enabled: the big one when no award item
    /// is shown, the small one otherwise.
    /// </summary>
    public UISprite mBigTips;
    public UISprite mSmallTips;

    public MHButtonAnimate mLibaoBtn;
    public UISprite mLibaoSp;

    /// <summary>
    /// Runs on every activation, so the gift sprite and gold label pick up flags or gold that
    /// changed while the panel was hidden.
    /// </summary>
    void OnEnable() {
        updateBtn();
    }

    /// <summary>
    /// The role_id null check is the only early return, and that branch leaves the avatar, name,
    /// score and rank labels as an earlier call set them.
    /// </summary>
    public void init() {

        //是否上过排行榜
        if (mMyRankInfo.role_id == null) {
            // An unranked player has no awards, so both items are hidden and the big tip is used,
            // the same result as the both-"-1" case at the end.
            NGUITools.SetActive(mAwardItem1.gameObject, false);
            NGUITools.SetActive(mAwardItem2.gameObject, false);
            mBigTips.enabled = true;
            mSmallTips.enabled = false;
            return;
        }

        //校正头像
        mIconSp.spriteName = characterIcon(mMyRankInfo.role_id);
        //校正名字
        mNameLab.text = mMyRankInfo.name;
        //校正分数
        mWeekScoreLab.text = mMyRankInfo.week_best_score;
        mTotalScoreLab.text = mMyRankInfo.summary_best_score;
        //校正排名
        if (mMyRankInfo.week_rank.Equals("-1")) {
            mWeekRankLab.text = "本周未上榜";
        } else {
            mWeekRankLab.text = "恭喜您，您本周排行第" + mMyRankInfo.week_rank + "名！";
        }

        if (mMyRankInfo.summary_rank.Equals("-1")) {
            mTotalRankLab.text = "未上总榜";
        } else {
            mTotalRankLab.text = "您的历史积分排行第" + mMyRankInfo.summary_rank + "名！";
        }

        //校正周奖励
        if (mMyRankInfo.myWeekAward.Equals("-1")) {
            NGUITools.SetActive(mAwardItem1.gameObject, false);
        } else {
            NGUITools.SetActive(mAwardItem1.gameObject, true);
            // Each award item gets a type index, 1 for weekly and 2 for all-time, plus the award
            // value; a "-1" award hides the item instead of calling init.
            mAwardItem1.init(1, mMyRankInfo.myWeekAward);
        }

        //校正总奖励
        if (mMyRankInfo.mySummaryAward.Equals("-1")) {
            NGUITools.SetActive(mAwardItem2.gameObject, false);
        } else {
            NGUITools.SetActive(mAwardItem2.gameObject, true);
            mAwardItem2.init(2, mMyRankInfo.mySummaryAward);
        }

        // Only when both awards are "-1" does the big tip return; one award of either kind is
        // enough to switch to the small tip.
        if (mMyRankInfo.myWeekAward.Equals("-1") && mMyRankInfo.mySummaryAward.Equals("-1")) {
            mBigTips.enabled = true;
            mSmallTips.enabled = false;
        } else {
            mBigTips.enabled = false;
            mSmallTips.enabled = true;
        }

        // Starts the gift button animation; only a ranked player reaches this, because the
        // unranked branch returns first.
        mLibaoBtn.begin();
    }

    /// <summary>
    /// 校正服务器端返回头像信息。
    /// </summary>
    public string characterIcon(string _id) {
        string name = string.Empty;
        switch (_id) {
            case "5000": name = "meiqi_icon"; break;
            case "5001": name = "meixue_icon"; break;
            case "5002": name = "beibei_icon"; break;
            case "5003": name = "xiaolan_icon"; break;
            case "5004": name = "youle_icon"; break;
            default: name = "meiqi_icon"; break;
        }
        return name;
    }

    /// <summary>
    /// Picks one dialog from giftSwitch and the flags xianshigift, moxianlibao and newplayergift,
    /// each read with default -1, so an unwritten key counts the same as a stored -1. The first
    /// flag still at -1 decides the dialog, and when all are set the first-charge dialog opens. The
    /// branches mirror updateBtn exactly.
    /// </summary>
    public void showLibao() {
        Header header = GameController.SharedInstance.mHeader as Header;
        string sWitch = string.Empty;
        if (header != null && header.giftSwitch != null) {
            sWitch = header.giftSwitch;
        }

        if (header != null) sWitch = header.giftSwitch;
        // Switches "1" and "3" run the same chain as the final else; only "2" adds a step in
        // front.
        if (sWitch.Equals("1") || sWitch.Equals("3")) {
            //限購禮包
            int has_xianshi = PlayerPrefs.GetInt("xianshigift", -1);
            if (has_xianshi == -1) {
                MHUIManager.mSharedInstance.showXianshiDialog(true);
            } else {
                //末限禮包
                int has_moxian = PlayerPrefs.GetInt("moxianlibao", -1);
                if (has_moxian == -1) {
                    MHUIManager.mSharedInstance.showMoxianLibaoDialog(true);
                } else {
                    //首充禮包
                    MHUIManager.mSharedInstance.showFirstChargeDialog(true);
                }
            }
        } else if (sWitch.Equals("2")) {
            //新手禮包
            int has_newplayer = PlayerPrefs.GetInt("newplayergift", -1);
            // With switch "2" the new-player dialog comes first; once newplayergift is set, the
            // same chain as the other branches follows.
            if (has_newplayer == -1) {
                MHUIManager.mSharedInstance.showNewPlayerDialog(true);
            } else {
                int has_xianshi = PlayerPrefs.GetInt("xianshigift", -1);
                if (has_xianshi == -1) {
                    MHUIManager.mSharedInstance.showXianshiDialog(true);
                } else {
                    //末限禮包
                    int has_moxian = PlayerPrefs.GetInt("moxianlibao", -1);
                    if (has_moxian == -1) {
                        MHUIManager.mSharedInstance.showMoxianLibaoDialog(true);
                    } else {
                        //首充禮包
                        MHUIManager.mSharedInstance.showFirstChargeDialog(true);
                    }
                }
            }
        } else {
            //限購禮包
            int has_xianshi = PlayerPrefs.GetInt("xianshigift", -1);
            if (has_xianshi == -1) {
                MHUIManager.mSharedInstance.showXianshiDialog(true);
            } else {
                //末限禮包
                int has_moxian = PlayerPrefs.GetInt("moxianlibao", -1);
                if (has_moxian == -1) {
                    MHUIManager.mSharedInstance.showMoxianLibaoDialog(true);
                } else {
                    //首充禮包
                    MHUIManager.mSharedInstance.showFirstChargeDialog(true);
                }
            }
        }
    }

    //刷新礼包按钮
    public void updateBtn() {
        //金币更新
        MHUIManager.mSharedInstance.mRankListView.mGoldNumLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
        // Same decision as showLibao, but it only sets mLibaoSp's sprite, so it can run on every
        // enable without opening a dialog.
        Header header = GameController.SharedInstance.mHeader as Header;
        string sWitch = string.Empty;
        if (header != null && header.giftSwitch != null) {
            sWitch = header.giftSwitch;
        }

        if (header != null) sWitch = header.giftSwitch;
        if (sWitch.Equals("1") || sWitch.Equals("3")) {
            //限購禮包
            int has_xianshi = PlayerPrefs.GetInt("xianshigift", -1);
            if (has_xianshi == -1) {
                mLibaoSp.spriteName = "xianshi_btn";
            } else {
                //末限禮包
                int has_moxian = PlayerPrefs.GetInt("moxianlibao", -1);
                if (has_moxian == -1) {
                    mLibaoSp.spriteName = "moxian_btn";
                } else {
                    //首充禮包
                    mLibaoSp.spriteName = "first_charge_btn";
                }
            }
        } else if (sWitch.Equals("2")) {
            //新手禮包
            int has_newplayer = PlayerPrefs.GetInt("newplayergift", -1);
            // Under switch "2" the new-player button is shown until newplayergift holds a value
            // other than -1.
            if (has_newplayer == -1) {
                mLibaoSp.spriteName = "newplayer_gift_btn";
            } else {
                int has_xianshi = PlayerPrefs.GetInt("xianshigift", -1);
                if (has_xianshi == -1) {
                    mLibaoSp.spriteName = "xianshi_btn";
                } else {
                    //末限禮包
                    int has_moxian = PlayerPrefs.GetInt("moxianlibao", -1);
                    if (has_moxian == -1) {
                        mLibaoSp.spriteName = "moxian_btn";
                    } else {
                        //首充禮包
                        mLibaoSp.spriteName = "first_charge_btn";
                    }
                }
            }
        } else {
            //限購禮包
            int has_xianshi = PlayerPrefs.GetInt("xianshigift", -1);
            // Any other switch value, including the empty string left when there is no header,
            // uses this chain.
            if (has_xianshi == -1) {
                mLibaoSp.spriteName = "xianshi_btn";
            } else {
                //末限禮包
                int has_moxian = PlayerPrefs.GetInt("moxianlibao", -1);
                if (has_moxian == -1) {
                    mLibaoSp.spriteName = "moxian_btn";
                } else {
                    //首充禮包
                    mLibaoSp.spriteName = "first_charge_btn";
                }
            }
        }
    }
}
