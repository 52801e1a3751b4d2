/*
 * Tutorial stage whose step 0 marks wing 1104 as owned in the saved player record, and whose last
 * step reveals four items one tap at a time before handing off to the night-sky kit view.
 * mShowIndex counts those taps, and init does not reset it, so the count carries over if init runs
 * again on the same instance.
 */
using System.Collections;
using UnityEngine;

public class Tutorial_4 : MonoBehaviour
{
    public GameObject mStep1;
    public GameObject mStep2;
    public GameObject mStep3;

    public GameObject mItem1;
    public GameObject mItem2;
    public GameObject mItem3;
    public GameObject mItem4;

    private int mShowIndex;

    public Tutorial_4()
    {

    }

    public void init(Tutorial.TutorialItemStep _tutorialItemStep)
    {
        if (mStep1 != null)
        {
            NGUITools.SetActive(mStep1, false);
        }
        if (mStep2 != null)
        {
            NGUITools.SetActive(mStep2, false);
        }
        if (mStep3 != null)
        {
            NGUITools.SetActive(mStep3, false);
        }

        switch (_tutorialItemStep)
        {
            case Tutorial.TutorialItemStep.ItemStep0:
                if (mStep1 != null)
                {
                    NGUITools.SetActive(mStep1, true);
                    // The panel pops from 80% to full size in 0.5 s, and the wing is set to Have
                    // "1" and saved; both happen only when mStep1 is assigned.
                    MHAnimate.scaleTo(
                        mStep1, null, string.Empty,
                        new Vector3(0.8f, 0.8f, 1f), new Vector3(1f, 1f, 1f),
                        0.5f, UITweener.Method.BounceIn
                    );

                    (PlayerInfoData.getInstance.mPlayerInfoNode.wings["1104"] as Hashtable)["Have"] = "1";
                    PlayerInfoData.getInstance.savePlayerInfo();
                }
                break;

            case Tutorial.TutorialItemStep.ItemStep1:
                if (mStep2 != null)
                {
                    NGUITools.SetActive(mStep2, true);
                }
                break;

            case Tutorial.TutorialItemStep.ItemStep2:
                if (mStep3 != null)
                {
                    NGUITools.SetActive(mStep3, true);

                    // Starts with only the first item visible; step3 adds the rest.
                    NGUITools.SetActive(mItem1, true);
                    NGUITools.SetActive(mItem2, false);
                    NGUITools.SetActive(mItem3, false);
                    NGUITools.SetActive(mItem4, false);
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Closes the tutorial and then leaves the settlement view.
    /// </summary>
    public void step1()
    {
        MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
        MHUIManager.mSharedInstance.mSettlementView.back();
    }

    /// <summary>
    /// Each tap adds one item without hiding earlier ones: index 0 shows mItem2, 1 shows mItem3,
    /// and 2 shows mItem4. From the fourth tap on, it closes the tutorial and confirms the equip
    /// dialog, and this repeats on any later tap because the index keeps rising.
    /// </summary>
    public void step3()
    {
        if (mShowIndex == 0)
        {
            NGUITools.SetActive(mItem2, true);
        }
        else if (mShowIndex == 1)
        {
            NGUITools.SetActive(mItem3, true);
        }
        else if (mShowIndex == 2)
        {
            NGUITools.SetActive(mItem4, true);
        }
        else
        {
            MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
            MHUIManager.mSharedInstance.mNightSkyKitView.clickConfirmRemindEquipDialog();
        }

        mShowIndex++;
    }
}
