/*
 * Three-panel tutorial whose step 0 freezes the game until unPause undoes it; the other steps only
 * switch panels.
 */
using UnityEngine;

public class Tutorial_3 : MonoBehaviour
{
    public GameObject mStep1;
    public GameObject mStep2;
    public GameObject mStep3;

    public Tutorial_3()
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
                    // Freezes only when mStep1 is assigned: the controller's pause flag is set,
                    // Time.timeScale 0 stops scaled time, and the prop view's buy-gold flag is
                    // raised.
                    GameController.SharedInstance.IsPaused = true;
                    Time.timeScale = 0;
                    MHUIManager.mSharedInstance.mUsePropView.mIsShowBuyGoldDialog = true;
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
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Reverses all three step-0 changes and then closes the tutorial; until this is called, scaled
    /// time stays stopped.
    /// </summary>
    public void unPause()
    {
        GameController.SharedInstance.IsPaused = false;
        Time.timeScale = 1;
        MHUIManager.mSharedInstance.mUsePropView.mIsShowBuyGoldDialog = false;
        MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
    }
}
