/*
 * Fills the icon list of a wing's binding picker with the characters the player owns. init walks
 * the characterInfo table and, for each character marked owned, sets up the next item in mList
 * with that character's id and this wing's id, marking the character the wing is bound to. Items
 * left over are hidden. Clicking the panel itself hides it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MHUINightSkyKitChangeIcon : MHGameObject
{
    public UIInfo.PlayerWingsNode mPlayerWingsNode;

    /// <summary>
    /// Items are filled in the Hashtable's enumeration order, so this list needs at least as many
    /// items as the player owns characters, or indexing throws.
    /// </summary>
    public List<MHUINightSkyKitIconItem> mList = new List<MHUINightSkyKitIconItem>();

    public void init()
    {
        int heroCount = 0;
        foreach (DictionaryEntry it in PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo)
        {
            UIInfo.HadCharacterInfoNode ic = new UIInfo.HadCharacterInfoNode(it.Value as Hashtable);
            if (ic.isHad.Equals("1"))
            {
                // A BindingId of "0" marks the wing as unbound, so no item gets the selected mark.
                if (!mPlayerWingsNode.BindingId.Equals("0"))
                {
                    if (mPlayerWingsNode.BindingId.Equals(it.Key.ToString()))
                    {
                        NGUITools.SetActive(this.mList[heroCount].gameObject, true);
                        this.mList[heroCount].mIsSelect = true;
                        this.mList[heroCount].mCharacterId = it.Key.ToString();
                        this.mList[heroCount].mWingId = mPlayerWingsNode.Id;
                        this.mList[heroCount].init();
                    }
                    else
                    {
                        NGUITools.SetActive(this.mList[heroCount].gameObject, true);
                        this.mList[heroCount].mIsSelect = false;
                        this.mList[heroCount].mCharacterId = it.Key.ToString();
                        this.mList[heroCount].mWingId = mPlayerWingsNode.Id;
                        this.mList[heroCount].init();
                    }
                }
                else
                {
                    NGUITools.SetActive(this.mList[heroCount].gameObject, true);
                    this.mList[heroCount].mIsSelect = false;
                    this.mList[heroCount].mCharacterId = it.Key.ToString();
                    this.mList[heroCount].mWingId = mPlayerWingsNode.Id;
                    this.mList[heroCount].init();
                }
                heroCount++;
            }
        }
        // Hides the slots no owned character filled, so icons from an earlier init do not remain
        // visible.
        for (int i = heroCount; i < mList.Count; i++)
        {
            NGUITools.SetActive(this.mList[i].gameObject, false);
        }
    }

    void OnClick()
    {
        NGUITools.SetActive(this.gameObject, false);
    }
}
