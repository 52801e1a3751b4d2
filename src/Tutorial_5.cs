/*
 * Three-panel tutorial with no side effects; init hides every panel, then shows the one for the
 * step.
 */
using UnityEngine;

public class Tutorial_5 : MonoBehaviour
{
    public GameObject mStep1;
    public GameObject mStep2;
    public GameObject mStep3;

    public Tutorial_5()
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
                }
                break;

            // Unlike ItemStep0, these two cases activate their panel without a null check.
            case Tutorial.TutorialItemStep.ItemStep1:
                NGUITools.SetActive(mStep2, true);
                break;

            case Tutorial.TutorialItemStep.ItemStep2:
                NGUITools.SetActive(mStep3, true);
                break;

            default:
                break;
        }
    }
}
