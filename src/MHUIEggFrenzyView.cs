/*
 * Runs the egg-smash activity panel, which has an activity tab and a rules tab. A gold egg uses up
 * a local smash count. A jewel egg costs 8000 gold unless the server reports a zero cooldown, in
 * which case a server request unlocks a free smash. sendToQuery and sendToCheckQuery fetch that
 * cooldown; their reply handlers set mIsFree, switch the cost or free display, and start a
 * once-per-call Countdown that re-queries when it runs out. Each smash draws a reward from a
 * weighted table, adds it to the saved player info and opens the show panel. If activity "1006" is
 * listed, each smash also raises two PlayerPrefs counters, at most four times.
 */
using System;
using System.Collections;
using LWF;
using UnityEngine;
using com.cysato.game.balala3d.protoc;

public class MHUIEggFrenzyView : MHGameObject
{
	public UICheckbox mActivityBtn;
	public UICheckbox mRuleBtn;
	public GameObject mActivityObj;
	public GameObject mRuleObj;

	public UILabel mFreeCountLab;
	
	//金蛋Obj
	public UISprite mFreeSp;
	public GameObject mCostObj;
	public UILabel mLessTimeLab;
	/// <summary>
	/// Set only by the reply handlers; when true, jewelEggFrenzy asks the server for a free smash
	/// instead of charging 8000 gold.
	/// </summary>
	private bool mIsFree = false;
	public GameObject mFreeObj;
	
	/// <summary>
	/// The reward drawn by the latest smash; the switch that grants it and the show panel both read
	/// it.
	/// </summary>
	private UIInfo.EggFrenzyNode mEggFrenzyNode;
	
	//设置SWf的位置
	public GameObject mSwfLoadGoldEgg;
	public GameObject mSwfLoadJewelEgg;
	
	public UISprite mGoldEggBgSp;
	
	/// <summary>
	/// At most one timer exists: the reply handlers remove the old one before deciding whether to
	/// add a new one.
	/// </summary>
	private TimerTask mTimerTask;
	/// <summary>
	/// Cooldown count taken from cd_times; Countdown lowers it by one per call.
	/// </summary>
	private long mLastTime;
	
	public MHUIEggFrenzyView()
	{
		
	}
	
	private void OnEnable()
	{
		
	}
	
	/// <summary>
	/// Stops Countdown while the panel is hidden; showActivity's query is what restarts it.
	/// </summary>
	private void OnDisable()
	{
		if(mTimerTask != null){
			TimerController.getInstance.removeTimerTask(mTimerTask);
			mTimerTask = null;
		}
	}

	/// <summary>
	/// Called by the timer. Example: mLastTime 2 → call 1 shows 1, call 2 shows 0, call 3 removes
	/// the timer and asks the server again.
	/// </summary>
	public void Countdown(object _obj)
	{
		if(mLastTime == 0)
		{
			if(mTimerTask != null){
				TimerController.getInstance.removeTimerTask(mTimerTask);
				mTimerTask = null;
			}
			sendToQuery();
			return;
		}
		mLastTime--;
		// The count is multiplied by 1000 before formatting.
		mLessTimeLab.text = MHTool.remainTime(mLastTime * 1000) + "后免费";
	}
	
