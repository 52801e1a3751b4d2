/*
 * Runs the main menu screen shown before a run. It lays out and animates the logo, start, sign-in
 * and gift buttons, keeps badge tips and a gift countdown current, scrolls server notices, and
 * routes button presses to other views through the shared UI manager. Start scales widgets and
 * attaches button effects, then a coroutine plays the entrance after one second;
 * noDelayIntroAnimation plays the same entrance at once. Most buttons store a target in
 * MHUIManager.mUISelectState and call showExitIntro, whose bottom-bar tween calls endExit; endExit
 * reads that state and opens the target view, often through a cutscene that calls back one of the
 * open methods by name. Timers registered with TimerController drive the idle button animations
 * and the countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.cysato.game.balala3d.protoc;

public class MHUILoginView : MHGameObject {

	public GameObject mLogo ;
	public GameObject mBottom ;
	public GameObject mStartGameObj ;
	public GameObject mSignObj ;
	public GameObject mSettingObj ;
	public GameObject mNightSkyKitBtn ;
	public GameObject mFirstChargeBtn ;
	public GameObject mMoxianLibaoBtn ;
	public GameObject mNewPlayerBtn ;
	public GameObject mFeixingBtn ;
	public GameObject mXianshiBtn;
	/// <summary>
	/// Set by showExitIntro when the exit tweens start and cleared by endExit. While it is set,
	/// further exit requests return early, so a second tap cannot restart the tweens. A second tap
	/// still overwrites mUISelectState, and endExit acts on whichever state was stored last.
	/// </summary>
	private bool mIsIntro ;
	public GameObject mTotalScoreObj ;
	public GameObject mTotalScoreFrameObj ;
	public GameObject mTotalScoreSp ;
	public GameObject mTotalScoreLab ;
	public GameObject mGradeObj ;
	public UISprite mGradeSp ;
	public UISprite mScoreBgSp ;
	public UILabel mScoreLab ;
	public UILabel mRankLab ;
	public UILabel mNoticeLab ;
	public GameObject mDoubelCoinObj ;
	private bool mIsFirstDayDouble ;
	public GameObject mTipsObj ;
	public GameObject mTipsObj2 ;
	public GameObject mTipsObj3 ;
	public GameObject mTipsObj4 ;
	public GameObject mTipsObj5 ;
	public GameObject mTipsObj6 ;
	public GameObject mTipsObjYYB ;
	/// <summary>
	/// Created in OnEnable and removed and nulled in OnDisable. The null checks in OnEnable rely on
	/// that reset, so each enable registers one timer of each kind and no duplicates.
	/// </summary>
	private TimerTask mTimerTask ;
	private TimerTask mTimer2Task ;
	/// <summary>
	/// updateBtnAni walks indices 0, 1 and 2 of this list, so it needs at least three entries.
	/// </summary>
	public List<MHButtonAnimate> mBtnAni = new List<MHButtonAnimate>() ;
	/// <summary>
	/// updateBtn2Ani cycles over however many entries remain. noDelayIntroAnimation and
	/// showIntroAnimation remove the animator of each gift button that has been claimed.
	/// </summary>
	public List<MHButtonAnimate> mBtn2Ani = new List<MHButtonAnimate>() ;
	/// <summary>
	/// Index of the next animation to start. It can hold 3, or a value past the end of mBtn2Ani for
	/// the second index, until the next tick wraps it back to 0.
	/// </summary>
	private int mAniIndex = 0 ;
	private int mAni2Index = 0 ;

	/// <summary>
	/// Gift buttons stacked in one column at x 240 with y = 200 - 100*i. Claimed gifts are removed
	/// and the rest restacked, so the remaining buttons close up with no gap.
	/// </summary>
	public List<GameObject> mLibaoBtns = new List<GameObject>() ;

	public GameObject ChooseButton ;

	public GameObject TaskButton ;

	public GameObject ActivityButton ;

	public GameObject ShopButton ;

	public GameObject RankBtn ;

	/// <summary>
	/// Effect loaders attached once, in Start, as children of the matching buttons; the null checks
	/// keep Start from adding a second loader.
	/// </summary>
	private MHUISwfLoad mSwfChooseLoad = null ;
	private MHUISwfLoad mSwfActivityLoad = null ;
	private MHUISwfLoad mSwfRankLoad = null ;
	private MHUISwfLoad mSwfShopLoad = null ;
	private MHUISwfLoad mSwfTaskLoad = null ;

	public GameObject mNightBtn ;

	public GameObject mMoreGameBtn ;

	public GameObject mHelpBtn ;

	/// <summary>
	/// Sets up the layout, the button effects, the gift countdown and the gift column. The entrance
	/// animation itself is started here but runs later.
	/// </summary>
	void Start () {
		// The coroutine waits one second before its first tween, so the x-scale corrections below
		// are already applied when the entrance begins.
		StartCoroutine ( showIntroAnimation() ) ;
		// Only the x scale is divided by the screen width/height factor from MHSystem. For
		// example, a factor of 1.5 turns an x scale of 1 into about 0.667, while y and z keep
		// their values. The same correction is repeated for each widget below.
		this.mLogo.transform.localScale = new Vector3(this.mLogo.transform.localScale.x/MHSystem.getWHScale(),this.mLogo.transform.localScale.y,this.mLogo.transform.localScale.z);

		this.mNightSkyKitBtn.transform.localScale = new Vector3(this.mNightSkyKitBtn.transform.localScale.x/MHSystem.getWHScale(),this.mNightSkyKitBtn.transform.localScale.y,this.mNightSkyKitBtn.transform.localScale.z);
		this.mFirstChargeBtn.transform.localScale = new Vector3(this.mFirstChargeBtn.transform.localScale.x/MHSystem.getWHScale(),this.mFirstChargeBtn.transform.localScale.y,this.mFirstChargeBtn.transform.localScale.z);
		this.mMoxianLibaoBtn.transform.localScale = new Vector3(this.mMoxianLibaoBtn.transform.localScale.x/MHSystem.getWHScale(),this.mMoxianLibaoBtn.transform.localScale.y,this.mMoxianLibaoBtn.transform.localScale.z);
		this.mNewPlayerBtn.transform.localScale = new Vector3(this.mNewPlayerBtn.transform.localScale.x/MHSystem.getWHScale(),this.mNewPlayerBtn.transform.localScale.y,this.mNewPlayerBtn.transform.localScale.z);
		this.mFeixingBtn.transform.localScale = new Vector3(this.mFeixingBtn.transform.localScale.x/MHSystem.getWHScale(),this.mFeixingBtn.transform.localScale.y,this.mFeixingBtn.transform.localScale.z);
		this.mXianshiBtn.transform.localScale = new Vector3(this.mXianshiBtn.transform.localScale.x/MHSystem.getWHScale(),this.mXianshiBtn.transform.localScale.y,this.mXianshiBtn.transform.localScale.z);

		this.ChooseButton.transform.localScale = new Vector3(this.ChooseButton.transform.localScale.x/MHSystem.getWHScale(),this.ChooseButton.transform.localScale.y,this.ChooseButton.transform.localScale.z);
		this.TaskButton.transform.localScale = new Vector3(this.TaskButton.transform.localScale.x/MHSystem.getWHScale(),this.TaskButton.transform.localScale.y,this.TaskButton.transform.localScale.z);
		this.ActivityButton.transform.localScale = new Vector3(this.ActivityButton.transform.localScale.x/MHSystem.getWHScale(),this.ActivityButton.transform.localScale.y,this.ActivityButton.transform.localScale.z);
		this.ShopButton.transform.localScale = new Vector3(this.ShopButton.transform.localScale.x/MHSystem.getWHScale(),this.ShopButton.transform.localScale.y,this.ShopButton.transform.localScale.z);
		this.RankBtn.transform.localScale = new Vector3(this.RankBtn.transform.localScale.x/MHSystem.getWHScale(),this.RankBtn.transform.localScale.y,this.RankBtn.transform.localScale.z);

		this.mNoticePanel.transform.localScale = new Vector3(this.mNoticePanel.transform.localScale.x/MHSystem.getWHScale(),this.mNoticePanel.transform.localScale.y,this.mNoticePanel.transform.localScale.z);

		// Each loader is placed at a fixed offset in its parent button's local space. z is -5 for
		// all of them, and each then loads its own effect.
		if( mSwfChooseLoad == null ) {
			mSwfChooseLoad = MHWidget.addChild<MHUISwfLoad>( this.ChooseButton ) ;
			mSwfChooseLoad.name = "SwfChooseLoad" ;
			mSwfChooseLoad.transform.localPosition = new Vector3( -30f , 22f , -5f ) ;
			mSwfChooseLoad.loadBtnMoxian() ;
		}

		if( mSwfActivityLoad == null ) {
			mSwfActivityLoad = MHWidget.addChild<MHUISwfLoad>( this.ActivityButton ) ;
			mSwfActivityLoad.name = "SwfActivityLoad" ;
			mSwfActivityLoad.transform.localPosition = new Vector3( -40f , 50f , -5f ) ;
			mSwfActivityLoad.loadBtnActivity() ;
		}
		
		if( mSwfRankLoad == null ) {
			mSwfRankLoad = MHWidget.addChild<MHUISwfLoad>( this.RankBtn ) ;
			mSwfRankLoad.name = "SwfRankLoad" ;
			mSwfRankLoad.transform.localPosition = new Vector3( -35f, 70f, -5f ) ;
			mSwfRankLoad.loadBtnRank() ;
		}

		if( mSwfShopLoad == null ) {
			mSwfShopLoad = MHWidget.addChild<MHUISwfLoad>( this.ShopButton ) ;
			mSwfShopLoad.name = "SwfShopLoad" ;
			mSwfShopLoad.transform.localPosition = new Vector3( -55F, 76f, -5f ) ;
			mSwfShopLoad.loadBtnShop() ;
		}

		if( mSwfTaskLoad == null ) {
			mSwfTaskLoad = MHWidget.addChild<MHUISwfLoad>( this.TaskButton ) ;
			mSwfTaskLoad.name = "SwfTaskLoad" ;
			mSwfTaskLoad.transform.localPosition = new Vector3( -30, 63f, -5f ) ;
			mSwfTaskLoad.loadBtnTask() ;
		}

		// A stored value of -1, which is also the default when no key exists, marks a gift as not
		// yet claimed. The countdown runs while at least one of the two gifts is unclaimed.
		int _moxian = PlayerPrefs.GetInt( "moxianlibao" , -1 ) ;
		int _xianshi = PlayerPrefs.GetInt( "xianshigift" , -1 ) ;

		if( _moxian == -1 || _xianshi == -1 ){
			if( this.mDaojishiTask == null ) {
				// The remaining time is kept in seconds and defaults to 86400, which is 24 hours.
				// A stored 0 is treated the same as no value, so an expired count restarts at a
				// full day instead of leaving mLastTime at zero.
				int lastTime =  PlayerPrefs.GetInt( "moxianlibao_time" , 86400 ) ;
				if( lastTime == 0 ) {
					lastTime = 86400 ;
				}
				mLastTime = lastTime ;
				// The timer calls Countdown on each tick. The null check keeps Start from
				// registering it a second time.
				this.mDaojishiTask = new TimerTask( this.gameObject , new TimerTask.ReceiveEvent( this.Countdown ), 1 , -1 , null ) ;
				TimerController.getInstance.addTimerTask( this.mDaojishiTask ) ;
			}
		}

		// Initial stacking of the gift buttons. With four buttons the y positions are 200, 100, 0
		// and -100.
		for( int i = 0 , tmpCount = mLibaoBtns.Count ; i < tmpCount ; i++ ){
			mLibaoBtns[i].transform.localPosition = new Vector3( 240f , (200f-i*100f) , 0f ) ;
		}
	}

	/// <summary>
	/// Starts the two idle animation timers: updateBtnAni with interval 5 and updateBtn2Ani with
	/// interval 1.
	/// </summary>
	void OnEnable() {
		if( this.mTimerTask == null ) {
			// 闲置动画
			this.mTimerTask = new TimerTask( this.gameObject , new TimerTask.ReceiveEvent( this.updateBtnAni ) , 5f , -1 ) ;
			TimerController.getInstance.addTimerTask ( this.mTimerTask ) ;
		}

		if( this.mTimer2Task == null ) {
			// 闲置动画
			this.mTimer2Task = new TimerTask( this.gameObject , new TimerTask.ReceiveEvent( this.updateBtn2Ani ) , 1f , -1 ) ;
			TimerController.getInstance.addTimerTask ( this.mTimer2Task ) ;
		}
	}

	//倒计时魔仙礼包
	public TimerTask mDaojishiTask = null ;
	[HideInInspector]
	public long mLastTime = 0 ;
	public UILabel mTimeLab ;
	public UILabel mTime2Lab ;
	public UISprite mOrnSp ;
	public GameObject mNoticePanel ;
	public GameObject mYYBBtn ;
	public UISprite mRankSp ;
	/// <summary>
	/// Counts mLastTime down by one per call and writes the remaining time to both labels. Once
	/// mLastTime has reached 0, the next call removes the timer, clears the field so Start could
	/// register again, and blanks the labels.
	/// </summary>
	public void Countdown(object _obj){
		if( this.mLastTime == 0 ) {
			if( this.mDaojishiTask != null ) {
				TimerController.getInstance.removeTimerTask( this.mDaojishiTask ) ;
				this.mDaojishiTask = null;
				mTimeLab.text = string.Empty ;
				mTime2Lab.text = string.Empty ;
			}
		}else{
			this.mLastTime -= 1 ;
			// MHTool.remainTime receives milliseconds. A count of 86400 becomes 86399 on the first
			// tick, and 86399000 is passed in.
			mTimeLab.text = MHTool.remainTime( this.mLastTime*1000 ) ;
			mTime2Lab.text = MHTool.remainTime( this.mLastTime*1000 ) ;
		}
	}

	/// <summary>
	/// Undoes OnEnable so hidden menus stop animating, and nulls the fields so the next enable
	/// re-creates the timers. The countdown timer is not touched here and keeps running while
	/// disabled.
	/// </summary>
	void OnDisable() {
		if( this.mTimerTask != null ) {
			TimerController.getInstance.removeTimerTask( this.mTimerTask ) ;
			mTimerTask = null ;
		}

		if( this.mTimer2Task != null ) {
			TimerController.getInstance.removeTimerTask( this.mTimer2Task ) ;
			mTimer2Task = null ;
		}

	}

	/// <summary>
	/// On Android the Escape key, which is the back button, is polled each frame.
	/// </summary>
	void Update() {
		if ( Application.platform == RuntimePlatform.Android ){
			if ( Input.GetKeyDown (KeyCode.Escape)){
				// For channel "13" the back key exits through the native bridge. Every other
				// channel toggles the in-game exit dialog, hiding it if it is already showing.
				if( !MHConstant.mUMENG_APP_CHANNEL.Equals( "13" ) ){
					if( MHUIManager.mSharedInstance.mExitGameView.gameObject.activeSelf ) {
						MHUIManager.mSharedInstance.showExitGameView( false ) ;
					}else{
						MHUIManager.mSharedInstance.showExitGameView( true ) ;
					}
				}else{
					UnityCallAndroid.getInstance().onExit();
				}
			}
		}
	}

	/// <summary>
	/// Starts one button animation per call in round robin. When the index has passed 2 it is reset
	/// to 0 before use, so the order is 0, 1, 2, 0, 1, 2…
	/// </summary>
	public void updateBtnAni( object _obj ) {
		if( this.mAniIndex > 2 ) {
			this.mAniIndex = 0 ;
			this.mBtnAni[this.mAniIndex].begin() ;
		}else{
			this.mBtnAni[this.mAniIndex].begin() ;
		}
		this.mAniIndex ++ ;
	}

	/// <summary>
	/// Round robin over mBtn2Ani that also copes with the list shrinking. If the list drops to two
	/// entries while the index is 2, then 2 &gt; 1 resets it to 0. The list needs at least one
	/// entry when this runs.
	/// </summary>
	public void updateBtn2Ani( object _obj ) {
		int count = this.mBtn2Ani.Count ;
		if( this.mAni2Index > (count-1) ) {
			this.mAni2Index = 0 ;
			this.mBtn2Ani[this.mAni2Index].begin() ;
		}else{
			this.mBtn2Ani[this.mAni2Index].begin() ;
		}
		this.mAni2Index ++ ;
	}

	/// <summary>
	/// Recomputes each red-dot tip from player data and local prefs. It also grants lucky draws
	/// once: one for a first login and one when enough daily tasks are done.
	/// </summary>
	public void updateTips() {
		int count1 = PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask.Count ;
		// The tip turns on at the first task whose isFinish is "1" and the loop stops there. Each
		// unfinished task before that turns it off, and an empty task list leaves the tip as it
		// was.
		for( int i = 0 ; i < count1 ; i++ ){
			UIInfo.PlayerInfoEveryDayTaskNode tmpNode = new UIInfo.PlayerInfoEveryDayTaskNode( PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask[i] as Hashtable ) ;
			if( tmpNode.isFinish.Equals( "1" ) ) {
				NGUITools.SetActive( this.mTipsObj , true ) ;
				break;
			}else{
				NGUITools.SetActive( this.mTipsObj , false ) ;
			}
		}

		// The same first-match rule applied to the activity table, which is read as a Hashtable of
		// node tables.
		foreach( DictionaryEntry tmpDe in PlayerInfoData.getInstance.mPlayerInfoNode.activity ) {
			UIInfo.PlayerInfoRunActivityNode tmpNode = new UIInfo.PlayerInfoRunActivityNode( tmpDe.Value as Hashtable ) ;
			if( tmpNode.isFinish.Equals( "1" ) ) {
				NGUITools.SetActive( this.mTipsObj2 , true ) ;
				break;
			}else{
				NGUITools.SetActive( this.mTipsObj2 , false ) ;
			}
		}

		int count2 = GameController.SharedInstance.mUserCommand.userEmailInfo.Count;
		int hasxiguafu = PlayerPrefs.GetInt( "has_xigua" , 0 ) ;
		int prop1 = PlayerPrefs.GetInt("prop1",0);
		// The third tip shows for any pending mail, or for the pair of prefs "has_xigua" and
		// "prop1" when both are positive.
		if(count2 > 0)
		{
			NGUITools.SetActive(this.mTipsObj3,true);
		}else if(hasxiguafu > 0 && prop1 > 0)
		{
			NGUITools.SetActive(this.mTipsObj3,true);
		}else
		{
			NGUITools.SetActive(this.mTipsObj3,false);
		}

		// When the pref is 1, a task count of two or more grants one lucky draw and sets the pref
		// to 0, so that reward is given at most once until something sets the pref back to 1.
		int luckyFlag = PlayerPrefs.GetInt( "everydayTask_luckyCount" , -1 ) ;
		if( luckyFlag == 1 ) {
			int finishCount = 0 ;
			int count3 = PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask.Count ;
			for( int i = 0 ; i < count3 ; i++ ){
				UIInfo.PlayerInfoEveryDayTaskNode tmpNode = new UIInfo.PlayerInfoEveryDayTaskNode( PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask[i] as Hashtable ) ;
				// Counts every task whose status is anything but "0", so statuses other than "1"
				// also count toward the two.
				if( !tmpNode.isFinish.Equals( "0" ) ) {
					finishCount ++ ;
				}
			}
			if( finishCount >= 2 ) {
				PlayerPrefs.SetInt( "everydayTask_luckyCount" , 0 ) ;
				// luckyCount is stored as a string, so it is parsed, incremented and turned back
				// into a string ("3" becomes "4"), and the player data is then saved. int.Parse
				// throws if the stored text is not a number.
				PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount = string.Empty + ( int.Parse( PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount ) + 1 ) ;
				PlayerInfoData.getInstance.savePlayerInfo() ;
			}
		}

		// The very first call on a device finds no "_firstLogin" key, writes 0, and grants one
		// lucky draw. Later calls skip this block.
		int firstLogin = PlayerPrefs.GetInt( "_firstLogin" , -1 ) ;
		if( firstLogin == -1 ) {
			PlayerPrefs.SetInt( "_firstLogin" , 0 ) ;
			PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount = string.Empty + ( int.Parse( PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount ) + 1 ) ;
			PlayerInfoData.getInstance.savePlayerInfo() ;
		}

		// Tips 4 and 5 show only for counts above zero, and both values are parsed from strings.
		int luckyCount = int.Parse( PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount ) ;
		if( luckyCount > 0 ) {
			NGUITools.SetActive( this.mTipsObj4 , true ) ;
		}else{
			NGUITools.SetActive( this.mTipsObj4 , false ) ;
		}

		int luckDrawCount = int.Parse( PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount ) ;
		if( luckDrawCount > 0 ) {
			NGUITools.SetActive( this.mTipsObj5 , true ) ;
		}else{
			NGUITools.SetActive( this.mTipsObj5 , false ) ;
		}

		// The player counts as signed in unless some check-in day has status "0" or "2". An empty
		// check-in list therefore counts as signed, and tip 6 is hidden.
		bool isSigned = true ;
		if( MHUIManager.mSharedInstance.mCheckInfo.Count > 0 ) {
			int count4 = MHUIManager.mSharedInstance.mCheckInfo.Count ;
			for( int i = 0 ; i < count4 ; i++ ){
				string status = MHUIManager.mSharedInstance.mCheckInfo[i].check_day_status ;
				if( status.Equals( "0" ) || status.Equals( "2" ) ) {
					isSigned = false ;
					break;
				}
			}
		}
		if( isSigned ) {
			NGUITools.SetActive( this.mTipsObj6 , false ) ;
		}else{
			NGUITools.SetActive( this.mTipsObj6 , true ) ;
		}
	}

	#region 按钮事件

	/// <summary>
	/// Acts only while the camera is in gameplay state. It then routes through the exit animation,
	/// and endExit hides this view and starts the run.
	/// </summary>
	public void OnPlayClicked() {
		if( GameCamera.SharedInstance.cameraState != CameraState.gamplay ) {
			return ;
		}
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.UsePropView ;
		showExitIntro();

		Umeng.Analytics.Event("开始游戏按钮") ;
	}

	/// <summary>
	/// Unlike the route handlers further down, this one and the other dialog handlers open their
	/// view on top of the menu at once, without the exit animation. The setting view pops in with a
	/// bounce, from scale 0.8 to 1 over 0.5 seconds.
	/// </summary>
	public void showSetting() {
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial() ;
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.SettingView ;
		MHUIManager.mSharedInstance.showSettingView( true ) ;
		
		MHAnimate.scaleTo( MHUIManager.mSharedInstance.mSettingView.gameObject , null , string.Empty , new Vector3( 0.8f , 0.8f , 1f ) , new Vector3( 1f , 1f , 1f ) , 0.5f , UITweener.Method.BounceIn ) ;
		Umeng.Analytics.Event("设置按钮") ;
	}
	
	//首充大礼包
	public void showFirstCharge() {
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial() ;
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.FirstCharge ;
		MHUIManager.mSharedInstance.showFirstChargeDialog( true ) ;

		Umeng.Analytics.Event("首充大礼包按钮") ;
	}

	//显示魔仙礼包
	public void showMoxianLibao() {
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial() ;
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.MoxianLibao ;
		MHUIManager.mSharedInstance.showMoxianLibaoDialog( true ) ;

		Umeng.Analytics.Event("魔仙礼包按钮") ;
	}

	//显示新手礼包
	public void showNewPlayerLibao() {
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial() ;
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.NewPlayerLibao ;
		MHUIManager.mSharedInstance.showNewPlayerDialog( true ) ;

		Umeng.Analytics.Event("新手礼包按钮") ;
	}

	public void showXianshiLibao() {
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial() ;
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.XianshiLibao ;
		MHUIManager.mSharedInstance.showXianshiDialog( true ) ;

		Umeng.Analytics.Event("限时礼包按钮") ;
	}

	//畅玩礼包
	public void showChangwanLibao() {
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial() ;
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.ChangwanLibao ;
		MHUIManager.mSharedInstance.showChangwanLibaoDialog( true ) ;

		Umeng.Analytics.Event("畅玩礼包按钮") ;
	}

	/// <summary>
	/// initView is called after showSignView, so the sign view is already shown when it fills
	/// itself.
	/// </summary>
	public void showSign() {
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial() ;
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.SignView ;
		MHUIManager.mSharedInstance.showSignView( true ) ;
		MHUIManager.mSharedInstance.mSignView.initView() ;
		Umeng.Analytics.Event("签到按钮") ;
	}

	/// <summary>
	/// Route handlers store their target state before showExitIntro, because endExit reads the
	/// state only when the exit tween ends.
	/// </summary>
	public void showChoose() {
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.ChooseView ;
		showExitIntro() ;
		Umeng.Analytics.Event("魔仙按钮") ;
	}

	public void showTask() {
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.TaskView ;
		showExitIntro() ;
		Umeng.Analytics.Event("任务按钮") ;
	}
	
	public void showActivity() {
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.ActivityView ;
		showExitIntro() ;
		Umeng.Analytics.Event("活动按钮") ;
	}

	/// <summary>
	/// Logs the same analytics event name as showActivity.
	/// </summary>
	public void showRunPartyView() {
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.RunPartyView ;
		showExitIntro() ;
		Umeng.Analytics.Event("活动按钮") ;
	}
	
	
	public void showShop() {
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.ShopView ;
		showExitIntro() ;
		Umeng.Analytics.Event("商城按钮") ;
	}
	
	public void showNightSkyKit() {
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.NightSkyKitView ;
		showExitIntro() ;
		Umeng.Analytics.Event("夜星宝盒按钮") ;
	}
	
	public void showLuckTurnTableView( ) {
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.LuckTurnTableView ;
		showExitIntro() ;
		Umeng.Analytics.Event("幸运大转盘按钮") ;
	}
	
	public void showEggFrenzyView() {
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.EggFrenzyView ;
		showExitIntro() ;
		Umeng.Analytics.Event("砸蛋按钮") ;
		
	}

	public void showRankListView() {
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.RankListView;
		showExitIntro() ;
		Umeng.Analytics.Event("排行榜按钮") ;
	}

	/// <summary>
	/// Opens mail directly as an overlay, like the gift dialogs. endExit has an empty case for
	/// MailSystem, so it never routes there.
	/// </summary>
	public void showMailSystemView() {
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial() ;
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.MailSystem ;
		MHUIManager.mSharedInstance.showMailSystemView( true ) ;

		Umeng.Analytics.Event("邮件按钮") ;
	}

	#endregion

	/// <summary>
	/// The same entrance as showIntroAnimation but started immediately. It also updates the
	/// double-coin marker, and it never opens the sign-in view on its own.
	/// </summary>
	public void noDelayIntroAnimation() {
		MHAnimate.moveTo( mLogo , null , string.Empty, new Vector3( -45 , 570 , 0 ) , new Vector3( -45 , 330 , 0 ) , 0.5f , UITweener.Method.BounceIn ) ;
		// Only the bottom bar names a callback: endIntro runs when that 0.5-second tween finishes.
		// The other widgets tween in parallel with no callback.
		MHAnimate.moveTo( mBottom , this.gameObject , "endIntro" , new Vector3( 0 , -500 , 0 ) , new Vector3( 0 , 0 , 0 ) , 0.5f ) ;
		MHAnimate.moveTo( mStartGameObj , null , string.Empty , new Vector3( 650 , 40 , 0 ) , new Vector3( 0 , 40 , 0 ) , 0.5f ) ;
		MHAnimate.moveTo( mSignObj , null , string.Empty , new Vector3( 200 , 0 , 0 ) , new Vector3( 25 , 0 , 0 ) , 0.5f ) ;
		MHAnimate.moveTo( mNightSkyKitBtn , null , string.Empty , new Vector3( -400 , 150 , 0 ) , new Vector3( -260 , 150 , 0 ) , 0.5f ) ;
		NGUITools.SetActive( mSettingObj , true ) ;
		MHAnimate.fadeTo( mSettingObj , null , string.Empty , new Color( 1 , 1 , 1 , 0 ) , new Color( 1 , 1 , 1 , 1 ) , 1 ) ;
		NGUITools.SetActive( mTotalScoreObj , true ) ;
		MHAnimate.fadeTo( mTotalScoreFrameObj , null , string.Empty , new Color( 1 , 1 , 1 , 0 ) , new Color( 1 , 1 , 1 , 1 ) , 1 ) ;
		MHAnimate.fadeTo( mTotalScoreSp , null , string.Empty , new Color( 1 , 1 , 1 , 0 ) , new Color( 1 , 1 , 1 , 1 ) , 1 ) ;
		MHAnimate.fadeTo( mTotalScoreLab , null , string.Empty , new Color( 1 , 1 , 1 , 0 ) , new Color( 1 , 1 , 1 , 1 ) , 1 ) ;
		MHAnimate.fadeTo( mRankLab.gameObject , null , string.Empty , new Color( 1 , 1 , 1 , 0 ) , new Color( 1 , 1 , 1 , 1 ) , 1 ) ;
		mScoreLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.highScores ;
		// A non-empty weekly rank above zero is shown as the player's rank text, and zero or below
		// as not ranked. int.Parse throws if the rank is not numeric.
		if( GameController.SharedInstance.mUserCommand != null && GameController.SharedInstance.mUserCommand.userInfo != null && !GameController.SharedInstance.mUserCommand.userInfo.week_rank.Equals( string.Empty ) ){
			if( int.Parse( GameController.SharedInstance.mUserCommand.userInfo.week_rank ) > 0 ){
				mRankLab.text = "本周排行第"+GameController.SharedInstance.mUserCommand.userInfo.week_rank+"名";
			}else{
				mRankLab.text = "未上榜";
				}
		}

		// The double-coin marker shows only when doubleCoinOnce is exactly "2".
		if( PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoinOnce.Equals( "2" ) ) {
			NGUITools.SetActive( mDoubelCoinObj , true ) ;
		}else{
			NGUITools.SetActive( mDoubelCoinObj , false ) ;
		}

		// Grade "0" hides the grade widget. Any other grade picks the sprite by name, for example
		// "3" gives "grade_3", resizes it to its pixel size, and fades it in together with the
		// score background.
		if( PlayerInfoData.getInstance.mPlayerInfoNode.gradeLv.Equals( "0" ) ) {
			NGUITools.SetActive( mGradeObj , false ) ;
		}else{
			NGUITools.SetActive( mGradeObj , true ) ;
			mGradeSp.spriteName = "grade_"+PlayerInfoData.getInstance.mPlayerInfoNode.gradeLv ;
			mGradeSp.MakePixelPerfect() ;
			MHAnimate.fadeTo( mGradeSp.gameObject , null , string.Empty , new Color( 1 , 1 , 1 , 0 ) , new Color( 1 , 1 , 1 , 1 ) , 1 ) ;
			MHAnimate.fadeTo( mScoreBgSp.gameObject , null , string.Empty , new Color( 1 , 1 , 1 , 0 ) , new Color( 1 , 1 , 1 , 1 ) , 1 ) ;
		}
		// Ranks 1 to 3 get a medal sprite named "rank_1" to "rank_3", and any other rank hides it.
		// A null userInfo or week_rank leaves the sprite as it was.
		if( GameController.SharedInstance.mUserCommand != null && GameController.SharedInstance.mUserCommand.userInfo != null && GameController.SharedInstance.mUserCommand.userInfo.week_rank != null ) {
			if( GameController.SharedInstance.mUserCommand.userInfo.week_rank.Equals( "1" ) ) {
				mRankSp.enabled = true ;
				mRankSp.spriteName = "rank_1" ;
				mRankSp.MakePixelPerfect() ;
			}else if( GameController.SharedInstance.mUserCommand.userInfo.week_rank.Equals( "2" ) ) {
				mRankSp.enabled = true ;
				mRankSp.spriteName = "rank_2" ;
				mRankSp.MakePixelPerfect() ;
			}else if( GameController.SharedInstance.mUserCommand.userInfo.week_rank.Equals( "3" ) ) {
				mRankSp.enabled = true ;
				mRankSp.spriteName = "rank_3" ;
				mRankSp.MakePixelPerfect() ;
			}else{
				mRankSp.enabled = false ;
			}
		}

		// A claimed gift, with a pref other than -1, has its button hidden, taken out of the gift
		// column and out of the idle animation list, and the remaining buttons restacked.
		// List.Remove does nothing when the item is already gone, so repeated calls do no harm.
		int _moxian = PlayerPrefs.GetInt( "moxianlibao" , -1 ) ;
		if( _moxian == -1 ){
			NGUITools.SetActive( mMoxianLibaoBtn , true ) ;
		}else{
			NGUITools.SetActive( mMoxianLibaoBtn , false ) ;
			// These lines reach the lists through the login view held by the UI manager rather
			// than through this instance directly.
			if( MHUIManager.mSharedInstance.mLoginView.mLibaoBtns != null ) {
				MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Remove( MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn ) ;
			}
			if( MHUIManager.mSharedInstance.mLoginView.mBtn2Ani != null ) {
				MHUIManager.mSharedInstance.mLoginView.mBtn2Ani.Remove( MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn.GetComponent<MHButtonAnimate>() ) ;
			}
			// Restacking after a removal: if the top button of four is removed, the other three
			// move up to y 200, 100 and 0.
			for( int i = 0 , tmpCount = MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Count ; i < tmpCount ; i++ ){
				MHUIManager.mSharedInstance.mLoginView.mLibaoBtns[i].transform.localPosition = new Vector3( 240f , (200f-i*100f) , 0f ) ;
			}
		}

		int _newplayergift = PlayerPrefs.GetInt( "newplayergift" , -1 ) ;
		if( _newplayergift == -1 ){
			NGUITools.SetActive( mNewPlayerBtn , true ) ;
		}else{
			NGUITools.SetActive( mNewPlayerBtn , false ) ;
			if( MHUIManager.mSharedInstance.mLoginView.mLibaoBtns != null ) {
				MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Remove( MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn ) ;
			}
			if( MHUIManager.mSharedInstance.mLoginView.mBtn2Ani != null ) {
				MHUIManager.mSharedInstance.mLoginView.mBtn2Ani.Remove( MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn.GetComponent<MHButtonAnimate>() ) ;
			}
			for( int i = 0 , tmpCount = MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Count ; i < tmpCount ; i++ ){
				MHUIManager.mSharedInstance.mLoginView.mLibaoBtns[i].transform.localPosition = new Vector3( 240f , (200f-i*100f) , 0f ) ;
			}
		}

		int _xianshi = PlayerPrefs.GetInt( "xianshigift" , -1 ) ;
		if( _xianshi == -1 ){
			NGUITools.SetActive( mXianshiBtn , true ) ;
		}else{
			NGUITools.SetActive( mXianshiBtn , false ) ;
			if( MHUIManager.mSharedInstance.mLoginView.mLibaoBtns != null ) {
				MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Remove( MHUIManager.mSharedInstance.mLoginView.mXianshiBtn ) ;
			}
			if( MHUIManager.mSharedInstance.mLoginView.mBtn2Ani != null ) {
				MHUIManager.mSharedInstance.mLoginView.mBtn2Ani.Remove( MHUIManager.mSharedInstance.mLoginView.mXianshiBtn.GetComponent<MHButtonAnimate>() ) ;
			}
			for( int i = 0 , tmpCount = MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Count ; i < tmpCount ; i++ ){
				MHUIManager.mSharedInstance.mLoginView.mLibaoBtns[i].transform.localPosition = new Vector3( 240f , (200f-i*100f) , 0f ) ;
			}
		}

		// The more-games and help buttons show only on channel "7".
		if( MHConstant.mUMENG_APP_CHANNEL.Equals( "7" ) ){
			NGUITools.SetActive( mMoreGameBtn , true ) ;
			NGUITools.SetActive( mHelpBtn , true ) ;
		}else{
			NGUITools.SetActive( mMoreGameBtn , false ) ;
			NGUITools.SetActive( mHelpBtn , false ) ;
		}

		//是否显示应用宝
		Header _header = GameController.SharedInstance.mHeader as Header ;
		// The YYB button shows only on channels "31", "48" and "49", and only while the header's
		// qb_activity is not "-1". With no header it stays hidden.
		if( "31".Equals( MHConstant.mUMENG_APP_CHANNEL ) || "48".Equals( MHConstant.mUMENG_APP_CHANNEL ) || "49".Equals( MHConstant.mUMENG_APP_CHANNEL ) ) {
			if( _header != null && !_header.qb_activity.Equals( "-1" ) ) {
				mYYBBtn.SetActive( true ) ;
			}else{
				mYYBBtn.SetActive( false ) ;
			}
		}else{
			mYYBBtn.SetActive( false ) ;
		}

		// Tutorial progress is kept in the pref "bll_tutorial_index". Step 7 takes priority, and
		// the other checks run only when the index is not 7.
		int tutoriallevel = PlayerPrefs.GetInt( "bll_tutorial_index",-1);
		if( tutoriallevel == 7 )
		{
			MHUIManager.mSharedInstance.mTutorialView.init( Tutorial.TutorialStep.Step7 , Tutorial.TutorialItemStep.ItemStep1 ) ;
		}else
		{
			// When character "5000" still has weapon level "0" and the index is 8, the step 8
			// tutorial starts. A missing character entry makes this lookup throw.
			if((PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5000"] as Hashtable)["weaponLv"].ToString().Equals("0")) {
				int tutorialindex = PlayerPrefs.GetInt( "bll_tutorial_index",-1);
				if( tutorialindex == 8 )
				{
					MHUIManager.mSharedInstance.mTutorialView.init( Tutorial.TutorialStep.Step8 , Tutorial.TutorialItemStep.ItemStep0 ) ;
				}
			}else
			{
				// If the weapon has been upgraded while the index is still 8, that tutorial step
				// is closed and the index moves on to 9.
				int tutorialindex = PlayerPrefs.GetInt( "bll_tutorial_index",-1);
				if( tutorialindex == 8 )
				{
					MHUIManager.mSharedInstance.mTutorialView.closeTutorial() ;
					PlayerPrefs.SetInt( "bll_tutorial_index" , 9 ) ;
				}
			}

			// The index is read again because the branch above may have just changed it from 8 to
			// 9. Step 10 also requires wing "1104" to be owned.
			int tutorialIndex1 = PlayerPrefs.GetInt( "bll_tutorial_index",-1);
			if(tutorialIndex1 == 10 && (PlayerInfoData.getInstance.mPlayerInfoNode.wings["1104"] as Hashtable)["Have"].ToString().Equals("1"))
			{
				MHUIManager.mSharedInstance.mTutorialView.init( Tutorial.TutorialStep.Step10 , Tutorial.TutorialItemStep.ItemStep1 ) ;
			}

			int tutorialIndex2 = PlayerPrefs.GetInt( "bll_tutorial_index",-1);
			if(tutorialIndex2 == 11)
			{
				MHUIManager.mSharedInstance.mTutorialView.init( Tutorial.TutorialStep.Step11 , Tutorial.TutorialItemStep.ItemStep0 ) ;
			}
		}

		// Unity's implicit bool check skips the tint when no ornament sprite is assigned.
		// Environment set 8 gets a black tint, and every other set gets the other colour.
		if( mOrnSp ) {
			if( TrackBuilder.SharedInstance.CurrentEnvironmentSetId == 8 ) {
				mOrnSp.color = new Color( 0f , 0f , 0f ) ;
			}else{
				mOrnSp.color = new Color( 255f , 255f , 255f ) ;
			}
		}
	}

	/// <summary>
	/// Coroutine started by Start. After a one-second wait it plays the same entrance and refresh
	/// as noDelayIntroAnimation, without the double-coin check. It also opens the sign-in view
	/// automatically when no tutorial step claimed the screen.
	/// </summary>
	public IEnumerator showIntroAnimation() {
		yield return new WaitForSeconds( 1f ) ;
		MHAnimate.moveTo( mLogo , null , string.Empty, new Vector3( -45 , 570 , 0 ) , new Vector3( -45 , 330 , 0 ) , 0.5f , UITweener.Method.BounceIn ) ;
		MHAnimate.moveTo( mBottom , this.gameObject , "endIntro" , new Vector3( 0 , -500 , 0 ) , new Vector3( 0 , 0 , 0 ) , 0.5f ) ;
		MHAnimate.moveTo( mStartGameObj , null , string.Empty , new Vector3( 650 , 40 , 0 ) , new Vector3( 0 , 40 , 0 ) , 0.5f ) ;
		MHAnimate.moveTo( mSignObj , null , string.Empty , new Vector3( 200 , 0 , 0 ) , new Vector3( 25 , 0 , 0 ) , 0.5f ) ;
		MHAnimate.moveTo( mNightSkyKitBtn , null , string.Empty , new Vector3( -400 , 150 , 0 ) , new Vector3( -260 , 150 , 0 ) , 0.5f ) ;
		NGUITools.SetActive( mSettingObj , true ) ;
		MHAnimate.fadeTo( mSettingObj , null , string.Empty , new Color( 1 , 1 , 1 , 0 ) , new Color( 1 , 1 , 1 , 1 ) , 1 ) ;
		NGUITools.SetActive( mTotalScoreObj , true ) ;
		MHAnimate.fadeTo( mTotalScoreFrameObj , null , string.Empty , new Color( 1 , 1 , 1 , 0 ) , new Color( 1 , 1 , 1 , 1 ) , 1 ) ;
		MHAnimate.fadeTo( mTotalScoreSp , null , string.Empty , new Color( 1 , 1 , 1 , 0 ) , new Color( 1 , 1 , 1 , 1 ) , 1 ) ;
		MHAnimate.fadeTo( mTotalScoreLab , null , string.Empty , new Color( 1 , 1 , 1 , 0 ) , new Color( 1 , 1 , 1 , 1 ) , 1 ) ;
		MHAnimate.fadeTo( mRankLab.gameObject , null , string.Empty , new Color( 1 , 1 , 1 , 0 ) , new Color( 1 , 1 , 1 , 1 ) , 1 ) ;
		mScoreLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.highScores ;
		if( GameController.SharedInstance.mUserCommand != null && GameController.SharedInstance.mUserCommand.userInfo != null && !GameController.SharedInstance.mUserCommand.userInfo.week_rank.Equals( string.Empty ) ){
			if( int.Parse( GameController.SharedInstance.mUserCommand.userInfo.week_rank ) > 0 ){
				mRankLab.text = "本周排行第"+GameController.SharedInstance.mUserCommand.userInfo.week_rank+"名";
			}else{
				mRankLab.text = "未上榜";
				}
		}

		if( PlayerInfoData.getInstance.mPlayerInfoNode.gradeLv.Equals( "0" ) ) {
			NGUITools.SetActive( mGradeObj , false ) ;
		}else{
			NGUITools.SetActive( mGradeObj , true ) ;
			mGradeSp.spriteName = "grade_"+PlayerInfoData.getInstance.mPlayerInfoNode.gradeLv ;
			mGradeSp.MakePixelPerfect() ;
			MHAnimate.fadeTo( mGradeSp.gameObject , null , string.Empty , new Color( 1 , 1 , 1 , 0 ) , new Color( 1 , 1 , 1 , 1 ) , 1 ) ;
			MHAnimate.fadeTo( mScoreBgSp.gameObject , null , string.Empty , new Color( 1 , 1 , 1 , 0 ) , new Color( 1 , 1 , 1 , 1 ) , 1 ) ;
		}
		if( GameController.SharedInstance.mUserCommand != null && GameController.SharedInstance.mUserCommand.userInfo != null && GameController.SharedInstance.mUserCommand.userInfo.week_rank != null ) {
			if( GameController.SharedInstance.mUserCommand.userInfo.week_rank.Equals( "1" ) ) {
				mRankSp.enabled = true ;
				mRankSp.spriteName = "rank_1" ;
				mRankSp.MakePixelPerfect() ;
			}else if( GameController.SharedInstance.mUserCommand.userInfo.week_rank.Equals( "2" ) ) {
				mRankSp.enabled = true ;
				mRankSp.spriteName = "rank_2" ;
				mRankSp.MakePixelPerfect() ;
			}else if( GameController.SharedInstance.mUserCommand.userInfo.week_rank.Equals( "3" ) ) {
				mRankSp.enabled = true ;
				mRankSp.spriteName = "rank_3" ;		
				mRankSp.MakePixelPerfect() ;
			}else{
				mRankSp.enabled = false ;
			}
		}

		int _moxian = PlayerPrefs.GetInt( "moxianlibao" , -1 ) ;
		if( _moxian == -1 ){
			NGUITools.SetActive( mMoxianLibaoBtn , true ) ;
		}else{
			NGUITools.SetActive( mMoxianLibaoBtn , false ) ;
			if( MHUIManager.mSharedInstance.mLoginView.mLibaoBtns != null ) {
				MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Remove( MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn ) ;
			}
			if( MHUIManager.mSharedInstance.mLoginView.mBtn2Ani != null ) {
				MHUIManager.mSharedInstance.mLoginView.mBtn2Ani.Remove( MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn.GetComponent<MHButtonAnimate>() ) ;
			}
			int _count = MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Count ;
			for( int i = 0 ; i < _count ; i++ ){
				MHUIManager.mSharedInstance.mLoginView.mLibaoBtns[i].transform.localPosition = new Vector3( 240f , (200f-i*100f) , 0f ) ;
			}
		}

		int _newplayergift = PlayerPrefs.GetInt( "newplayergift" , -1 ) ;
		if( _newplayergift == -1 ){
			NGUITools.SetActive( mNewPlayerBtn , true ) ;
		}else{
			NGUITools.SetActive( mNewPlayerBtn , false ) ;
			if( MHUIManager.mSharedInstance.mLoginView.mLibaoBtns != null ) {
				MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Remove( MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn ) ;
			}
			if( MHUIManager.mSharedInstance.mLoginView.mBtn2Ani != null ) {
				MHUIManager.mSharedInstance.mLoginView.mBtn2Ani.Remove( MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn.GetComponent<MHButtonAnimate>() ) ;
			}
			int _count = MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Count ;
			for( int i = 0 ; i < _count ; i++ ){
				MHUIManager.mSharedInstance.mLoginView.mLibaoBtns[i].transform.localPosition = new Vector3( 240f , (200f-i*100f) , 0f ) ;
			}
		}

		int _xianshi = PlayerPrefs.GetInt( "xianshigift" , -1 ) ;
		if( _xianshi == -1 ){
			NGUITools.SetActive( mXianshiBtn , true ) ;
		}else{
			NGUITools.SetActive( mXianshiBtn , false ) ;
			if( MHUIManager.mSharedInstance.mLoginView.mLibaoBtns != null ) {
				MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Remove( MHUIManager.mSharedInstance.mLoginView.mXianshiBtn ) ;
			}
			if( MHUIManager.mSharedInstance.mLoginView.mBtn2Ani != null ) {
				MHUIManager.mSharedInstance.mLoginView.mBtn2Ani.Remove( MHUIManager.mSharedInstance.mLoginView.mXianshiBtn.GetComponent<MHButtonAnimate>() ) ;
			}
			int _count = MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Count ;
			for( int i = 0 ; i < _count ; i++ ){
				MHUIManager.mSharedInstance.mLoginView.mLibaoBtns[i].transform.localPosition = new Vector3( 240f , (200f-i*100f) , 0f ) ;
			}
		}

		if( MHConstant.mUMENG_APP_CHANNEL.Equals( "7" ) ){
			NGUITools.SetActive( mMoreGameBtn , true ) ;
			NGUITools.SetActive( mHelpBtn , true ) ;
		}else{
			NGUITools.SetActive( mMoreGameBtn , false ) ;
			NGUITools.SetActive( mHelpBtn , false ) ;
		}

		//是否显示应用宝
		Header _header = GameController.SharedInstance.mHeader as Header ;
		if( "31".Equals( MHConstant.mUMENG_APP_CHANNEL ) || "48".Equals( MHConstant.mUMENG_APP_CHANNEL ) || "49".Equals( MHConstant.mUMENG_APP_CHANNEL ) ) {
			if( _header != null && !_header.qb_activity.Equals( "-1" ) ) {
				mYYBBtn.SetActive( true ) ;
			}else{
				mYYBBtn.SetActive( false ) ;
			}
		}else{
			mYYBBtn.SetActive( false ) ;
		}

		// Cleared by every branch that starts, closes or advances a tutorial step, so the sign-in
		// view never opens on top of a tutorial.
		bool _isShowSign = true ;
		int tutoriallevel = PlayerPrefs.GetInt( "bll_tutorial_index",-1);
		if( tutoriallevel == 7 )
		{
			MHUIManager.mSharedInstance.mTutorialView.init( Tutorial.TutorialStep.Step7 , Tutorial.TutorialItemStep.ItemStep1 ) ;
			_isShowSign = false;
		}else
		{
			if((PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5000"] as Hashtable)["weaponLv"].ToString().Equals("0")) {
				int tutorialindex = PlayerPrefs.GetInt( "bll_tutorial_index",-1);
				if( tutorialindex == 8 )
				{
					MHUIManager.mSharedInstance.mTutorialView.init( Tutorial.TutorialStep.Step8 , Tutorial.TutorialItemStep.ItemStep0 ) ;
					_isShowSign = false;
				}
			}else
			{
				int tutorialindex = PlayerPrefs.GetInt( "bll_tutorial_index",-1);
				if( tutorialindex == 8 )
				{
					MHUIManager.mSharedInstance.mTutorialView.closeTutorial() ;
					PlayerPrefs.SetInt( "bll_tutorial_index" , 9 ) ;
					_isShowSign = false;
				}
			}

			int tutorialIndex1 = PlayerPrefs.GetInt( "bll_tutorial_index",-1);
			if(tutorialIndex1 == 10 && (PlayerInfoData.getInstance.mPlayerInfoNode.wings["1104"] as Hashtable)["Have"].ToString().Equals("1"))
			{
				MHUIManager.mSharedInstance.mTutorialView.init( Tutorial.TutorialStep.Step10 , Tutorial.TutorialItemStep.ItemStep1 ) ;
				_isShowSign = false;
			}

			int tutorialIndex2 = PlayerPrefs.GetInt( "bll_tutorial_index",-1);
			if(tutorialIndex2 == 11)
			{
				MHUIManager.mSharedInstance.mTutorialView.init( Tutorial.TutorialStep.Step11 , Tutorial.TutorialItemStep.ItemStep0 ) ;
				_isShowSign = false;
			}
		}

		// The sign-in view opens when the first check-in day with status "0" or "2" is found. The
		// loop stops there, so showSign is called at most once.
		if(_isShowSign  && MHUIManager.mSharedInstance.mCheckInfo.Count > 0){
			int count = MHUIManager.mSharedInstance.mCheckInfo.Count ;
			for(int i = 0 ; i < count ; i++){
				string status = MHUIManager.mSharedInstance.mCheckInfo[i].check_day_status;
				if(status.Equals("0")||status.Equals("2"))
				{
					showSign();
					break;
				}
			}
		}

		if( mOrnSp ) {
			if( TrackBuilder.SharedInstance.CurrentEnvironmentSetId == 8 ) {
				mOrnSp.color = new Color( 0f , 0f , 0f ) ;
			}else{
				mOrnSp.color = new Color( 255f , 255f , 255f ) ;
			}
		}
	}

	/// <summary>
	/// Opens the YYB view directly, with no state change and no exit animation.
	/// </summary>
	public void showYYB() {
		MHUIManager.mSharedInstance.showYYBUI( true ) ;
	}

	/// <summary>
	/// Clears the selection state and shows the tips view with a fixed notice text.
	/// </summary>
	public void showHelpDialog() {
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.Null ;
		MHUIManager.mSharedInstance.showGameTipsView( true ) ;
		MHUIManager.mSharedInstance.mGameTipsView.init( "本游戏版权归示例互娱有限公司所有，游戏中的文字、图片等内容均为游戏版权所有者的个人态度或立场，示例发行平台对此不承担任何法律责任。" ) ;
	}

	#region 公告滚动
	/// <summary>
	/// Starts the notice marquee from the first entry whenever marquee data exists. Each line
	/// scrolls from x 325 until its right edge clears -325, and the tween callback then runs
	/// moveNoticeNext to chain the next line.
	/// </summary>
	public void moveNoticeLab(){
		if( GameController.SharedInstance.mUserCommand != null && GameController.SharedInstance.mUserCommand.marqueeInfo != null && GameController.SharedInstance.mUserCommand.marqueeInfo.marquee != null ){
			noticeIndex = 0 ;
			int _count = GameController.SharedInstance.mUserCommand.marqueeInfo.marquee.Count ;
			if( _count > 0) {
				mNoticeLab.transform.localPosition = new Vector3( 325f , 0f , -1f ) ;
				mNoticeLab.text = GameController.SharedInstance.mUserCommand.marqueeInfo.marquee[noticeIndex] ;
				noticeIndex ++ ;
				// The duration grows with the distance (650 plus the label width) so the speed
				// stays at 150 units per second. For a 100-wide label, 5 * 750 / 750 gives 5
				// seconds.
				float time = 5f*(650f+mNoticeLab.getLabWidth())/750f ;
				MHAnimate.moveTo( mNoticeLab.gameObject , this.gameObject , "moveNoticeNext" , new Vector3( 325f , 0f , -1f ) , new Vector3( -325f-mNoticeLab.getLabWidth() , 0.0f , -1f ) , time , UITweener.Method.Linear ) ;

			}
		}
	}

	/// <summary>
	/// Index of the next marquee entry to show. moveNoticeLab resets it to 0 and each scroll
	/// increments it.
	/// </summary>
	private int noticeIndex = 0 ;
	/// <summary>
	/// Tween callback for the marquee. It shows the next entry, or wraps to the first after the
	/// last one, so the notices loop without end. With an empty list the label is only reset to the
	/// start and no further tween is queued, which ends the loop.
	/// </summary>
	public void moveNoticeNext() {
		int _count = GameController.SharedInstance.mUserCommand.marqueeInfo.marquee.Count ;
		mNoticeLab.transform.localPosition = new Vector3( 325f , 0f , -1f ) ;
		if( noticeIndex < _count ) {
			mNoticeLab.text = GameController.SharedInstance.mUserCommand.marqueeInfo.marquee[noticeIndex] ;
			noticeIndex ++ ;
			float time = 5f*(650f+mNoticeLab.getLabWidth())/750f ;
			MHAnimate.moveTo( mNoticeLab.gameObject , this.gameObject , "moveNoticeNext" , new Vector3( 325f , 0f , -1f ) , new Vector3( -325f-mNoticeLab.getLabWidth() , 0.0f , -1f ) , time , UITweener.Method.Linear ) ;
		}else if( _count > 0 ) {
			noticeIndex = 0 ;
			mNoticeLab.text = GameController.SharedInstance.mUserCommand.marqueeInfo.marquee[noticeIndex] ;
			noticeIndex ++ ;
			float time = 5f*(650f+mNoticeLab.getLabWidth())/750f ;
			MHAnimate.moveTo( mNoticeLab.gameObject , this.gameObject , "moveNoticeNext" , new Vector3( 325f , 0f , -1f ) , new Vector3( -325f-mNoticeLab.getLabWidth() , 0.0f , -1f ) , time , UITweener.Method.Linear ) ;
		}
	}
	#endregion

	/// <summary>
	/// Hands the more-games request to the native Android bridge.
	/// </summary>
	public void viewMoreGames() {
		UnityCallAndroid.getInstance().viewMoreGames() ;
	}

	/// <summary>
	/// Completion target for the entrance tween of the bottom bar; it performs no work.
	/// </summary>
	public void endIntro() {
	}

	#region showExit

	/// <summary>
	/// Plays the entrance in reverse: widgets slide out to their offscreen start points and fade to
	/// transparent. The tween on the bottom bar then calls endExit, which performs the routing.
	/// </summary>
	public void showExitIntro() {

		// The tutorial is closed even when an exit is already running, because this call comes
		// before the mIsIntro guard.
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial() ;

		if( mIsIntro ) {
			return ;
		}
		mIsIntro = true ;

		MHAnimate.moveTo( mLogo , null , string.Empty, new Vector3( -45 , 330 , 0 ) , new Vector3( -45  , 570 , 0 ) , 0.5f ) ;
		MHAnimate.moveTo( mBottom , this.gameObject , "endExit" , new Vector3( 0 , 0 , 0 ) , new Vector3( 0 , -500 , 0 ) , 0.5f ) ;
		MHAnimate.moveTo( mStartGameObj , null , string.Empty , new Vector3( 0 , 40 , 0 ) , new Vector3( 650 , 40 , 0 ) , 0.5f ) ;
		MHAnimate.moveTo( mSignObj , null , string.Empty , new Vector3( 25 , 0 , 0 ) , new Vector3( 200 , 0 , 0 ) , 0.5f ) ;
		MHAnimate.moveTo( mNightSkyKitBtn , null , string.Empty , new Vector3( -260 , 150 , 0 ) , new Vector3( -400 , 150 , 0 ) , 0.5f ) ;
		// These objects are set active so that their fade-out is visible. They are left active at
		// zero alpha.
		NGUITools.SetActive( mSettingObj , true ) ;
		MHAnimate.fadeTo( mSettingObj , null , string.Empty , new Color( 1 , 1 , 1 , 1 ) , new Color( 1 , 1 , 1 , 0 ) , 1 ) ;
		NGUITools.SetActive( mTotalScoreObj , true ) ;
		MHAnimate.fadeTo( mTotalScoreFrameObj , null , string.Empty , new Color( 1 , 1 , 1 , 1 ) , new Color( 1 , 1 , 1 , 0 ) , 1 ) ;
		MHAnimate.fadeTo( mTotalScoreSp , null , string.Empty , new Color( 1 , 1 , 1 , 1 ) , new Color( 1 , 1 , 1 , 0 ) , 1 ) ;
		MHAnimate.fadeTo( mTotalScoreLab , null , string.Empty , new Color( 1 , 1 , 1 , 1 ) , new Color( 1 , 1 , 1 , 0 ) , 1 ) ;
		MHAnimate.fadeTo( mRankLab.gameObject , null , string.Empty , new Color( 1 , 1 , 1 , 1 ) , new Color( 1 , 1 , 1 , 0 ) , 1 ) ;
		if( PlayerInfoData.getInstance.mPlayerInfoNode.gradeLv.Equals( "0" ) ) {
			NGUITools.SetActive( mGradeObj , false ) ;
		}else{
			NGUITools.SetActive( mGradeObj , true ) ;
			mGradeSp.spriteName = "grade_"+PlayerInfoData.getInstance.mPlayerInfoNode.gradeLv ;
			mGradeSp.MakePixelPerfect() ;
			MHAnimate.fadeTo( mGradeSp.gameObject , null , string.Empty , new Color( 1 , 1 , 1 , 1 ) , new Color( 1 , 1 , 1 , 0 ) , 1 ) ;
			MHAnimate.fadeTo( mScoreBgSp.gameObject , null , string.Empty , new Color( 1 , 1 , 1 , 1 ) , new Color( 1 , 1 , 1 , 0 ) , 1 ) ;
		}
	}

	/// <summary>
	/// Runs when the exit slide of the bottom bar finishes. It clears mIsIntro so the menu can exit
	/// again, then acts on the stored state.
	/// </summary>
	public void endExit() {
		mIsIntro = false ;
		// ChooseView and UsePropView swap views at once. Most other targets first show a cutscene,
		// which calls the named open method on this object, and states with empty cases do nothing
		// here.
		switch( MHUIManager.mSharedInstance.mUISelectState ) {
		case MHUIManager.UISelectState.ActivityView:{
			//需要切换动画效果
			MHUIManager.mSharedInstance.showCutscenesView( true , this.gameObject , "openActivityView" ) ;
			break;
		}
		case MHUIManager.UISelectState.ChooseView:{
			MHUIManager.mSharedInstance.showLoginView( false ) ;
			MHUIManager.mSharedInstance.showChooseView( true ) ;
			MHUIManager.mSharedInstance.mChooseView.initView() ;
			
			break;
		}
		// Hides the menu and hands the start of play to UIManagerOz.
		case MHUIManager.UISelectState.UsePropView:{
			MHUIManager.mSharedInstance.showLoginView( false ) ;
			UIManagerOz.SharedInstance.OnPlayClicked() ;
			break;
		}
		// No action is taken for these states; views such as settings and sign-in are opened
		// directly by their own handlers.
		case MHUIManager.UISelectState.IntensifyView:{
			break;
		}
		case MHUIManager.UISelectState.LoginView:{
			break;
		}
		case MHUIManager.UISelectState.SettingView:{
			break;
		}
		case MHUIManager.UISelectState.SettlementView:{
			break;
		}
		case MHUIManager.UISelectState.ShopView:{
			//需要切换动画效果
			MHUIManager.mSharedInstance.showCutscenesView( true , this.gameObject , "openShopView" ) ;
			break;
		}
		case MHUIManager.UISelectState.SignView:{
			break;
		}
		case MHUIManager.UISelectState.TaskView:{
			//需要切换动画效果
			MHUIManager.mSharedInstance.showCutscenesView( true , this.gameObject , "openTaskView" ) ;
			break;
		}
		case MHUIManager.UISelectState.NightSkyKitView:{
			MHUIManager.mSharedInstance.showCutscenesView( true , this.gameObject , "openNightSkyKitView" ) ;
			break;
		}
		case MHUIManager.UISelectState.LuckTurnTableView:{
			MHUIManager.mSharedInstance.showCutscenesView( true , this.gameObject , "openLuckTurnTableView" ) ;
			break;
		}
		case MHUIManager.UISelectState.EggFrenzyView:
			MHUIManager.mSharedInstance.showCutscenesView( true , this.gameObject , "openEggFrenzyView" ) ;
			break;
		case MHUIManager.UISelectState.RankListView:
			MHUIManager.mSharedInstance.showCutscenesView( true , this.gameObject , "openRankListView" ) ;
			break;
		case MHUIManager.UISelectState.RunPartyView:
			MHUIManager.mSharedInstance.showCutscenesView( true , this.gameObject , "openRunPartyView" ) ;
			break;
		case MHUIManager.UISelectState.MailSystem:{
			break;
		}
		default:
			break;
		}
	}

	/// <summary>
	/// Each open method is a cutscene callback. It hides the menu, shows and prepares the target
	/// view, then closes the cutscene, in that order, so the cutscene covers the swap.
	/// </summary>
	public void openEggFrenzyView() {
		MHUIManager.mSharedInstance.showLoginView( false ) ;
		MHUIManager.mSharedInstance.showEggFrenzyView( true ) ;
		MHUIManager.mSharedInstance.showCutscenesView( false , null , string.Empty ) ;
	}

	public void openActivityView() {
		MHUIManager.mSharedInstance.showLoginView( false ) ;
		MHUIManager.mSharedInstance.showActivityView( true ) ;
		MHUIManager.mSharedInstance.mActivityView.showTurnoverActivity() ;
		MHUIManager.mSharedInstance.showCutscenesView( false , null , string.Empty ) ;
	}

	public void openTaskView() {
		MHUIManager.mSharedInstance.showLoginView( false ) ;
		MHUIManager.mSharedInstance.showTaskView( true ) ;
		MHUIManager.mSharedInstance.mTaskView.ShowDayTaskView();
		MHUIManager.mSharedInstance.showCutscenesView( false , null , string.Empty ) ;
	}

	/// <summary>
	/// The shop opens on its gold page, and the gold display is set up before the cutscene closes.
	/// </summary>
	public void openShopView() {
		MHUIManager.mSharedInstance.showLoginView( false ) ;
		MHUIManager.mSharedInstance.showShopView( true ) ;
		MHUIManager.mSharedInstance.mShopView.showGoldView();

		MHUIManager.mSharedInstance.mShopView.InitShowGold();
		MHUIManager.mSharedInstance.showCutscenesView( false , null , string.Empty ) ;
	}

	public void openRankListView() {
		MHUIManager.mSharedInstance.showLoginView( false ) ;
		MHUIManager.mSharedInstance.showRankListView( true ) ;
		MHUIManager.mSharedInstance.mRankListView.initView();
		MHUIManager.mSharedInstance.showCutscenesView( false , null , string.Empty ) ;
	}

	public void openNightSkyKitView() {
		MHUIManager.mSharedInstance.showLoginView( false ) ;
		MHUIManager.mSharedInstance.showNightSkyKitView( true ) ;
		MHUIManager.mSharedInstance.mNightSkyKitView.init() ;
		MHUIManager.mSharedInstance.showCutscenesView( false , null , string.Empty ) ;
	}

	public void openLuckTurnTableView( ) {
		MHUIManager.mSharedInstance.showLoginView( false ) ;
		MHUIManager.mSharedInstance.showLuckTurnTableView( true ) ;
		MHUIManager.mSharedInstance.showCutscenesView( false , null , string.Empty ) ;
	}

	public void openRunPartyView() {
		MHUIManager.mSharedInstance.showLoginView( false ) ;
		MHUIManager.mSharedInstance.showRunPartyView( true ) ;
		MHUIManager.mSharedInstance.showCutscenesView( false , null , string.Empty ) ;
	}
	#endregion
}
