/*
 * Shows at most one of three step panels for a tutorial stage and has no other effect: init hides
 * all three, then reactivates only the panel for the given step.
 */
using UnityEngine;

public class Tutorial_2 : MHGameObject
{
    public GameObject mStep1;
    public GameObject mStep2;
    public GameObject mStep3;

    public Tutorial_2()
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

        // Unassigned panels are skipped, and a step outside ItemStep0 to ItemStep2 leaves
        // everything hidden.
        switch (_tutorialItemStep)
        {
            case Tutorial.TutorialItemStep.ItemStep0:
                if (mStep1 != null)
                {
                    NGUITools.SetActive(mStep1, true);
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
}
