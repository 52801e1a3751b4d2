/*
 * Drives the pause menu. continueGame hides it and unpauses. exitGame starts a cutscene that is
 * given this object and "initExitGame"; initExitGame resets the camera, player, time scale and
 * music, then starts another cutscene given "showLoginView", which replaces the pause view with
 * the login view. init fills the task rows from the player's daily tasks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MHUIPauseGameView : MHGameObject
{
	public GameObject mContentObj;

	public List<GameObject> mTaskList = new List<GameObject>();

	public MHUIPauseGameView()
	{
	}

	public void continueGame()
	{
		MHUIManager.mSharedInstance.showPauseGameView(false);
		UIManagerOz.SharedInstance.Unpause();
	}

	public void exitGame()
	{
		MHUIManager.mSharedInstance.showCutscenesView(true, base.gameObject, "initExitGame");
		MHUIManager.mSharedInstance.showInGameView(false);
		MHUIManager.mSharedInstance.showBossWaringView(false);
		if (this.mContentObj != null)
		{
			NGUITools.SetActive(this.mContentObj, false);
		}
		// The first-charge offer needs a tutorial index above 7 and the flag at 1. The flag is
		// reset to 0 so it fires once per setting, and the dialog shows only while buyFirstCharge
		// is "0".
		if (PlayerPrefs.GetInt("bll_tutorial_index", -1) > 7 && PlayerPrefs.GetInt("shouchongdalibao", -1) == 1)
		{
			PlayerPrefs.SetInt("shouchongdalibao", 0);
			if (PlayerInfoData.getInstance.mPlayerInfoNode.buyFirstCharge.Equals("0"))
			{
				MHUIManager.mSharedInstance.showFirstChargeDialog(true);
			}
		}
	}

	public void init()
	{
		if (PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask != null)
		{
			int count = PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask.Count;
			// mTaskList needs at least as many rows as there are tasks, each with "Content",
			// "State/Sprite (finish)" and "State/Sprite (doing)" children, or this throws.
			for (int i = 0; i < count; i++)
			{
				UIInfo.PlayerInfoEveryDayTaskNode playerInfoEveryDayTaskNode = new UIInfo.PlayerInfoEveryDayTaskNode(PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask[i] as Hashtable);
				this.mTaskList[i].transform.Find("Content").GetComponent<UILabel>().text = playerInfoEveryDayTaskNode.Name;
				// Any isFinish other than "0" counts as finished.
				if (!playerInfoEveryDayTaskNode.isFinish.Equals("0"))
				{
					this.mTaskList[i].transform.Find("State/Sprite (finish)").gameObject.SetActive(true);
					this.mTaskList[i].transform.Find("State/Sprite (doing)").gameObject.SetActive(false);
				}
				else
				{
					this.mTaskList[i].transform.Find("State/Sprite (finish)").gameObject.SetActive(false);
					this.mTaskList[i].transform.Find("State/Sprite (doing)").gameObject.SetActive(true);
				}
			}
		}
	}

	public void initExitGame()
	{
		GameController.SharedInstance.MoveCameraToTemple();
		GameController.SharedInstance.Player.Reset();
		// Restores normal speed before returning to the menu.
		Time.timeScale = 1f;
		MHUIManager.mSharedInstance.showCutscenesView(false, base.gameObject, "showLoginView");
		Umeng.Analytics.EventEnd("GamePlayTime");
		if (AudioManager.SharedInstance != null)
		{
			if (AudioManager.SharedInstance.IsGameMusicPlaying())
			{
				AudioManager.SharedInstance.StopGameMusic();
			}
			AudioManager.SharedInstance.StartLaunchMusic();
		}
	}

	private void OnEnable()
	{
		// exitGame hid the content.
		NGUITools.SetActive(this.mContentObj, true);
		// Scales the content from 0.8 to full size over 0.5 seconds with a bounce.
		MHAnimate.scaleTo(this.mContentObj, null, string.Empty, new Vector3(0.8f, 0.8f, 1f), new Vector3(1f, 1f, 1f), 0.5f, UITweener.Method.BounceIn);
	}

	public void showLoginView()
	{
		MHUIManager.mSharedInstance.showPauseGameView(false);
		MHUIManager.mSharedInstance.showLoginView(true);
	}

	private void Start()
	{
	}

	private void Update()
	{
		// The Android back key acts as continue.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			this.continueGame();
		}
	}
}