	/**
	 * 初始化砸蛋活动活动
	 */
	public void init()
	{
		// luckDrawCount is stored as a string and parsed wherever it is used.
		mFreeCountLab.text = "次数:" + PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount;
		
		// Old egg animations are destroyed before new ones are added, so repeated init calls do
		// not stack copies.
		for(int i = 0;i < mSwfLoadGoldEgg.transform.childCount;i++)
		{
			GameObject _temp = mSwfLoadGoldEgg.transform.GetChild(i).gameObject;
			GameObject.Destroy(_temp);
		}
		for(int i = 0;i < mSwfLoadJewelEgg.transform.childCount;i++)
		{
			GameObject _temp = mSwfLoadJewelEgg.transform.GetChild(i).gameObject;
			GameObject.Destroy(_temp);
		}
		
		MHUISwfLoad _goldEgg = MHWidget.addChild<MHUISwfLoad>(mSwfLoadGoldEgg);
		_goldEgg.name = "_goldEgg";
		_goldEgg.transform.localPosition = Vector3.zero;
		_goldEgg.loadNormalGoldEgg();
		
		MHUISwfLoad _jewelEgg = MHWidget.addChild<MHUISwfLoad>(mSwfLoadJewelEgg);
		_jewelEgg.name = "_jewelEgg";
		_jewelEgg.transform.localPosition = Vector3.zero;
		_jewelEgg.loadNormalJewelEgg();
		
		mGoldEggBgSp.spriteName = "free_label";
	}
	/**
	 * 切换活动页面
	 */
	public void showActivity()
	{
		if(mActivityObj != null && mRuleObj != null)
		{
			NGUITools.SetActive(mActivityObj,true);
			NGUITools.SetActive(mRuleObj,false);
			mActivityBtn.isChecked = true;
			// Shows the paid look until the query reply sets the real free state.
			mIsFree = false;
			if(mIsFree){
				mFreeSp.enabled = true;
				NGUITools.SetActive(mCostObj,false);
			}else{
				mFreeSp.enabled = false;
				NGUITools.SetActive(mCostObj,true);
			}
		
			if(mIsFree){
				MHButtonAnimate _buttonAnimate = null;
				if(mFreeObj.GetComponent<MHButtonAnimate>() != null){
					_buttonAnimate = mFreeObj.GetComponent<MHButtonAnimate>();
				}else{
					_buttonAnimate = mFreeObj.AddComponent<MHButtonAnimate>();
				}
				_buttonAnimate.mInterval = 1.0f;
				_buttonAnimate.mDuration = 0.4f;
				_buttonAnimate.mIsLoop = true;
			}else{
				if(mFreeObj.GetComponent<MHButtonAnimate>() != null){
					GameObject.Destroy(mFreeObj.GetComponent<MHButtonAnimate>());
				}
				
				if(mFreeObj.GetComponent<TweenScale>() != null){
					GameObject.Destroy(mFreeObj.GetComponent<TweenScale>());
				}
				mFreeObj.transform.localScale = new Vector3(1,1,1);
			}
		}
		// Runs even when the panels are missing, so every switch to this tab refreshes the
		// cooldown.
		sendToQuery();
	}
	
