/*
 * One character icon in the wing binding picker. init shows the equipped marker and picks the
 * sprite for the character id. A click moves the wing to this character: it unbinds other wings
 * from the character, rebinds and saves, refreshes the view, and rebuilds the wing model on the
 * idle player when the change affects the current character.
 */
using UnityEngine;
using System.Collections;

public class MHUINightSkyKitIconItem : MHGameObject
{
    public UISprite mEquipedSp;

    public UISlicedSprite mIconSp;

    public string mCharacterId;

    public bool mIsSelect;

    public string mWingId;

    /// <summary>
    /// Sets the equipped marker and the portrait; ids other than 5000 to 5004 keep whatever sprite
    /// the icon already had.
    /// </summary>
    public void init()
    {
        if (mIsSelect)
        {
            this.mEquipedSp.enabled = true;
        }
        else
        {
            mEquipedSp.enabled = false;
        }

        if (mCharacterId.Equals("5000"))
        {
            this.mIconSp.spriteName = "select_meiqi";
        }
        else if (mCharacterId.Equals("5001"))
        {
            this.mIconSp.spriteName = "select_meixue";
        }
        else if (mCharacterId.Equals("5002"))
        {
            this.mIconSp.spriteName = "select_beibei";
        }
        else if (mCharacterId.Equals("5003"))
        {
            this.mIconSp.spriteName = "select_xiaolan";
        }
        else if (mCharacterId.Equals("5004"))
        {
            this.mIconSp.spriteName = "select_youle";
        }
    }

    /// <summary>
    /// Clicking the character the wing is already bound to only closes the picker.
    /// </summary>
    public void onClickSelect()
    {
        if (mIsSelect)
        {
            MHUIManager.mSharedInstance.mNightSkyKitView.clickCloseChangeIcon();
        }
        else
        {
            // Clears this character's old binding so it holds at most one wing after the move; the
            // writes go to the nested wing tables, not to the table being enumerated.
            foreach (DictionaryEntry ie in PlayerInfoData.getInstance.mPlayerInfoNode.wings)
            {
                UIInfo.PlayerWingsNode data = new UIInfo.PlayerWingsNode(ie.Value as Hashtable);
                if (data.BindingId.Equals(this.mCharacterId))
                {
                    (PlayerInfoData.getInstance.mPlayerInfoNode.wings[data.Id] as Hashtable)["BindingId"] = "0";
                }
            }

            // If the wing was on the current character, that character loses it, so its wing
            // models are removed from the idle player.
            if ((PlayerInfoData.getInstance.mPlayerInfoNode.wings[this.mWingId] as Hashtable)["BindingId"].ToString().Equals(PlayerInfoData.getInstance.mPlayerInfoNode.characterID))
            {
                for (int i = 0; i < GamePlayer.SharedInstance.mIdlePlayer.mWingRoot.transform.childCount; i++)
                {
                    GameObject temp = GamePlayer.SharedInstance.mIdlePlayer.mWingRoot.transform.GetChild(i).gameObject;
                    if (temp != null)
                    {
                        // Unity's Destroy is deferred, so childCount does not shrink during the
                        // loop and every child is reached.
                        Destroy(temp);
                    }
                }
            }
            (PlayerInfoData.getInstance.mPlayerInfoNode.wings[this.mWingId] as Hashtable)["BindingId"] = mCharacterId;
            // Saves after both the unbinding and the new binding are written, so the stored data
            // never keeps a partial move.
            PlayerInfoData.getInstance.savePlayerInfo();
            MHUIManager.mSharedInstance.mNightSkyKitView.clickCloseChangeIcon();
            MHUIManager.mSharedInstance.mNightSkyKitView.refresh();
            // Rebuilds the wing model only when the wing now belongs to the current character and
            // an idle player exists.
            if (PlayerInfoData.getInstance.mPlayerInfoNode.characterID.Equals(mCharacterId) && GamePlayer.SharedInstance.mIdlePlayer != null)
            {
                for (int i = 0; i < GamePlayer.SharedInstance.mIdlePlayer.mWingRoot.transform.childCount; i++)
                {
                    GameObject temp = GamePlayer.SharedInstance.mIdlePlayer.mWingRoot.transform.GetChild(i).gameObject;
                    if (temp != null)
                    {
                        Destroy(temp);
                    }
                }
                for (int i = 0; i < UIDataControl.getInstance.mNightSkyKitArray.Count; i++)
                {
                    UIInfo.NightSkyKitNode node = new UIInfo.NightSkyKitNode(UIDataControl.getInstance.mNightSkyKitArray[i] as Hashtable);
                    // Finds the wing's config entry by id and instantiates its prefab from the
                    // wings folder using the entry's sourceName.
                    if (node.Id.Equals(this.mWingId))
                    {
                        GameObject wing = MHWidget.Instantiate(MHConstant.mWINGS_PREFAB_PATH + node.sourceName);
                        MHWidget.addChildWithPrefab(GamePlayer.SharedInstance.mIdlePlayer.mWingRoot, wing);
                    }
                }
            }
        }
    }
}
