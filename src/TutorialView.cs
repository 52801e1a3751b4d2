/*
 * Shows one of five tutorial panels for a tutorial step and hides them again. init maps steps 7 to
 * 11 onto panels 1 to 5, activates the chosen panel and passes it the item step, and closeTutorial
 * turns off every assigned panel.
 */
using UnityEngine;

public class TutorialView : MHGameObject 
{
	public Tutorial_1 mTutorial_1;
	public Tutorial_2 mTutorial_2;
	public Tutorial_3 mTutorial_3;
	public Tutorial_4 mTutorial_4;
	public Tutorial_5 mTutorial_5;

	public void init(Tutorial.TutorialStep _tutorialStep, Tutorial.TutorialItemStep _tutorialItemStep)
	{
		// Steps outside 7 to 11 show nothing.
		switch(_tutorialStep)
		{
		case Tutorial.TutorialStep.Step7:
		{
			if(mTutorial_1 != null)
			{
				NGUITools.SetActive(mTutorial_1.gameObject, true);
				mTutorial_1.init(_tutorialItemStep);
			}
			// The analytics event is sent even when the panel reference is unset.
			Umeng.Analytics.Event("新手引导1","1");
		}
			break;
		case Tutorial.TutorialStep.Step8:
		{
			if(mTutorial_2 != null)
			{
				NGUITools.SetActive(mTutorial_2.gameObject, true);
				mTutorial_2.init(_tutorialItemStep);
			}
			Umeng.Analytics.Event("新手引导2","2");
		}
			break;
		case Tutorial.TutorialStep.Step9:
		{
			if(mTutorial_3 != null)
			{
				NGUITools.SetActive(mTutorial_3.gameObject, true);
				mTutorial_3.init(_tutorialItemStep);
			}
			Umeng.Analytics.Event("新手引导3","3");
		}
			break;
		case Tutorial.TutorialStep.Step10:
		{
			if(mTutorial_4 != null)
			{
				NGUITools.SetActive(mTutorial_4.gameObject, true);
				mTutorial_4.init(_tutorialItemStep);
			}	
			Umeng.Analytics.Event("新手引导4","4");
		}
			break;
		case Tutorial.TutorialStep.Step11:
		{
			if(mTutorial_5 != null)
			{
				NGUITools.SetActive(mTutorial_5.gameObject, true);
				mTutorial_5.init(_tutorialItemStep);
			}
			Umeng.Analytics.Event("新手引导5","5");
		}
			break;
		default:
			break;
		}
	}

	public void closeTutorial()
	{
		// Unassigned panels are skipped.
		if(mTutorial_1 != null)
		{
			NGUITools.SetActive(mTutorial_1.gameObject, false);
		}
		if(mTutorial_2 != null)
		{
			NGUITools.SetActive(mTutorial_2.gameObject, false);
		}
		if(mTutorial_3 != null)
		{
			NGUITools.SetActive(mTutorial_3.gameObject, false);
		}
		if(mTutorial_4 != null)
		{
			NGUITools.SetActive(mTutorial_4.gameObject, false);
		}
		if(mTutorial_5 != null)
		{
			NGUITools.SetActive(mTutorial_5.gameObject, false);
		}
	}
}