	/**
	 * 切换规则描述页面
	 */
	public void showRule()
	{
		if(mActivityObj != null && mRuleObj != null)
		{
			NGUITools.SetActive(mActivityObj,false);
			NGUITools.SetActive(mRuleObj,true);
			mRuleBtn.isChecked = true;
		}
	}
	/**
	 * 金砸蛋
	 */
	public void goldEggFrenzy()
	{
		
		// int.Parse throws if the stored count is not numeric.
		if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount) > 0)
		{
			// The count is decremented and saved before the reward is drawn.
			PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount = ""+ (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount) - 1);
			mFreeCountLab.text = "次数:" + PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount;
			giveGoldEggReword();
			
			Umeng.GA.Use("金蛋",1);
		}
		else
		{
			MHUIManager.mSharedInstance.showGameTipsView(true);
			MHUIManager.mSharedInstance.mGameTipsView.init("砸蛋次数不足！商城购买金币，即可获得[ff0000]砸蛋[-]次数");
			return;
		}
		
	}
	/**
	 * 给金砸蛋奖励
	 */
	private void giveGoldEggReword()
	{
		// Rewards are picked by position, so the "jindan" table needs at least five entries, in
		// this order.
		ArrayList _reword = UIDataControl.getInstance.mTurnoverActivityTable["jindan"] as ArrayList;
		// Range(0,100) gives 0–99, so the entries are drawn 50%, 15%, 15%, 15% and 5%, e.g. a roll
		// of 72 picks entry 2.
		int _percent = UnityEngine.Random.Range(0,100);
		if(_percent < 50)
		{
			mEggFrenzyNode = new UIInfo.EggFrenzyNode(_reword[0] as Hashtable);
		}
		else if(_percent >=50 && _percent < 65)
		{
			mEggFrenzyNode = new UIInfo.EggFrenzyNode(_reword[1] as Hashtable);
		}
		else if(_percent >=65 && _percent < 80)
		{
			mEggFrenzyNode = new UIInfo.EggFrenzyNode(_reword[2] as Hashtable);
		}
		else if(_percent >=80 && _percent < 95)
		{
			mEggFrenzyNode = new UIInfo.EggFrenzyNode(_reword[3] as Hashtable);
		}
		else 
		{
			mEggFrenzyNode = new UIInfo.EggFrenzyNode(_reword[4] as Hashtable);
		}
		// Types not listed grant nothing here but are still shown on the result panel.
		switch(mEggFrenzyNode.Type)
		{
		case "金币":
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = ""+ (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(mEggFrenzyNode.Number));
			MHUIManager.mSharedInstance.mActivityView.mCoinLabel.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
			break;
		case "补签卡":
			PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = ""+ (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + int.Parse(mEggFrenzyNode.Number));
			break;
		case "随机道具":
			int _type = UnityEngine.Random.Range(0,100);
			int _prop = 0;
			if(_type < 40)
			{
				_prop = 0;
			}
			else if(_type >= 40 && _type < 75)
			{
				_prop = 1;
			}
			else
			{
				_prop = 2;
			}
			// The roll picks prop key "1000" (40%), "1001" (35%) or "1002" (25%); that entry's
			// Number grows by the reward amount.
			string _key = "100" + _prop;
			(PlayerInfoData.getInstance.mPlayerInfoNode.prop[_key] as Hashtable)["Number"] = "" + (int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop[_key] as Hashtable)["Number"].ToString()) + int.Parse(mEggFrenzyNode.Number));
			break;
		case "复活币":
			PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = ""+ (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + int.Parse(mEggFrenzyNode.Number));
			break;
		}
		// Saved before the show panel opens, so the reward is kept even if the panel is closed
		// early.
		PlayerInfoData.getInstance.savePlayerInfo();
		
		MHUIManager.mSharedInstance.showEggFrenzyShow(true);
		MHUIManager.mSharedInstance.mEggFrenzyShow.init(0,mEggFrenzyNode);
		
		// If any activity entry has id "1006", both counters go up by one while prop1_new is below
		// 4. For example, prop1_new 3 becomes 4 and prop1 rises; later smashes change neither.
		if(GameController.SharedInstance.mUserCommand != null
		   	&& GameController.SharedInstance.mUserCommand.activityInfo != null
		   		&& GameController.SharedInstance.mUserCommand.activityInfo.activityStatus != null){
			int _num = GameController.SharedInstance.mUserCommand.activityInfo.activityStatus.Count;
			bool _isTime = false;
			for(int i = 0;i < _num;i++){
				if(GameController.SharedInstance.mUserCommand.activityInfo.activityStatus[i].activity_id.Equals("1006")){
					_isTime = true;
				}
			}
			if(_isTime){
				int _num1 = PlayerPrefs.GetInt("prop1_new",0);
				if(_num1 < 4){
					PlayerPrefs.SetInt("prop1_new",++_num1);
					int _num2 = PlayerPrefs.GetInt("prop1",0);
					PlayerPrefs.SetInt("prop1",++_num2);
				}
			}
		}
	}
	/**
	 * 钻石砸蛋
	 */
	public void jewelEggFrenzy()
	{
		// A free smash is granted only after the server replies, in receiveFromCheckQuery.
		if(mIsFree)
		{
			sendToCheckQuery();
		}
		else
		{
			if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) < 8000)
			{
				// With no "newplayergift" key stored (default -1), the new-player dialog is
				// offered instead of the shop tip.
				int _flag = PlayerPrefs.GetInt("newplayergift",-1);
				if(_flag == -1){
					MHUIManager.mSharedInstance.showNewPlayerDialog(true);
				}else{
					MHUIManager.mSharedInstance.showGameTipsView(true);
					MHUIManager.mSharedInstance.mGameTipsView.init("金币不足！是否前往商城购买？");
				}
				return;
			}
			// Gold is deducted before the draw, so a gold reward is added to the reduced balance,
			// e.g. 9000 → 1000 → 1000 + reward.
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = ""+ (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) - 8000);
			MHUIManager.mSharedInstance.mActivityView.mCoinLabel.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
			giveJewelEggReword(false);
			// Total spent gold accumulates here and is reported to the task with category Score
			// and id "2".
			PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber = ""+ (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber) + 8000);
			TaskControl.getInstance.updateTask(TaskInfo.Category.Score,"2",int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber));
			PlayerInfoData.getInstance.savePlayerInfo();
		
			Umeng.GA.Buy("钻石蛋",1,8000);
		}
	}
	/**
	 * 给钻石砸蛋奖励
	 */
	private void giveJewelEggReword(bool _isFree)
	{
		// Paid odds over 0–99 are 50/25/15/4/4/2% for entries 0–5. Free odds skip entries 1 and 2:
		// rolls 0–89 give entry 0, then 4/4/2% for entries 3–5.
		ArrayList _reword = UIDataControl.getInstance.mTurnoverActivityTable["zuanshi"] as ArrayList;
		int _percent = UnityEngine.Random.Range(0,100);
		if(!_isFree){
			if(_percent < 50)
			{
				mEggFrenzyNode = new UIInfo.EggFrenzyNode(_reword[0] as Hashtable);
			}
			else if(_percent >= 50 && _percent < 75)
			{
				mEggFrenzyNode = new UIInfo.EggFrenzyNode(_reword[1] as Hashtable);
			}
			else if(_percent >= 75 && _percent < 90)
			{
				mEggFrenzyNode = new UIInfo.EggFrenzyNode(_reword[2] as Hashtable);
			}
			else if(_percent >= 90 && _percent < 94)
			{
				mEggFrenzyNode = new UIInfo.EggFrenzyNode(_reword[3] as Hashtable);
			}
			else if(_percent >= 94 && _percent < 98)
			{
				mEggFrenzyNode = new UIInfo.EggFrenzyNode(_reword[4] as Hashtable);
			}
			else if(_percent >= 98)
			{
				mEggFrenzyNode = new UIInfo.EggFrenzyNode(_reword[5] as Hashtable);
			}
		}
		else 
		{
			if(_percent >= 90 && _percent < 94)
			{
				mEggFrenzyNode = new UIInfo.EggFrenzyNode(_reword[3] as Hashtable);
			}
			else if(_percent >= 94 && _percent < 98)
			{
				mEggFrenzyNode = new UIInfo.EggFrenzyNode(_reword[4] as Hashtable);
			}
			else if(_percent >= 98)
			{
				mEggFrenzyNode = new UIInfo.EggFrenzyNode(_reword[5] as Hashtable);
			}
			else 
			{
				mEggFrenzyNode = new UIInfo.EggFrenzyNode(_reword[0] as Hashtable);
			}
		}
		// The jewel table grants only these four types; any other type is shown but not added.
		switch(mEggFrenzyNode.Type)
		{
		case "金币":
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = ""+ (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(mEggFrenzyNode.Number));
			MHUIManager.mSharedInstance.mActivityView.mCoinLabel.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
			break;
		case "复活币":
			PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = ""+ (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + int.Parse(mEggFrenzyNode.Number));
			break;
		case "恶魔碎片":
			PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = ""+ (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + int.Parse(mEggFrenzyNode.Number));
			break;
		case "天使碎片":
			PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = ""+ (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(mEggFrenzyNode.Number));
			break;
		}
		PlayerInfoData.getInstance.savePlayerInfo();
		
		MHUIManager.mSharedInstance.showEggFrenzyShow(true);
		// Type 1 makes the show panel play the jewel egg opening.
		MHUIManager.mSharedInstance.mEggFrenzyShow.init(1,mEggFrenzyNode);
		
		if(GameController.SharedInstance.mUserCommand != null
		   	&& GameController.SharedInstance.mUserCommand.activityInfo != null
		   		&& GameController.SharedInstance.mUserCommand.activityInfo.activityStatus != null){
			int _num = GameController.SharedInstance.mUserCommand.activityInfo.activityStatus.Count;
			bool _isTime = false;
			for(int i = 0;i < _num;i++){
				if(GameController.SharedInstance.mUserCommand.activityInfo.activityStatus[i].activity_id.Equals("1006")){
					_isTime = true;
				}
			}
			if(_isTime){
				int _num1 = PlayerPrefs.GetInt("prop1_new",0);
				if(_num1 < 4){
					PlayerPrefs.SetInt("prop1_new",++_num1);
					int _num2 = PlayerPrefs.GetInt("prop1",0);
					PlayerPrefs.SetInt("prop1",++_num2);
				}
			}
		}
	}
	
	/**
	 *发送到服务器请求倒计时
	 */
	public void sendToQuery()
	{
		// The access key is empty if "only_user_id" was never stored.
		string _access_key = PlayerPrefs.GetString("only_user_id",string.Empty);
		
		RequestCommand _request = new RequestCommand();
		Header _header = new Header
		{
			access_key = _access_key,
			reqCode = SendPro.mQUERY_ID,
			channel = MHConstant.mUMENG_APP_CHANNEL
		};
		_request.header = _header;	
		
		// Both the encoded bytes and a decoded copy of them are handed to the request.
		byte[] _msg = MHTool.protobufEncode(_request);
		RequestCommand _requestTest = MHTool.protobufDecode<RequestCommand>(_msg);
		
		// The request carries this method and receiveFromQuery. The spinner added next under
		// mQUERY_ID is removed by receiveFromQuery.
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand,ResponseLotteryCd>(_msg,this,sendToQuery,receiveFromQuery,MHConstant.mSERVER_URL,SendPro.mQUERY_ID,false,_requestTest));
		RotateLoadingControl.getInstance.addWithKey(this.gameObject,SendPro.mQUERY_ID,new Vector3(0,0,0));
	}
	
	public void receiveFromQuery(System.Object _object)
	{
		if(mTimerTask != null){
			TimerController.getInstance.removeTimerTask(mTimerTask);
			mTimerTask = null;
		}
		
		ResponseLotteryCd _response = _object as ResponseLotteryCd;
		
		mLastTime = _response.cd_times;
		// A cd_times of 0 means the jewel egg is free and no timer runs; any other value shows the
		// cost and starts Countdown.
		if(_response.cd_times == 0)
		{
			mIsFree = true;
			if(mIsFree){
				mFreeSp.enabled = true;
				NGUITools.SetActive(mCostObj,false);
			}else{
				mFreeSp.enabled = false;
				NGUITools.SetActive(mCostObj,true);
			}
		}
		else
		{
			mIsFree = false;
			if(mIsFree){
				mFreeSp.enabled = true;
				NGUITools.SetActive(mCostObj,false);
			}else{
				mFreeSp.enabled = false;
				NGUITools.SetActive(mCostObj,true);
			}
			if(mTimerTask == null){
				// The task is tied to this GameObject and calls Countdown with the arguments 1 and
				// -1.
				mTimerTask = new TimerTask(this.gameObject,Countdown,1,-1);
				TimerController.getInstance.addTimerTask(mTimerTask);
			}
		}
		// While free, the free button pulses in a loop (interval 1.0, duration 0.4). Otherwise the
		// pulse and any TweenScale are removed and the scale is reset to 1, so no leftover scaling
		// remains.
		if(mIsFree){
			MHButtonAnimate _buttonAnimate = null;
			if(mFreeObj.GetComponent<MHButtonAnimate>() != null){
				_buttonAnimate = mFreeObj.GetComponent<MHButtonAnimate>();
			}else{
				_buttonAnimate = mFreeObj.AddComponent<MHButtonAnimate>();
			}
			_buttonAnimate.mInterval = 1.0f;
			_buttonAnimate.mDuration = 0.4f;
			_buttonAnimate.mIsLoop = true;
		}else{
			if(mFreeObj.GetComponent<MHButtonAnimate>() != null){
				GameObject.Destroy(mFreeObj.GetComponent<MHButtonAnimate>());
			}
				
			if(mFreeObj.GetComponent<TweenScale>() != null){
				GameObject.Destroy(mFreeObj.GetComponent<TweenScale>());
			}
			mFreeObj.transform.localScale = new Vector3(1,1,1);
		}
		
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mQUERY_ID);
	}
	
	/// <summary>
	/// Same request shape as sendToQuery, but with mBREAK_EGG_ID; the reply goes to
	/// receiveFromCheckQuery.
	/// </summary>
	public void sendToCheckQuery()
	{
		string _access_key = PlayerPrefs.GetString("only_user_id",string.Empty);
		
		RequestCommand _request = new RequestCommand();
		Header _header = new Header
		{
			access_key = _access_key,
			reqCode = SendPro.mBREAK_EGG_ID,
			channel = MHConstant.mUMENG_APP_CHANNEL
		};
		_request.header = _header;	
		
		byte[] _msg = MHTool.protobufEncode(_request);
		RequestCommand _requestTest = MHTool.protobufDecode<RequestCommand>(_msg);
		
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand,ResponseLotteryCd>(_msg,this,sendToCheckQuery,receiveFromCheckQuery,MHConstant.mSERVER_URL,SendPro.mBREAK_EGG_ID,false,_requestTest));
		RotateLoadingControl.getInstance.addWithKey(this.gameObject,SendPro.mBREAK_EGG_ID,new Vector3(0,0,0));
	}
	
	/// <summary>
	/// Refreshes the cooldown state as receiveFromQuery does, then grants a free-odds jewel reward
	/// whatever cd_times the reply carries.
	/// </summary>
	public void receiveFromCheckQuery(System.Object _object)
	{
		if(mTimerTask != null){
			TimerController.getInstance.removeTimerTask(mTimerTask);
			mTimerTask = null;
		}
		
		ResponseLotteryCd _response = _object as ResponseLotteryCd;
		
		mLastTime = _response.cd_times;
		if(_response.cd_times == 0)
		{
			mIsFree = true;
			if(mIsFree){
				mFreeSp.enabled = true;
				NGUITools.SetActive(mCostObj,false);
			}else{
				mFreeSp.enabled = false;
				NGUITools.SetActive(mCostObj,true);
			}
		}
		else
		{
			mIsFree = false;
			if(mIsFree){
				mFreeSp.enabled = true;
				NGUITools.SetActive(mCostObj,false);
			}else{
				mFreeSp.enabled = false;
				NGUITools.SetActive(mCostObj,true);
			}
			if(mTimerTask == null){
				mTimerTask = new TimerTask(this.gameObject,Countdown,1,-1);
				TimerController.getInstance.addTimerTask(mTimerTask);
			}
		}
		if(mIsFree){
			MHButtonAnimate _buttonAnimate = null;
			if(mFreeObj.GetComponent<MHButtonAnimate>() != null){
				_buttonAnimate = mFreeObj.GetComponent<MHButtonAnimate>();
			}else{
				_buttonAnimate = mFreeObj.AddComponent<MHButtonAnimate>();
			}
			_buttonAnimate.mInterval = 1.0f;
			_buttonAnimate.mDuration = 0.4f;
			_buttonAnimate.mIsLoop = true;
		}else{
			if(mFreeObj.GetComponent<MHButtonAnimate>() != null){
				GameObject.Destroy(mFreeObj.GetComponent<MHButtonAnimate>());
			}
				
			if(mFreeObj.GetComponent<TweenScale>() != null){
				GameObject.Destroy(mFreeObj.GetComponent<TweenScale>());
			}
			mFreeObj.transform.localScale = new Vector3(1,1,1);
		}
		
		giveJewelEggReword(true);
		
		// Removes the spinner that sendToCheckQuery added under the same key.
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mBREAK_EGG_ID);
	}
}
