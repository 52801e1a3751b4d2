/*
 * Fills one reward cell of a mail: the reward_type code of mEmailRewardInfoNode picks an icon
 * sprite, and num becomes the count label.
 */
using UnityEngine;
using System.Collections.Generic;

public class MHUIMailSystemAwardItem : MHGameObject {

    public UIInfo.EmailRewardInfoNode mEmailRewardInfoNode;

    public UISprite mAwardIconSp;

    public UILabel mAwardNumLab;

    /// <summary>
    /// mEmailRewardInfoNode must be assigned before this runs. A type outside "1" to "8" leaves the
    /// sprite as it was but still sets the label, so num "5" shows "x5".
    /// </summary>
    public void init() {

        switch (mEmailRewardInfoNode.reward_type) {
            case "1":
                mAwardIconSp.spriteName = "bag_gold";
                break;
            case "2":
                mAwardIconSp.spriteName = "frame_icon";
                break;
            case "3":
                mAwardIconSp.spriteName =  "devil_chip";
                break;
            case "4":
                mAwardIconSp.spriteName =  "car_icon";
                break;
            case "5":
                mAwardIconSp.spriteName = "angel_chip";
                break;
            case "6":
                mAwardIconSp.spriteName = "shoot_icon";
                break;
            case "7":
                mAwardIconSp.spriteName =  "pamn_icon";
                break;
            case "8":
                mAwardIconSp.spriteName = "double_icon";
                break;
            default:
                break;
        }

        mAwardNumLab.text = "x" + mEmailRewardInfoNode.num;
    }


}
