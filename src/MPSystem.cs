/*
 * Keeps a meter value between 0 and mMaxMP and shows it on the in-game progress bar as a fraction.
 * addMP clamps each change. The first time the meter reaches full, it sets a latch, increments
 * mChangeCount, plays the bar effect and reports the count to TaskControl and to the player's
 * stored change total. The latch clears only when the value drops below mMaxMP * mMPOffset, which
 * also stops the effect. initMPSystem zeroes the state, loads mMaxMP from the player's character
 * row and scales mCutDownValue by the level of store prop 4006.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MPSystem
{

    public float mCurrentMP = 0;
    public float mMaxMP = 100f;
    /// <summary>
    /// Fraction of mMaxMP used as the reset threshold: with max 100 and 0.05, the latch clears only
    /// below 5.
    /// </summary>
    public float mMPOffset = 0.05f;
    /// <summary>
    /// Starts at -5 and is rescaled in initMPSystem from the prop level.
    /// </summary>
    public float mCutDownValue = -5f;

    /// <summary>
    /// Stays true from reaching full until the value falls under the threshold, so one fill is
    /// counted only once.
    /// </summary>
    private bool mIsMetamorphosisStatistics = false;
    public int mChangeCount = 0;

    public bool IsMetamorphosisStatistics
    {
        get { return mIsMetamorphosisStatistics; }
    }

    void Start()
    {

    }

    public void addMP(float _mp)
    {
        mCurrentMP += _mp;

        // Example: current 98, max 100, add 5 gives 103, which is clamped to 100, so the full
        // branch below runs.
        if (mCurrentMP <= 0)
        {
            mCurrentMP = 0;
        }
        else if (mCurrentMP >= mMaxMP)
        {
            mCurrentMP = mMaxMP;
        }

        if (mCurrentMP >= mMaxMP)
        {
            if (!mIsMetamorphosisStatistics)
            {
                mIsMetamorphosisStatistics = true;

                mChangeCount++;

                if (MHUIManager.mSharedInstance.mInGameView.mMPBarEffect != null)
                {
                    MHUIManager.mSharedInstance.mInGameView.mMPBarEffect.play();
                }


				TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, "21", mChangeCount);
				TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "21", mChangeCount);
				// changeCount is kept as a string, so it is parsed, incremented and written back;
				// int.Parse throws if it is not numeric.
				PlayerInfoData.getInstance.mPlayerInfoNode.changeCount = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.changeCount) + 1);
				TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "14", int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.changeCount));
            }
        }
        else if (mCurrentMP < mMaxMP * mMPOffset && mIsMetamorphosisStatistics)
        {
            mIsMetamorphosisStatistics = false;

            if (MHUIManager.mSharedInstance.mInGameView.mMPBarEffect != null)
            {
                MHUIManager.mSharedInstance.mInGameView.mMPBarEffect.stop();
            }
        }

        if (MHUIManager.mSharedInstance.mInGameView != null)
        {
            MHUIManager.mSharedInstance.mInGameView.setProgress(mCurrentMP / mMaxMP);
        }
    }

    public void resetMPSystem()
    {
        mIsMetamorphosisStatistics = false;
        mCurrentMP = 0;
        mChangeCount = 0;


        MHUIManager.mSharedInstance.mInGameView.setProgress(0);
    }

    public void resurrect()
    {
        // The drain of 10 can drop below the threshold and stop the effect; the latch and count
        // are then cleared either way.
        addMP(-10);

        mIsMetamorphosisStatistics = false;
        mChangeCount = 0;
    }

    public void initMPSystem()
    {
        mIsMetamorphosisStatistics = false;
        mCurrentMP = 0;
        mChangeCount = 0;

        MHUIManager.mSharedInstance.mInGameView.setProgress(0);

        UIInfo.CharacterInfoNode characterInfoNode
         = new UIInfo.CharacterInfoNode(
             UIDataControl.getInstance.mCharacterInfoTable[PlayerInfoData.getInstance.mPlayerInfoNode.characterID] as System.Collections.Hashtable);

        mMPOffset = 0.05f;
        mMaxMP = float.Parse(characterInfoNode.MP);
        mCutDownValue = -5.0f;


        System.Collections.ArrayList propStoreList = UIDataControl.getInstance.mStoreInfoNormalTable["PropStore"] as System.Collections.ArrayList;
        for (int i = 0, i_max = propStoreList.Count; i < i_max; ++i)
        {
            UIInfo.PropStoreNode propNode = new UIInfo.PropStoreNode(propStoreList[i] as System.Collections.Hashtable);

            if (propNode.Id.Equals("4006"))
            {
				UIInfo.PlayerInfoStoreProp playerInfoStoreProp
					=new UIInfo.PlayerInfoStoreProp(PlayerInfoData.getInstance.mPlayerInfoNode	.store[propNode.Id] as System.Collections.Hashtable);
				// Level "0" keeps -5; level n uses EffectTrue[n-1], so an effect of 0.2 gives -5 *
				// 0.8 = -4.
				if(playerInfoStoreProp.Level.Equals("0")){
					float _value = 1.0f;
					mCutDownValue = mCutDownValue * (_value);
				}else{
					float _value = 1.0f - float.Parse (propNode.EffectTrue [int.Parse (playerInfoStoreProp.Level) - 1].ToString ());
					mCutDownValue = mCutDownValue * (_value);
				}
            }
        }
    }
}
