/*
 * Holds references to the menus, dialogs and in-game panels, switches them on and off, and runs
 * the startup network exchange with the server. Awake publishes the instance through
 * mSharedInstance. Start then restores the audio settings, resumes any purchase orders saved in
 * PlayerPrefs and sends the login command. Most show methods follow one shape: null-check the
 * view, set its active state, and often pair analytics page begin and end calls while turning the
 * main game camera off for full-screen views. Every network call builds a protobuf RequestCommand,
 * encodes it and decodes it back, wraps both in an HttpRequestPro with send and receive callbacks,
 * and queues it on GameController. The order checks keep their key in mOrder between send and
 * reply.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Proto = com.cysato.game.balala3d.protoc;
using ProtoBuf.Meta;

public class MHUIManager : MHGameObject
{
	/// <summary>
	/// Assigned in Awake. The receive handlers below read the order tables and check records
	/// through it, so it stays null until this component has woken.
	/// </summary>
	public static MHUIManager mSharedInstance;

	/// <summary>
	/// Serialized view references. Each show method null-checks its own field first, so leaving one
	/// empty turns that view's show and hide calls into no-ops.
	/// </summary>
	public MHUILoginView mLoginView;
	public MHUISettingView mSettingView;
	public MHUISettlementView mSettlementView;
	public MHUIChooseView mChooseView;
	public MHUIIntensifyView mIntensifyView;
	public MHUIShopView mShopView;
	public MHUISignView mSignView;
	public MHUIInGameView mInGameView;
	public MHUITaskView mTaskView;
	public GameDialog mGameDialog;
	public GameObject mRetroactiveCardDialog;
	public GameObject mJumpTaskDialog;
	public MHUIActivityView mActivityView;
	public MHUIPauseGameView mPauseGameView;
	public MHUIUsePropView mUsePropView;
	public MHUIBuyGoldDialog mBuyGoldDialog;
	public MHUIReviveView mReviveView;
	public MHUIBuyReviveView mBuyReviveView;
	public MHUINightSkyKitView mNightSkyKitView;
	public MHUILuckTurnTableView mLuckTurnTableView;
	public MHUIGameTipsView mGameTipsView;
	public MHUICutscenesView mCutscenesView;
	public MHUIRankListView mRankListView;
	public MHUIGradeDialog mGradeDialog;
	public MHUIRewardsTips mRewardsTips;
	public MHUILuckdrawDialog mLuckdrawDialog;
	public MHUIEggFrenzyShow mEggFrenzyShow;
	public MHUIFirstChargeDialog mFirstChargeDialog;
	public MHMoxianLibaoDialog mMoxianLibaoDialog;
	public MHUIChangwanLibaoDialog mChangwanLibaoDialog;
	public MHUINewPlayerDialog mNewPlayerDialog;
	public MHUIXianshiDialog mXianshiDialog;
	public MHUINetWorkErrorView mNetWorkErrorView;
	public MHUIRunPartyView mRunPartyView;
	public MHUIExitGameView mExitGameView;
	public MHUIGradeTipsDialog mGradeTipsDialog;
	public MHUIBossWaringView mBossWaringView;
	public MHUIBossBombTips mBossBombTips;
	public MHUIBossWinView mBossWinView;
	public MHUIMailSystemView mMailSystemView;
	public MHUIQRJDialog mQRJDialog;
	public YybUI mYYBUI;	
	public UICamera mUICamera;
	public GameObject mLightEffectObj;
	public TutorialView mTutorialView;
	public MHUINoticeView mNoticeView;
	
	[HideInInspector]
	public Hashtable m360OrderTable = new Hashtable();
	/// <summary>
	/// Plays the same role for channel "1" and is persisted under "ios_order". Each key is sent to
	/// the server as the transactionReceipt.
	/// </summary>
	public Hashtable mIOSOrderTable = new Hashtable();
	
	[HideInInspector]
	public string mOrder = string.Empty;
	
	[HideInInspector]
	public UISelectState mUISelectState = UISelectState.LoginView;
	
	[HideInInspector]
	public List<Proto.CheckInfo> mCheckInfo = new List<Proto.CheckInfo>();
	
	[HideInInspector]
	public string mCheckAwardInfo = string.Empty;
	
	[HideInInspector]
	public enum UISelectState
	{
		Null,
		LoginView,
		SettingView,
		SettlementView,
		ChooseView,
		IntensifyView,
		ShopView,
		SignView,
		TaskView,
		ActivityView,
		InGameView,
		UsePropView,
		NightSkyKitView,
		LuckTurnTableView,
		EggFrenzyView,
		RankListView,
		FirstCharge,
		RunPartyView,
		MoxianLibao,
		ChangwanLibao,
		NewPlayerLibao,
		XianshiLibao,
		MailSystem
	}
	
	/// <summary>
	/// Text form of the stored sms_payment amount, set just before the payment report is built.
	/// </summary>
	private string mPaymentPrice = string.Empty;
	
	private void Awake()
	{
		// Assigned in Awake, so the instance is available before any Start runs, including this
		// component's own.
		mSharedInstance = this;
		
		// For channel "10", the newplayergift flag is set to 1 on every launch.
		if (MHConstant.mUMENG_APP_CHANNEL.Equals("10"))
		{
			PlayerPrefs.SetInt("newplayergift",1);
		}
	}

	// Use this for initialization
	private void Start ()
	{
		// Player info must be loaded here because sendToUserCommand, called at the end of Start,
		// indexes characterInfo and parses characterID.
		UIDataControl.getInstance.init();
		
		PlayerInfoData.getInstance.readPlayerInfo();
		// These settings are stored as text, and bool.Parse accepts only "true" or "false" (case
		// is ignored). A missing key defaults to "true", so sound is on.
		bool musicState = bool.Parse(PlayerPrefs.GetString("music_state","true"));
		bool soundState = bool.Parse(PlayerPrefs.GetString("sound_state","true"));
		// Each flag maps to full volume or to zero; no in-between level is kept.
		if (musicState)
		{
			AudioManager.SharedInstance.MusicVolume = 1.0f;
		}
		else
		{
			AudioManager.SharedInstance.MusicVolume = 0f;
		}
		if (soundState)
		{
			AudioManager.SharedInstance.SoundVolume = 1.0f;
		}
		else
		{
			AudioManager.SharedInstance.SoundVolume = 0f;
		}
		// The volumes are applied only after both have been set.
		AudioManager.SharedInstance.UpdateMusicVolume();
		AudioManager.SharedInstance.UpdateCharacterSoundVolume();
		
		Umeng.Analytics.StartWithAppKeyAndChannelId(MHConstant.mUMENG_APP_KEY, MHConstant.mUMENG_APP_CHANNEL);
		
		// Channels "10", "21" and "15" use the 360 table. The "{}" default decodes to an empty
		// table when nothing was saved, so no check is sent.
		if (MHConstant.mUMENG_APP_CHANNEL.Equals("10") || MHConstant.mUMENG_APP_CHANNEL.Equals("21") ||MHConstant.mUMENG_APP_CHANNEL.Equals("15"))
		{
			string mStringOrder = PlayerPrefs.GetString("360_order","{}");
			m360OrderTable = MHJson.jsonDecode(mStringOrder) as Hashtable;
			if (m360OrderTable.Count > 0)
			{
				// The first non-empty key becomes mOrder and is checked, and the loop stops there.
				// Empty keys met before it are removed. The receive handler moves on to the next
				// key after a confirmation.
				foreach (DictionaryEntry de in m360OrderTable)
				{
					mOrder = de.Key.ToString();
					if (!mOrder.Equals(string.Empty))
					{
						//请求360订单验证
						sendToCheck360Order();
						break;
					}
					else
					{
						m360OrderTable.Remove(de.Key);
					}
				}
			}
		}
		// Channel "1" repeats the same resume step with the iOS table.
		if (MHConstant.mUMENG_APP_CHANNEL.Equals("1"))
		{
			string mStringOrder = PlayerPrefs.GetString("ios_order","{}");
			mIOSOrderTable = MHJson.jsonDecode(mStringOrder) as Hashtable;
			if (mIOSOrderTable.Count > 0)
			{
				foreach (DictionaryEntry de in mIOSOrderTable)
				{
					mOrder = de.Key.ToString();
					if (!mOrder.Equals(string.Empty))
					{
						//请求ios订单验证
						sendToCheckIOSOrder();
						break;
					}
					else
					{
						mIOSOrderTable.Remove(de.Key);
					}
				}
			}
		}
		
		// The login command is queued last, after any order check.
		sendToUserCommand();
	}
	
	public void showNetWorkErrorView(bool _isShow, HttpRequest _httpRequest)
	{
		if(mNetWorkErrorView != null)
		{
			// The failed request is passed to init only when the view is being shown.
			NGUITools.SetActive(mNetWorkErrorView.gameObject, _isShow);
			
			if (_isShow)
			{
				mNetWorkErrorView.init(_httpRequest);
			}
		}
	}
	
	public void showNoticeView(bool _isShow)
	{
		if(mNoticeView != null)
		{
			NGUITools.SetActive(mNoticeView.gameObject, _isShow);
			
			if (_isShow)
			{
				// init runs on every show, so the notice content is rebuilt each time the view
				// opens.
				mNoticeView.init();
				Umeng.Analytics.PageBegin("公告");
			}
			else
			{
				Umeng.Analytics.PageEnd("公告");
			}
		}
	}
	
	public void showQRJDialog(bool _isShow, int _xiguaCount)
	{
		if(mQRJDialog != null)
		{
			NGUITools.SetActive(mQRJDialog.gameObject, _isShow);
			
			if (_isShow)
			{
				mQRJDialog.init(_xiguaCount);
				Umeng.Analytics.PageBegin("夏天西瓜");
			}
			else
			{
				Umeng.Analytics.PageEnd("夏天西瓜");
			}
		}
	}
	
	public void showYYBUI(bool _isShow)
	{
		if (mYYBUI != null)
		{
			mYYBUI.gameObject.SetActive(_isShow);
			if (_isShow)
			{
				mYYBUI.init();
			}
		}
	}
	
	public void showBossWaringView(bool _isShow)
	{
		if (mBossWaringView != null)
		{
			// reset runs on both show and hide, before the active state changes. The warning sound
			// is started or stopped to match.
			mBossWaringView.reset();
			NGUITools.SetActive(mBossWaringView.gameObject, _isShow);
			
			if (_isShow)
			{
				mBossWaringView.showWaringView();
				AudioManager.SharedInstance.playBossWaring(true);
			}
			else
			{
				AudioManager.SharedInstance.playBossWaring(false);
			}
		}
	}
	
	public void showExitGameView(bool _isShow)
	{
		if (mExitGameView != null)
		{
			NGUITools.SetActive(mExitGameView.gameObject, _isShow);
			
			if (_isShow)
			{
				Umeng.Analytics.PageBegin("退出游戏");
			}
			else
			{
				Umeng.Analytics.PageEnd("退出游戏");
			}
		}
	}
	
	public void showLoginView(bool _isShow)
	{
		if (mLoginView != null)
		{
			NGUITools.SetActive(mLoginView.gameObject, _isShow);
			
			if (_isShow)
			{
				// Showing the login view replays its intro animation without delay and refreshes
				// its tips.
				mLoginView.noDelayIntroAnimation();
				mLoginView.updateTips();
				Umeng.Analytics.PageBegin("主界面");
			}
			else
			{
				Umeng.Analytics.PageEnd("主界面");
			}
		}
	}
	
	public void showSettlementView()
	{
		if (mSettlementView != null)
		{
			NGUITools.SetActive(mSettlementView.gameObject, true);
			// The totals are read straight from mInGameView, which this method does not
			// null-check, so that reference must be set.
			mSettlementView.initView(mInGameView.mTotalScore,mInGameView.mCoinTotal,mInGameView.mMeter,mInGameView.mObstacle);
			Umeng.Analytics.PageBegin("结算界面");
		}
	}
	
	public void closeSettlementView()
	{
		if (mSettlementView != null)
		{
			NGUITools.SetActive(mSettlementView.gameObject, false);
			Umeng.Analytics.PageEnd("结算界面");
		}
	}
	
	public void showChooseView(bool _isShow)
	{
		if (mChooseView != null)
		{
			NGUITools.SetActive(mChooseView.gameObject, _isShow);
			if (_isShow)
			{
				// The choose camera and the main game camera are swapped so that only one of them
				// renders while the view is open. The hide branch restores them in reverse.
				NGUITools.SetActive(GamePlayer.SharedInstance.mChooseCamera, true);
				UIManagerOz.SharedInstance.MainGameCamera.enabled = false;
				Umeng.Analytics.PageBegin("魔仙界面");
			}
			else
			{
				NGUITools.SetActive(GamePlayer.SharedInstance.mChooseCamera, false);
				UIManagerOz.SharedInstance.MainGameCamera.enabled = true;
				Umeng.Analytics.PageEnd("魔仙界面");
			}
		}
	}
	
	public void showSettingView(bool _isShow)
	{
		if (mSettingView !=  null)
		{
			NGUITools.SetActive(mSettingView.gameObject, _isShow);
			if (_isShow)
			{
				Umeng.Analytics.PageBegin("设置界面");
			}
			else
			{
				Umeng.Analytics.PageEnd("设置界面");
			}
		}
	}
	
	public void showSignView(bool _isShow)
	{
		if (mSignView != null)
		{
			NGUITools.SetActive(mSignView.gameObject, _isShow);
			if (_isShow)
			{
				Umeng.Analytics.PageBegin("签到界面");
			}
			else
			{
				Umeng.Analytics.PageEnd("签到界面");
			}
		}
	}
	
	public void showShopView(bool _isShow)
	{
		if (mShopView != null)
		{
			NGUITools.SetActive(mShopView.gameObject, _isShow);
			if (_isShow)
			{
				// The camera flag is a plain on/off value, not a count, so any of these hide calls
				// turns the main camera back on.
				UIManagerOz.SharedInstance.MainGameCamera.enabled = false;
				Umeng.Analytics.PageBegin("商城界面");
			}
			else
			{
				UIManagerOz.SharedInstance.MainGameCamera.enabled = true;
				Umeng.Analytics.PageEnd("商城界面");
			}
		}
	}
	
	public void showIntensifyView(bool _isShow)
	{
		if (mIntensifyView != null)
		{
			NGUITools.SetActive(mIntensifyView.gameObject, _isShow);
			if (_isShow)
			{
				Umeng.Analytics.PageBegin("强化界面");
			}
			else
			{
				Umeng.Analytics.PageEnd("强化界面");
			}
		}
	}
	
	public void showInGameView(bool _isShow)
	{
		if (mInGameView != null)
		{
			// Only the active state changes; no analytics page is recorded.
			NGUITools.SetActive(mInGameView.gameObject, _isShow);
		}
	}
	
	public void showTaskView(bool _isShow)
	{
		if (mTaskView != null)
		{
			NGUITools.SetActive(mTaskView.gameObject, _isShow);
			if (_isShow)
			{
				UIManagerOz.SharedInstance.MainGameCamera.enabled = false;
				Umeng.Analytics.PageBegin("任务界面");
			}
			else
			{
				UIManagerOz.SharedInstance.MainGameCamera.enabled = true;
				Umeng.Analytics.PageEnd("任务界面");
			}
		}
	}
	
	public void showGameDialog(bool _isShow)
	{
		if (mGameDialog != null)
		{
			NGUITools.SetActive(mGameDialog.gameObject, _isShow);
			if (_isShow)
			{
				Umeng.Analytics.PageBegin("弹出框");
			}
			else
			{
				Umeng.Analytics.PageEnd("弹出框");
			}
		}
	}
	
	public void showRetroactiveCardDialog(bool _isShow)
	{
		if (mRetroactiveCardDialog != null)
		{
			NGUITools.SetActive(mRetroactiveCardDialog, _isShow);
			if (_isShow)
			{
				Umeng.Analytics.PageBegin("补签卡购买界面");
			}
			else
			{
				Umeng.Analytics.PageEnd("补签卡购买界面");
			}
		}
	}
	
	public void ShowJumpTaskDialog(bool _isShow)
	{
		if (mJumpTaskDialog != null)
		{
			NGUITools.SetActive(mJumpTaskDialog, _isShow);
			if (_isShow)
			{
				Umeng.Analytics.PageBegin("跳过积分任务界面");
			}
			else
			{
				Umeng.Analytics.PageEnd("跳过积分任务界面");
			}
		}
	}
	
	public void showActivityView(bool _isShow)
	{
		if (mActivityView != null)
		{
			NGUITools.SetActive(mActivityView.gameObject, _isShow);
			if (_isShow)
			{
				UIManagerOz.SharedInstance.MainGameCamera.enabled = false;
				Umeng.Analytics.PageBegin("活动界面");
			}
			else
			{
				UIManagerOz.SharedInstance.MainGameCamera.enabled = true;
				Umeng.Analytics.PageEnd("活动界面");
			}
		}
	}
	
	public void showRunPartyView(bool _isShow)
	{
		if (mRunPartyView != null)
		{
			NGUITools.SetActive(mRunPartyView.gameObject, _isShow);
			if (_isShow)
			{
				UIManagerOz.SharedInstance.MainGameCamera.enabled = false;
				// init runs after the camera is disabled and before the page is recorded, on each
				// show.
				mRunPartyView.init();
				Umeng.Analytics.PageBegin("奔跑狂欢界面");
			}
			else
			{
				UIManagerOz.SharedInstance.MainGameCamera.enabled = true;
				Umeng.Analytics.PageEnd("奔跑狂欢界面");
			}
		}
	}
	
	public void showEggFrenzyView(bool _isShow)
	{
		if (mActivityView != null)
		{
			// This method uses the activity view rather than mEggFrenzyShow, and calls
			// showTurnoverActivity on both show and hide.
			NGUITools.SetActive(mActivityView.gameObject, _isShow);
			mActivityView.showTurnoverActivity();
			if (_isShow)
			{
				UIManagerOz.SharedInstance.MainGameCamera.enabled = false;
				Umeng.Analytics.PageBegin("砸蛋界面");
			}
			else
			{
				UIManagerOz.SharedInstance.MainGameCamera.enabled = true;
				Umeng.Analytics.PageEnd("砸蛋界面");
			}
		}
	}
	
	public void showNightSkyKitView(bool _isShow)
	{
		if (mNightSkyKitView != null)
		{
			NGUITools.SetActive(mNightSkyKitView.gameObject, _isShow);
			if (_isShow)
			{
				UIManagerOz.SharedInstance.MainGameCamera.enabled = false;
				Umeng.Analytics.PageBegin("夜星宝盒界面");
			}
			else
			{
				UIManagerOz.SharedInstance.MainGameCamera.enabled = true;
				Umeng.Analytics.PageEnd("夜星宝盒界面");
			}
		}
	}
	
	public void showPauseGameView(bool _isShow)
	{
		if (mPauseGameView != null)
		{
			NGUITools.SetActive(mPauseGameView.gameObject, _isShow);
			if (_isShow)
			{
				Umeng.Analytics.PageBegin("暂停界面");
			}
			else
			{
				Umeng.Analytics.PageEnd("暂停界面");
			}
		}
	}
	
	public void showUsePropView(bool _isShow)
	{
		if (mUsePropView != null)
		{
			NGUITools.SetActive(mUsePropView.gameObject, _isShow);
		}
	}
	
	public void showBuyGoldDialog(bool _isShow)
	{
		if (mBuyGoldDialog != null)
		{
			NGUITools.SetActive(mBuyGoldDialog.gameObject, _isShow);
			if (_isShow)
			{
				Umeng.Analytics.PageBegin("购买金币弹出框");
			}
			else
			{
				Umeng.Analytics.PageEnd("购买金币弹出框");
			}
		}
	}
	
	public void showReviveView(bool _isShow)
	{
		if (mReviveView != null)
		{
			NGUITools.SetActive(mReviveView.gameObject, _isShow);
			if (_isShow)
			{
				Umeng.Analytics.PageBegin("复活弹出框");
			}
			else
			{
				Umeng.Analytics.PageEnd("复活弹出框");
			}
		}
	}
	
	public void showBuyReviveView(bool _isShow)
	{
		if (mBuyReviveView != null)
		{
			NGUITools.SetActive(mBuyReviveView.gameObject, _isShow);
		}
	}
	
	public void showLuckTurnTableView(bool _isShow)
	{
		if (mLuckTurnTableView != null)
		{
			NGUITools.SetActive(mLuckTurnTableView.gameObject, _isShow);
			if (_isShow)
			{
				UIManagerOz.SharedInstance.MainGameCamera.enabled = false;
				// The free-spin count label is refreshed each time the view opens.
				mLuckTurnTableView.updateFreeCountLab();
				Umeng.Analytics.PageBegin("幸运转盘界面");
			}
			else
			{
				UIManagerOz.SharedInstance.MainGameCamera.enabled = true;
				Umeng.Analytics.PageEnd("幸运转盘界面");
			}
		}
	}
	
	public void showRankListView(bool _isShow)
	{
		if (mRankListView != null)
		{
			NGUITools.SetActive(mRankListView.gameObject, _isShow);
			if (_isShow)
			{
				// The rank camera and the main camera are swapped in the same way as in
				// showChooseView.
				NGUITools.SetActive(GamePlayer.SharedInstance.mRankCamera, true);
				UIManagerOz.SharedInstance.MainGameCamera.enabled = false;
				Umeng.Analytics.PageBegin("排行榜界面");
			}
			else
			{
				NGUITools.SetActive(GamePlayer.SharedInstance.mRankCamera, false);
				UIManagerOz.SharedInstance.MainGameCamera.enabled = true;
				Umeng.Analytics.PageEnd("排行榜界面");
			}
		}
	}
	
	public void showGameTipsView(bool _isShow)
	{
		if (mGameTipsView != null)
		{
			NGUITools.SetActive(mGameTipsView.gameObject, _isShow);
			// The scale tween from 0.8 to 1 over 0.5 seconds, with a bounce, runs on hide as well
			// as on show.
			MHAnimate.scaleTo(mGameTipsView.gameObject, null, string.Empty, new Vector3(0.8f,0.8f,1f),new Vector3(1f,1f,1f),0.5f, UITweener.Method.BounceIn);
		}
	}
	
	public void showGradeDialog(bool _isShow)
	{
		if (mGradeDialog != null)
		{
			NGUITools.SetActive(mGradeDialog.gameObject, _isShow);
			MHAnimate.scaleTo(mGradeDialog.gameObject, null, string.Empty, new Vector3(0.8f,0.8f,1f),new Vector3(1f,1f,1f),0.5f, UITweener.Method.BounceIn);
		}
	}
	
	public void showGradeTipsDialog(bool _isShow)
	{
		if (mGradeTipsDialog != null)
		{
			NGUITools.SetActive(mGradeTipsDialog.gameObject, _isShow);
		}
	}
	
	public void showCutscenesView(bool _ishow, GameObject _obj, string _function)
	{
		if (mCutscenesView != null)
		{
			// Showing activates the view and starts its animation. Hiding only starts the closing
			// animation and leaves the object active; closeCutscenesView deactivates it.
			if (_ishow)
			{
				NGUITools.SetActive(mCutscenesView.gameObject, _ishow);
				mCutscenesView.showCutscenesAnim(_obj, _function);
			}
			else
			{
				mCutscenesView.closoCutscenesAnim(_obj, _function);
			}
		}
	}
	
	public void closeCutscenesView()
	{
		if (mCutscenesView != null)
		{
			NGUITools.SetActive(mCutscenesView.gameObject, false);
		}
	}
	
	public void showRewardsTips(string _tips, bool _isShow, float _bgLength)
	{
		if (mRewardsTips != null)
		{
			NGUITools.SetActive(mRewardsTips.gameObject, _isShow);
			// init runs with the given text and background length even when the tip is being
			// hidden.
			mRewardsTips.init(_tips,_bgLength);
		}
	}
	
	public void showLuckdrawDialog(bool _isShow)
	{
		if (mLuckdrawDialog != null)
		{
			NGUITools.SetActive(mLuckdrawDialog.gameObject, _isShow);
		}
	}
	
	public void showEggFrenzyShow(bool _isShow)
	{
		if (mEggFrenzyShow != null)
		{
			NGUITools.SetActive(mEggFrenzyShow.gameObject, _isShow);
			if (_isShow)
			{
				UIManagerOz.SharedInstance.MainGameCamera.enabled = false;
				Umeng.Analytics.PageBegin("砸蛋界面");
			}
			else
			{
				UIManagerOz.SharedInstance.MainGameCamera.enabled = true;
				Umeng.Analytics.PageEnd("砸蛋界面");
			}
		}
	}
	
	public void showMailSystemView(bool _isShow)
	{
		if (mMailSystemView != null)
		{
			NGUITools.SetActive(mMailSystemView.gameObject, _isShow);
			
			if(_isShow)
			{
				// The mail view is initialised each time it opens.
				mMailSystemView.init();
				Umeng.Analytics.PageBegin("邮件界面");
			}
			else
			{
				Umeng.Analytics.PageEnd("邮件界面");
			}
		}
	}
	
	public void showFirstChargeDialog(bool _isShow)
	{
		if (mFirstChargeDialog != null)
		{
			NGUITools.SetActive(mFirstChargeDialog.gameObject, _isShow);
			if (_isShow)
			{
				// The gift dialogs below all run init each time they open and record a matching
				// analytics page.
				mFirstChargeDialog.init();
				Umeng.Analytics.PageBegin("首充大礼包");
			}
			else
			{
				Umeng.Analytics.PageEnd("首充大礼包");
			}
		}
	}
	
	public void showMoxianLibaoDialog(bool _isShow)
	{
		if (mMoxianLibaoDialog != null)
		{
			NGUITools.SetActive(mMoxianLibaoDialog.gameObject, _isShow);
			if (_isShow)
			{
				mMoxianLibaoDialog.init();
				Umeng.Analytics.PageBegin("魔仙礼包");
			}
			else
			{
				Umeng.Analytics.PageEnd("魔仙礼包");
			}
		}
	}
	
	public void showNewPlayerDialog(bool _isShow)
	{
		if (mNewPlayerDialog != null)
		{
			NGUITools.SetActive(mNewPlayerDialog.gameObject, _isShow);
			if (_isShow)
			{
				mNewPlayerDialog.init();
				Umeng.Analytics.PageBegin("新手礼包");
			}
			else
			{
				Umeng.Analytics.PageEnd("新手礼包");
			}
		}
	}
	
	public void showXianshiDialog(bool _isShow)
	{
		if (mXianshiDialog != null)
		{
			NGUITools.SetActive(mXianshiDialog.gameObject, _isShow);
			if (_isShow)
			{
				mXianshiDialog.init();
				Umeng.Analytics.PageBegin("限时礼包");
			}
			else
			{
				Umeng.Analytics.PageEnd("限时礼包");
			}
		}
	}
	
	public void showChangwanLibaoDialog(bool _isShow)
	{
		if (mChangwanLibaoDialog != null)
		{
			NGUITools.SetActive(mChangwanLibaoDialog.gameObject, _isShow);
			if (_isShow)
			{
				mChangwanLibaoDialog.init();
				Umeng.Analytics.PageBegin("畅玩礼包");
			}
			else
			{
				Umeng.Analytics.PageEnd("畅玩礼包");
			}
		}
	}
	
	public void showBossBombTips(bool _isShow)
	{
		if (mBossBombTips != null)
		{
			NGUITools.SetActive(mBossBombTips.gameObject, _isShow);
			if (_isShow)
			{
				mBossBombTips.init();
			}
		}
	}
	
	public void showBossWinView(bool _isShow)
	{
		if (mBossWinView != null)
		{
			// Unlike most views, this one uses GameObject.SetActive directly rather than
			// NGUITools.SetActive.
			mBossWinView.gameObject.SetActive(_isShow);
			if (_isShow)
			{
				mBossWinView.init();
			}
		}
	}

	public void sendToUserCommand()
	{
		// This is empty on first launch. The reply header supplies an access key, which
		// receiveFromUserCommand saves under this key for later requests.
		string mOnlyUserID = PlayerPrefs.GetString("only_user_id",string.Empty);
		// An "isHad" of "0" on character "5004" becomes "1", and any other value becomes "2". A
		// missing entry gives null, and the indexing then throws.
		string mYoule = (PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"] as Hashtable)["isHad"].ToString();
		if (mYoule.Equals("0"))
		{
			mYoule = "1";
		}
		else
		{
			mYoule = "2";
		}
		Proto.RequestCommand _requestCommand = new Proto.RequestCommand();
		// role_id uses int.Parse, so characterID must be a plain integer string.
		Proto.Header _header = new Proto.Header{ 
													access_key = mOnlyUserID,
		                                            role_id = int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.characterID),
													channel = MHConstant.mUMENG_APP_CHANNEL,
													youle = mYoule,
													phone_number = MHConstant.mPHONE_NUMBER
													};
		_requestCommand.header = _header;
		// The request is encoded, then decoded back, and both the bytes and the decoded copy are
		// passed to HttpRequestPro.
		byte[] _protobufData = MHTool.protobufEncode<Proto.RequestCommand>(_requestCommand);
		Proto.RequestCommand _decodeRequestCommand = MHTool.protobufDecode<Proto.RequestCommand>(_protobufData);

		// This method is registered as its own send callback, with receiveFromUserCommand as the
		// receive callback, and the reply is read as ResponseQueryCheck.
		HttpRequestPro<Proto.RequestCommand, Proto.ResponseQueryCheck> _queryCheckHttpRequest = new HttpRequestPro<Proto.RequestCommand, Proto.ResponseQueryCheck>(
			_protobufData,this,
			new HttpRequest.SendEvent(this.sendToUserCommand),
			new HttpRequest.ReceiveEvent(this.receiveFromUserCommand),
			MHConstant.mSERVER_URL,SendPro.mLOGIN_COMMAND_ID,false,_decodeRequestCommand
			);
		
		GameController.SharedInstance.addHttpRequest(_queryCheckHttpRequest);
	}
	
	public void receiveFromUserCommand(object _object)
	{
		// The cast uses "as", so a reply of another type gives null and the next line throws.
		Proto.ResponseQueryCheck _responseQueryCheck = _object as Proto.ResponseQueryCheck;
		
		mCheckInfo = _responseQueryCheck.checkComand.checkInfo;
		
		mCheckAwardInfo = _responseQueryCheck.checkComand.rewardJsonInfo;
		
		// The is_new_day flag and the access key come from GameController.mHeader, not from the
		// response body.
		Proto.Header _revHeader = GameController.SharedInstance.mHeader as Proto.Header;
		TaskFactory.getInstance.mIsANewDay = _revHeader.is_new_day;
		
		// This saves the server-issued access key, which every later request in this class reads
		// from "only_user_id".
		PlayerPrefs.SetString("only_user_id",_revHeader.access_key);
		
		// On a new day, the double-coin marker is shown, doubleCoinOnce is set to "2" and two
		// PlayerPrefs flags are reset to 1. Otherwise the marker follows whether doubleCoinOnce is
		// already "2".
		if (TaskFactory.getInstance.mIsANewDay)
		{
			NGUITools.SetActive(mLoginView.mDoubelCoinObj, true);
			PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoinOnce = "2";
			PlayerPrefs.SetInt("shouchongdalibao",1);
			PlayerPrefs.SetInt("everydayTask_luckyCount",1);
		}
		else
		{
			if (PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoinOnce.Equals("2"))
			{
				NGUITools.SetActive(mLoginView.mDoubelCoinObj, true);
			}
			else
			{
				NGUITools.SetActive(mLoginView.mDoubelCoinObj, false);
			}
		}
		
		// Task state is initialised before the updates. Login counts once toward activity task
		// "43", while achievement "49" and score "43" receive total_days.
		TaskControl.getInstance.init();
		
		TaskControl.getInstance.updateTask(TaskInfo.Category.Activity, "43", 1);
		
		TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, "49", GameController.SharedInstance.mUserCommand.userInfo.total_days);
		
		TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "43", GameController.SharedInstance.mUserCommand.userInfo.total_days);
		
		mLoginView.updateTips();
		
		mLoginView.moveNoticeLab();
		
		// Any stored SMS amount is reported here, after the access key has been saved above.
		sendToSMSPayment();
		
		// isShouchong starts true. It is cleared when the saved tutorial index is 7, 8 or 11, or
		// 10 when wing "1104" has "Have" equal to "1". A missing key reads as -1 and leaves it
		// true.
		bool isShouchong = true;
		int indexCheck = PlayerPrefs.GetInt("bll_tutorial_index",-1);
		
		if (indexCheck == 7)
		{
			isShouchong = false;
		}
		else
		{
			if ((PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5000"] as Hashtable)["weaponLv"].ToString().Equals("0"))
			{
				int index = PlayerPrefs.GetInt("bll_tutorial_index",-1);
				if (index == 8)
				{
					isShouchong = false;
				}
			}
			else
			{
				int index = PlayerPrefs.GetInt("bll_tutorial_index",-1);
				if (index == 8)
				{
					isShouchong = false;
				}
			}
			
			int index2 = PlayerPrefs.GetInt("bll_tutorial_index",-1);
			if (index2 == 10)
			{
				if ((PlayerInfoData.getInstance.mPlayerInfoNode.wings["1104"] as Hashtable)["Have"].ToString().Equals("1"))
				{
					isShouchong = false;
				}
			}
			int index3 = PlayerPrefs.GetInt("bll_tutorial_index",-1);
			if (index3 == 11)
			{
				isShouchong = false;
			}
		}
		
		bool isSign = false;
		if (isShouchong)
		{
			// When isShouchong holds and there are no check records, the notice opens at once.
			// Otherwise isSign ends true only if no record has status "0" or "2". For example,
			// statuses "1","1","0" stop at the third record with false, while "1","3" give true.
			if (mSharedInstance.mCheckInfo.Count > 0)
			{
				int _infoCount = mSharedInstance.mCheckInfo.Count;
				for (int i = 0; i < _infoCount; i++)
				{
					string _status = mSharedInstance.mCheckInfo[i].check_day_status;
					if (_status.Equals("0") || _status.Equals("2"))
					{
						isSign = false;
						break;
					}
					else
					{
						isSign = true;
					}
				}
			}
			else
			{
				mSharedInstance.showNoticeView(true);
			}
		}
		
		
		// An empty record list leaves isSign false, so the notice opens at most once per call.
		if (isSign)
		{
			mSharedInstance.showNoticeView(true);
		}
		
		// If activity "1006" is missing from the status list, prop1 to prop4 are reset to 0. If
		// the command, its activityInfo or its status list is null, they are left unchanged.
		if (GameController.SharedInstance.mUserCommand != null)
		{
			if (GameController.SharedInstance.mUserCommand.activityInfo != null)
			{
				if (GameController.SharedInstance.mUserCommand.activityInfo.activityStatus != null)
				{
					int _count = GameController.SharedInstance.mUserCommand.activityInfo.activityStatus.Count;
					bool isFind = false;
					
					for (int i = 0; i < _count; i++)
					{
						if (GameController.SharedInstance.mUserCommand.activityInfo.activityStatus[i].activity_id.Equals("1006"))
						{
							isFind = true;
						}
					}
					
					if (!isFind)
					{
						PlayerPrefs.SetInt("prop1",0);
						PlayerPrefs.SetInt("prop2",0);
						PlayerPrefs.SetInt("prop3",0);
						PlayerPrefs.SetInt("prop4",0);
					}
				}
			}
		}
		
		// A new day resets the three "_new" prop flags.
		if (TaskFactory.getInstance.mIsANewDay)
		{
			PlayerPrefs.SetInt("prop1_new",0);
			PlayerPrefs.SetInt("prop2_new",0);
			PlayerPrefs.SetInt("prop3_new",0);
		}
		
		// This changes at most once. When total_days is above 1 and the key still holds its
		// default "-1", it becomes "2"; a total_days of 1 leaves it unchanged.
		string yybFind_hasget = PlayerPrefs.GetString("yyb_hasget","-1");
        if (GameController.SharedInstance.mUserCommand.userInfo.total_days > 1 && "-1".Equals(yybFind_hasget))
        {
            PlayerPrefs.SetString("yyb_hasget", "2");
        }
	}
	
	public void checkHuaweiOrder(string _orderAndPayID)
	{
		// The input has the form "order$value". For example, "A$B" sets mOrder to "A" and adds A
		// mapped to B before checking. Without a '$' nothing happens, and parts after the second
		// are ignored. Hashtable.Add throws if "A" is already a key.
		string[] orderTemp = _orderAndPayID.Split('$');
		if (orderTemp.Length >= 2)
		{
			mOrder = orderTemp[0];
			mSharedInstance.m360OrderTable.Add(mOrder, orderTemp[1]);
			//请求360订单验证
			sendToCheck360Order();
		}
	}

	public void sendToCheck360Order()
	{
		string mOnlyUserID = PlayerPrefs.GetString("only_user_id",string.Empty);
		Proto.RequestCommand _requestCommand = new Proto.RequestCommand();
		Proto.Header _header = new Proto.Header{ 
													access_key = mOnlyUserID, 
													reqCode = SendPro.m360_PAY_CHECK_ID,
													channel = MHConstant.mUMENG_APP_CHANNEL
													};
		// billNo takes whatever mOrder holds when this method runs.
		Proto.RequestBillStatus _requestBillStatus = new Proto.RequestBillStatus{ billNo = mOrder };
		
		_requestCommand.header = _header;
		_requestCommand.requestBillStatus = _requestBillStatus;
		
		byte[] _protobufData = MHTool.protobufEncode<Proto.RequestCommand>(_requestCommand);
		Proto.RequestCommand _decodeRequestCommand = MHTool.protobufDecode<Proto.RequestCommand>(_protobufData);
		
		HttpRequestPro<Proto.RequestCommand, Proto.ResponseBillStatus> _queryCheckHttpRequest = new HttpRequestPro<Proto.RequestCommand, Proto.ResponseBillStatus>(
			_protobufData,this,
			new HttpRequest.SendEvent(this.sendToCheck360Order),
			new HttpRequest.ReceiveEvent(this.receiveFromCheck360Order),
			MHConstant.mSERVER_URL,SendPro.m360_PAY_CHECK_ID,true,_decodeRequestCommand
			);
		
		GameController.SharedInstance.addHttpRequest(_queryCheckHttpRequest);
	}
	
	public void receiveFromCheck360Order(object _object)
	{
		Proto.ResponseBillStatus _check360OrderCommand = _object as Proto.ResponseBillStatus;
		
		// Status "1" grants the stored value, removes the entry, saves the table and checks the
		// next key. Status "0" changes nothing, so the order stays pending. Statuses "-1" and "-2"
		// drop the entry from memory and clear mOrder.
		switch (_check360OrderCommand.status)
		{
			case "1":
				// The table is indexed before the ContainsKey check, so a missing key makes
				// ToString throw.
				MHStoreList.give360Order(mSharedInstance.m360OrderTable[mOrder].ToString());
				
				if (mSharedInstance.m360OrderTable.ContainsKey(mOrder))
				{
					mSharedInstance.m360OrderTable.Remove(mOrder);
				}
				
				string mStringOrder = MHJson.jsonEncode(mSharedInstance.m360OrderTable);
				PlayerPrefs.SetString("360_order",mStringOrder);
			
				// Only the first remaining key is taken here. An empty key ends the chain without
				// being removed.
				if (mSharedInstance.m360OrderTable.Count > 0)
				{
					foreach (DictionaryEntry de in mSharedInstance.m360OrderTable)
					{
						mOrder = de.Key.ToString();
						break;
					}
					
					if (!mOrder.Equals(string.Empty))
					{
						sendToCheck360Order();
					}
				}
				break;
			case "0":
				
				break;
			case "-1":
				mSharedInstance.m360OrderTable.Remove(mOrder);
				mOrder = string.Empty;
				break;
			case "-2":
				mSharedInstance.m360OrderTable.Remove(mOrder);
				mOrder = string.Empty;
				break;
			default:

				break;
		}
	}

	public void sendToCheckIOSOrder()
	{
		string mOnlyUserID = PlayerPrefs.GetString("only_user_id",string.Empty);
		Proto.RequestCommand _requestCommand = new Proto.RequestCommand();
		Proto.Header _header = new Proto.Header{ 
														access_key = mOnlyUserID,
														reqCode = SendPro.mIOS_PAY_ID,
														channel = MHConstant.mUMENG_APP_CHANNEL
														};
		// The stored key goes out as the receipt, with sanbox_open set to false.
		Proto.RequestIosPayCheckCommand _requestIOSPayCheck = new Proto.RequestIosPayCheckCommand{transactionReceipt=mOrder,sanbox_open=false};
		_requestCommand.header = _header;
		_requestCommand.requestIosPayCheckCommand = _requestIOSPayCheck;
		
		byte[] _protobufData = MHTool.protobufEncode<Proto.RequestCommand>(_requestCommand);
		Proto.RequestCommand _decodeRequestCommand = MHTool.protobufDecode<Proto.RequestCommand>(_protobufData);
		
		HttpRequestPro<Proto.RequestCommand, Proto.ResponseIosPayCheckCommand> _queryCheckHttpRequest = new HttpRequestPro<Proto.RequestCommand, Proto.ResponseIosPayCheckCommand>(
			_protobufData,this,
			new HttpRequest.SendEvent(this.sendToCheckIOSOrder),
			new HttpRequest.ReceiveEvent(this.receiveFromCheckIOSOrder),
			MHConstant.mSERVER_URL,SendPro.mIOS_PAY_ID,true,_decodeRequestCommand
			);
		
		GameController.SharedInstance.addHttpRequest(_queryCheckHttpRequest);
	}
	
	public void receiveFromCheckIOSOrder(object _object)
	{
		Proto.ResponseIosPayCheckCommand _checkIOSOrderCommand = _object as Proto.ResponseIosPayCheckCommand;

		// Code 1000 grants the order through give360Order, as the 360 path does, saves "ios_order"
		// and moves to the next non-empty key. Code 1001 resends the same receipt at once. Code
		// 2001 drops it. Other codes leave everything unchanged.
		switch (_checkIOSOrderCommand.resultCode.code)
		{
			case 1000:
				MHStoreList.give360Order(mSharedInstance.mIOSOrderTable[mOrder].ToString());
				
				if (mSharedInstance.mIOSOrderTable.ContainsKey(mOrder))
				{
					mSharedInstance.mIOSOrderTable.Remove(mOrder);
				}
				
				string mStringOrder = MHJson.jsonEncode(mSharedInstance.mIOSOrderTable);
				PlayerPrefs.SetString("ios_order",mStringOrder);
			
				if (mSharedInstance.mIOSOrderTable.Count > 0)
				{
					foreach (DictionaryEntry de in mSharedInstance.mIOSOrderTable)
					{
						mOrder = de.Key.ToString();
						if (!mOrder.Equals(string.Empty))
						{
							sendToCheckIOSOrder();
							break;
						}
						else
						{
							mIOSOrderTable.Remove(de.Key);
						}
					}
				}
				break;
			case 1001:
				sendToCheckIOSOrder();
				break;
			case 2001:
				if (mSharedInstance.mIOSOrderTable.ContainsKey(mOrder))
				{
					mSharedInstance.mIOSOrderTable.Remove(mOrder);
				}
				mOrder = string.Empty;
				break;
			default:
				break;
		}
	}

	public void sendToSMSPayment()
	{
		float smsPayment = PlayerPrefs.GetFloat("sms_payment", 0f);
		// A zero or negative amount is stored back as 0 and nothing is sent. A positive float is
		// turned into text, so 6 becomes "6" and 0.5 becomes "0.5".
		if (smsPayment <= 0)
		{
			PlayerPrefs.SetFloat("sms_payment", 0f);
			return;
		}
		mPaymentPrice = "" + smsPayment;
		
		string mOnlyUserID = PlayerPrefs.GetString("only_user_id",string.Empty);
		Proto.RequestCommand _requestCommand = new Proto.RequestCommand();
		Proto.Header _header = new Proto.Header{ 
													access_key = mOnlyUserID,
													channel = MHConstant.mUMENG_APP_CHANNEL
													};
		Proto.RequestSMSPayment _requestSMSPayment = new Proto.RequestSMSPayment{ price = mPaymentPrice };
		_requestCommand.header = _header;
		_requestCommand.requestSMSPayment = _requestSMSPayment;
		
		byte[] _protobufData = MHTool.protobufEncode<Proto.RequestCommand>(_requestCommand);
		Proto.RequestCommand _decodeRequestCommand = MHTool.protobufDecode<Proto.RequestCommand>(_protobufData);
		
		HttpRequestPro<Proto.RequestCommand, Proto.ResponseSMSPayment> _queryCheckHttpRequest = new HttpRequestPro<Proto.RequestCommand, Proto.ResponseSMSPayment>(
			_protobufData,this,
			new HttpRequest.SendEvent(this.sendToSMSPayment),
			new HttpRequest.ReceiveEvent(this.receiveFromSMSPayment),
			MHConstant.mSERVER_URL,SendPro.mSTATISTICS_PAY_ID,false,_decodeRequestCommand
			);
		
		GameController.SharedInstance.addHttpRequest(_queryCheckHttpRequest);
	}
	
	public void receiveFromSMSPayment(object _object)
	{
		Proto.ResponseSMSPayment _responseSMSPayment = _object as Proto.ResponseSMSPayment;
		// Only code 1000 clears the stored amount. With any other code it stays, so the next login
		// reports it again.
		if(_responseSMSPayment.resultCode.code == 1000)
		{
			PlayerPrefs.SetFloat("sms_payment",0f);
			mLoginView.updateTips();
		}
	}

	public void sendToQQ()
	{
		string mOnlyUserID = PlayerPrefs.GetString("only_user_id",string.Empty);
		Proto.RequestCommand _requestCommand = new Proto.RequestCommand();
		Proto.Header _header = new Proto.Header{ 
													access_key = mOnlyUserID,
													channel = MHConstant.mUMENG_APP_CHANNEL
													};
		Proto.RequestQQ _requestQQ = new Proto.RequestQQ{ qq = "123456789" };
		_requestCommand.header = _header;
		_requestCommand.requestQQ = _requestQQ;
		
		byte[] _protobufData = MHTool.protobufEncode<Proto.RequestCommand>(_requestCommand);
		Proto.RequestCommand _decodeRequestCommand = MHTool.protobufDecode<Proto.RequestCommand>(_protobufData);
		
		HttpRequestPro<Proto.RequestCommand, Proto.ResponseQQ> _queryCheckHttpRequest = new HttpRequestPro<Proto.RequestCommand, Proto.ResponseQQ>(
			_protobufData,this,
			new HttpRequest.SendEvent(this.sendToQQ),
			new HttpRequest.ReceiveEvent(this.receiveFromQQ),
			MHConstant.mSERVER_URL,SendPro.mGET_QQ_NUM,true,_decodeRequestCommand
			);
		
		GameController.SharedInstance.addHttpRequest(_queryCheckHttpRequest);
		// A loading indicator keyed by mGET_QQ_NUM is added after the request is queued.
		RotateLoadingControl.getInstance.addWithKey(this.gameObject,SendPro.mGET_QQ_NUM, new Vector3(0f,0f,-20f));
	}
	
	public void receiveFromQQ(object _object)
	{
		Proto.ResponseQQ _responseQQ = _object as Proto.ResponseQQ;
		
		switch (_responseQQ.resultCode.code)
		{
			case 1000:
				
				
				break;
			default:
				
				break;
		}
		
		// The indicator is removed with the same key, whatever result code the reply carries.
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mGET_QQ_NUM);
	}
}
