/*
 * Runs a prop-use panel with a three-second countdown that closes the panel when it runs out, and
 * freezes while a buy-gold dialog is open. Enabling resets the countdown and slides the middle
 * panel in, passing this object and the name moveTaskContent to MHAnimate.moveTo. That method
 * shows the first unfinished daily task and its award, then may advance a tutorial step.
 * setProgress both drives the slider and closes the view once time is spent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MHUIUsePropView : MHGameObject
{
	
	
	public UISlider mFillSp;
	
	public List<MHUIUsePropItem> mPropList = new List<MHUIUsePropItem>();
	
	[HideInInspector]
	public bool mIsShowBuyGoldDialog = false;
	
	public GameObject mMiddleObj;
	public GameObject mTaskContentObj;
	
	public UISprite mAwardSp;
	public UILabel mAwardTxtLab;
	public UILabel mTaskTxtLab;
	public UILabel mTaskPlanLab;
	public UIFilledSprite mProgressSp;
	
	[HideInInspector]
	public float mTimeSinceCountdownStarted = 3f;
	
	void Update()
	{
		// While the dialog is open the countdown stays frozen; showBuyGoldDialog(true) resets it
		// to 3 before setting the flag.
		if(mIsShowBuyGoldDialog)
			return;
		
		mTimeSinceCountdownStarted -= Realtime.deltaTime;
		
		setProgress(mTimeSinceCountdownStarted);

	}
	
	void OnEnable()
	{
		mTaskContentObj.transform.localPosition = new Vector3(0f, -100f, 6f);
		
		mTimeSinceCountdownStarted = 3f;
		
		MHAnimate.moveTo(mMiddleObj, gameObject, "moveTaskContent", new Vector3(0f, 700f, 0f), new Vector3(0f, -10f, 0f), 0.5f, UITweener.Method.EaseInOut);
	}
	
	void OnDisable()
	{
		mMiddleObj.transform.localPosition = new Vector3(0f, 700f, 0f);
		
		mTaskContentObj.transform.localPosition = new Vector3(0f, -100f, 6f);
		
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
	}
	
	public void moveTaskContent()
	{
		
		if(PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask != null)
		{
			int count = PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask.Count;
			
			bool flag = false;
			
			for(int i = 0; i < count; i++)
			{
				UIInfo.PlayerInfoEveryDayTaskNode tNode = new UIInfo.PlayerInfoEveryDayTaskNode(PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask[i] as Hashtable);
				
				// Only the first task whose isFinish is "0" is shown, because the loop breaks
				// right after filling it in.
				if(tNode.isFinish.Equals("0"))
				{
					UIInfo.EverydayTaskNode everydayTaskNode = new UIInfo.EverydayTaskNode(UIDataControl.getInstance.mEverydayTaskTable[tNode.Id] as Hashtable);
					
					mTaskTxtLab.text = tNode.Name;
					mTaskPlanLab.text = tNode.Goal + "/" + everydayTaskNode.Task["Number"].ToString();
					// Goal and Number are parsed as floats, so a Goal of "2" and a Number of 5
					// give a fill of 0.4.
					mProgressSp.fillAmount = float.Parse(tNode.Goal) / float.Parse(everydayTaskNode.Task["Number"].ToString());
					
					switch(everydayTaskNode.Award["Type"].ToString())
					{
						case "Gold":
							mAwardSp.spriteName = "gold_icon";
						mAwardSp.MakePixelPerfect();
							break;
							
						case "Fuhuobi":
							mAwardSp.spriteName = "revive_icon";
						mAwardSp.MakePixelPerfect();
							break;
							
						default:
							mAwardSp.spriteName = "gold_icon";
						mAwardSp.MakePixelPerfect();
							break;
					}
					
					mAwardTxtLab.text = "x" + everydayTaskNode.Award["Number"].ToString();
					
					MHAnimate.moveTo(mTaskContentObj, null, string.Empty, new Vector3(0f, -100f, 6f), new Vector3(0f, -260f, 6f), 0.5f, UITweener.Method.EaseInOut);
					
					flag = true;
					break;
				}
			}
			
			// With no unfinished task the content object is hidden; if everydayTask is null it is
			// left as it is.
			if(!flag)
				NGUITools.SetActive(mTaskContentObj, false);
		}
		
		int index = PlayerPrefs.GetInt("bll_tutorial_index", -1);
		// Moving the stored index from 9 to 10 lets this tutorial step start only once.
		if(index == 9)
		{	
			PlayerPrefs.SetInt("bll_tutorial_index", 10);
			
			MHUIManager.mSharedInstance.mTutorialView.init(Tutorial.TutorialStep.Step9, Tutorial.TutorialItemStep.ItemStep0);
		}		
	}
	
	public void initView()
	{
		int i = 0;
		// Entries are bound to mPropList by enumeration position, so the list needs at least as
		// many items as the table has entries.
		foreach(DictionaryEntry e in UIDataControl.getInstance.mInitialPropTable)
		{
			mPropList[i].mInitialPropNode = new UIInfo.InitialPropNode(e.Value as Hashtable);
			mPropList[i].initItem();
			
			i++;
		}
	}
	
	
	public void showBuyGoldDialog(bool _isShow)
	{
		if(_isShow)
		{
			mIsShowBuyGoldDialog = _isShow;
			mTimeSinceCountdownStarted = 3f;
			setProgress(mTimeSinceCountdownStarted);
			
			MHUIManager.mSharedInstance.showBuyGoldDialog(_isShow);
			MHUIManager.mSharedInstance.mBuyGoldDialog.initDialog();
		}
		else
		{
			mIsShowBuyGoldDialog = _isShow;
			
			MHUIManager.mSharedInstance.showBuyGoldDialog(_isShow);
		}
	}
	
	public void setProgress(float _fillAmount)
	{
		if(mIsShowBuyGoldDialog)
			return;
		
		// The close check comes before the null-slider check, so the view still closes when
		// mFillSp is missing.
		if(_fillAmount <= 0f)
		{
			MHUIManager.mSharedInstance.showUsePropView(false);
			return;
		}
		
		if(mFillSp == null)
			return;
		
		mFillSp.sliderValue = _fillAmount / 3f;
	}
}
