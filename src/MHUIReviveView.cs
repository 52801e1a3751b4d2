/*
 * Runs the revive prompt shown when a run ends. initView fills the prompt from the player's saved
 * data and the current run's score, then Update drains a six-second countdown bar until the dialog
 * is paused. reviveClick either spends a resurrection coin or starts a channel-specific payment.
 * That payment comes back through iphonePaySuccess, androidPaySuccess or editorPaySuccess, or, on
 * channel "10", through a server bill-number request and a status check. Every success path hides
 * the view, credits "sms_payment" in PlayerPrefs, and resurrects the player when a safe spot is
 * found.
 */
using UnityEngine;
using System.Collections;

public class MHUIReviveView : MHGameObject {
	public UISlider mFillSp;
	public UILabel mReviveCoinNumberLab;
	public GameObject mReviveCostBtn;
	public GameObject mReviveCostRmbBtn;
	public GameObject mCloseBtn;
	public GameObject mTopPanel;
	public GameObject mContentObj;
	public UISprite mGradeSp;
	public UILabel mGradeTips;
	public UISprite mAwardIcon1;
	public UILabel mAwardLab1;
	public UISprite mAwardIcon2;
	public UILabel mAwardLab2;
	public UILabel mCostRmbLab;
	public UILabel mTipsLab;
	/// <summary>
	/// Seconds left on the countdown, reset to 6 by initView and by the pay path of reviveClick.
	/// </summary>
	[HideInInspector] public float mTimeSinceCountdownStarted = 6.0f;
	/// <summary>
	/// Bill number from the server; it is shared by receiveFrom360Order, sendToCheck360Order and
	/// receiveFromCheck360Order.
	/// </summary>
	string mOrder = string.Empty;
	/// <summary>
	/// While true, Update stops draining the countdown; both branches of reviveClick set it, and
	/// initView clears it.
	/// </summary>
	[HideInInspector] public bool mIsShowBuyReviveDialog = false;
	
	// Update is called once per frame.
	void Update () {
		if(mIsShowBuyReviveDialog){
			return;
		}
		// The value keeps dropping below zero, but setProgress ignores non-positive input, so the
		// bar stays at its last drawn value.
		mTimeSinceCountdownStarted -= Realtime.deltaTime;
		setProgress(mTimeSinceCountdownStarted);
	}
	
	void OnEnable(){
		// Clears any leftover rewards tip, then slides the content up from y = -560 to 0 over half
		// a second.
		destory();
		MHAnimate.moveTo(mContentObj,null,string.Empty,new Vector3(0,-560,0),new Vector3(0,0,0),0.5f);
	}
	
	void OnDisable(){
		// Puts the content back at its off-screen start so the next OnEnable slide begins from the
		// bottom.
		mContentObj.transform.localPosition = new Vector3(0,-560,0);
	}
	
	public void initView(){
		if(MHUIManager.mSharedInstance.mInGameView.mMPBarEffect != null){
			MHUIManager.mSharedInstance.mInGameView.mMPBarEffect.stop();
		}
		// The record tip appears only when the run is below the high score by at most 10000. For
		// example, a high score of 50000 and a total of 42000 show a gap of 8000 and hide the bar;
		// a gap of 12000 shows no tip and keeps the bar.
		if(MHUIManager.mSharedInstance.mInGameView.mTotalScore < int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.highScores) &&
			int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.highScores) - MHUIManager.mSharedInstance.mInGameView.mTotalScore <= 10000){
			mTipsLab.text = "您还差" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.highScores) - MHUIManager.mSharedInstance.mInGameView.mTotalScore) + "积分就可以破纪录了!";
			NGUITools.SetActive(mFillSp.gameObject,false);
		}else{
			mTipsLab.text = string.Empty;
			NGUITools.SetActive(mFillSp.gameObject,true);
		}
		mTimeSinceCountdownStarted = 6.0f;
		mIsShowBuyReviveDialog = false;
		mReviveCoinNumberLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin;
		// The test is on the exact string "0", while reviveClick parses the count and needs at
		// least 1. With no coins, the paid button replaces the coin button and shows a price label
		// of "2".
		if(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin.Equals("0")){
			NGUITools.SetActive(mReviveCostBtn,false);
			NGUITools.SetActive(mReviveCostRmbBtn,true);
			mCostRmbLab.text = "2";
		}else{
			NGUITools.SetActive(mReviveCostBtn,true);
			NGUITools.SetActive(mReviveCostRmbBtn,false);
		}
		MHUIManager.mSharedInstance.mInGameView.mNotUseReviveMeter = 0;
		// The top panel starts hidden with the close button low; updateGrade shows the panel and
		// raises the button unless the grade is "10".
		NGUITools.SetActive(mTopPanel,false);
		mCloseBtn.transform.localPosition = new Vector3(274,-145.0f,0);
		updateGrade();
	}

	/// <summary>
	/// Finds the first grade above the player's current one whose score is still above this run's
	/// total. For example, at gradeLv "3" the loop starts at index 3 (grade_4); if that grade needs
	/// 5000 and the total is 3200, the tip shows a gap of 1800. If every higher grade is already
	/// passed, the panel shows without updated text.
	/// </summary>
	public void updateGrade(){
		if(PlayerInfoData.getInstance.mPlayerInfoNode.gradeLv.Equals("10")){
			return;
		}
		NGUITools.SetActive(mTopPanel,true);
		mCloseBtn.transform.localPosition = new Vector3(274,59,0);
		int len = UIDataControl.getInstance.mGradeArray.Count;
		for (int i = 0; i < len; i++) {
			if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gradeLv) < i+1){
				UIInfo.GradeNode gradeNode = new UIInfo.GradeNode(UIDataControl.getInstance.mGradeArray[i] as Hashtable);
				if(int.Parse(gradeNode.score) > MHUIManager.mSharedInstance.mInGameView.mTotalScore){
					int chaScore = int.Parse(gradeNode.score) - MHUIManager.mSharedInstance.mInGameView.mTotalScore;
					mGradeSp.spriteName = "grade_" + (i+1);
					mGradeTips.text = "距离" + gradeNode.Name + "还差" + chaScore + "积分";

					// Each grade entry is read as having at least two awards: the first is a
					// fraction shown as a percentage (0.1 shows as "+10%") and the second is a
					// plain count.
					UIInfo.GradeAwardNode gradeAward1 = new UIInfo.GradeAwardNode(gradeNode.Award[0] as Hashtable);
					UIInfo.GradeAwardNode gradeAward2 = new UIInfo.GradeAwardNode(gradeNode.Award[1] as Hashtable);
					mAwardIcon1.spriteName = "add_gold";
					mAwardLab1.text = "结算+" + (float.Parse(gradeAward1.Number) * 100) + "%";
					mAwardIcon2.spriteName = "gold_icon";
					mAwardLab2.text = "x" + gradeAward2.Number;
					break;
				}
			}
		}
	}

	//设置进度
	public void setProgress(float _fillAmount){
		// Zero or negative time leaves the bar untouched, and a hidden bar (the record-tip case)
		// is never updated. Otherwise the fraction is time / 6, so 3 seconds gives 0.5.
		if(_fillAmount <= 0){
			return;
		}
		if(mFillSp == null || !mFillSp.gameObject.activeSelf){
			return;
		}
		mFillSp.sliderValue = (_fillAmount/6.0f);
	}
	
	public void closeView(){
		// Clears the revive count before handing control to the settlement view.
		GameController.SharedInstance.mReviveCount = 0;
		MHUIManager.mSharedInstance.showReviveView(false);
		MHUIManager.mSharedInstance.showSettlementView();
	}
	
	//复活点击
	public void reviveClick(){
		// Coin path: pauses the countdown, takes one coin by rewriting the string count, hides the
		// view, and resurrects only if a safe spot is found. The game-over flags are cleared only
		// in that case.
		if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) >= 1){
			mIsShowBuyReviveDialog = true;
			PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = (string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) - 1));
			MHUIManager.mSharedInstance.showReviveView(false);
			//复活
			if(GamePlayer.SharedInstance.MovePlayerToNextSafeSpot()){
				GamePlayer.SharedInstance.Resurrect();
				GameController.SharedInstance.IsHandlingEndGame = false;
				GameController.SharedInstance.IsGameOver = false;
			}
			Umeng.GA.Use("复活币",1,0);
		}else{
			// Pay path: pauses the countdown and refills the bar to 6 seconds, so the bar reads
			// full while the payment runs.
			mIsShowBuyReviveDialog = true;
			//还原增加wait进度
			mTimeSinceCountdownStarted = 6.0f;
			//更新进度
			setProgress(mTimeSinceCountdownStarted);
			
			// Channel "0" skips any store and credits the revive at once.
			if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")){
				editorPaySuccess();
				return;
			}
			//真机购买
			if(MHConstant.mUMENG_APP_CHANNEL.Equals("10")){
				string items = ((int)MHStoreList.checkItemTypes("0")) + string.Empty;
				// The GameObject name and a method name are handed to the native side as the
				// callback target. On channel "10" the named callback is sendTo360Order, which
				// starts the bill-number exchange; other channels name androidPaySuccess directly.
				UnityCallAndroid.getInstance().payFor360(items,name,"androidPaySuccess","sendTo360Order");
			}else{
				string items = ((int)MHStoreList.checkItemTypes("0")) + string.Empty;
				UnityCallAndroid.getInstance().pay(items,name,"androidPaySuccess");
			}
		}
		Umeng.Analytics.Event("复活按钮");
	}

	public void iphonePaySuccess(string _order){
		// Stops the 30-second timeout and spinner that addIOSPayLoading started, before crediting
		// the revive.
		CancelInvoke("cancelIOSPay");
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
		Umeng.GA.Pay(3,int.Parse(MHConstant.mUMENG_APP_CHANNEL),"复活",1,0);
		float sPayment = PlayerPrefs.GetFloat("sms_payment",0.0f);
		// A negative stored total is treated as zero before adding. This path adds 3.0 where the
		// Android and editor paths add 2.0, so a stored 4 becomes 7 here.
		if(sPayment <= 0){
			sPayment = 0;
		}
		float tempPayment = sPayment + 3.0f;
		PlayerPrefs.SetFloat("sms_payment", tempPayment);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		MHUIManager.mSharedInstance.showReviveView(false);
		//复活
		if(GamePlayer.SharedInstance.MovePlayerToNextSafeSpot()){
			GamePlayer.SharedInstance.Resurrect();
			GameController.SharedInstance.IsHandlingEndGame = false;
			GameController.SharedInstance.IsGameOver = false;
		}
	}
	
	public void cancelIOSPay(){
		CancelInvoke("cancelIOSPay");
		// Shows a failure tip that drifts upward. The fades call destory on this object when done,
		// which hides the tip again.
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买失败！",true,200);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject,null,string.Empty,new Vector3(0,-10,-30),new Vector3(0,10,-30),2.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject,this.gameObject,"destory",new Color(1,1,1,1),new Color(1,1,1,0),3.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject,this.gameObject,"destory",new Color(1,1,1,1),new Color(1,1,1,0),2.0f);
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
	}
	
	public void addIOSPayLoading(){
		// Clears any earlier timeout and spinner, so repeated calls restart a single 30-second
		// window. cancelIOSPay then reports failure unless iphonePaySuccess cancels it first.
		CancelInvoke("cancelIOSPay");
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
		RotateLoadingControl.getInstance.addWithKey(this.gameObject,SendPro.mIOS_PAY_ID,new Vector3(0,0,-20));
		Invoke("cancelIOSPay",30.0f);
	}
	
	public void androidPaySuccess(){
		Umeng.GA.Pay(2,int.Parse(MHConstant.mUMENG_APP_CHANNEL),"复活",1,0);
		float sPayment = PlayerPrefs.GetFloat("sms_payment",0);
		if(sPayment <= 0){
			sPayment = 0;
		}
		float tempPayment = sPayment + 2.0f;
		PlayerPrefs.SetFloat("sms_payment", tempPayment);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		MHUIManager.mSharedInstance.showReviveView(false);
		//复活
		if(GamePlayer.SharedInstance.MovePlayerToNextSafeSpot()){
			GamePlayer.SharedInstance.Resurrect();
			GameController.SharedInstance.IsHandlingEndGame = false;
			GameController.SharedInstance.IsGameOver = false;
		}
	}
	
	/// <summary>
	/// Same crediting as androidPaySuccess, but without the payment analytics call.
	/// </summary>
	public void editorPaySuccess(){
		float sPayment = PlayerPrefs.GetFloat("sms_payment",0);
		if(sPayment <= 0){
			sPayment = 0;
		}
		float tempPayment = sPayment + 2.0f;
		PlayerPrefs.SetFloat("sms_payment", tempPayment);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		MHUIManager.mSharedInstance.showReviveView(false);
		//复活
		if(GamePlayer.SharedInstance.MovePlayerToNextSafeSpot()){
			GamePlayer.SharedInstance.Resurrect();
			GameController.SharedInstance.IsHandlingEndGame = false;
			GameController.SharedInstance.IsGameOver = false;
		}
	}
	
	//显示购买成功标签
	public void showBuyTips(){
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！",true,250);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject,null,string.Empty,new Vector3(0,-10,-20),new Vector3(0,10,-20),2.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject,this.gameObject,"destory",new Color(1,1,1,1),new Color(1,1,1,0),3.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject,this.gameObject,"destory",new Color(1,1,1,1),new Color(1,1,1,0),2.0f);
	}
	
	public void destory(){
		MHUIManager.mSharedInstance.showRewardsTips(string.Empty,false,320);
	}
	
	//发送订单号到服务器
	public void sendTo360Order(){
		string userId = PlayerPrefs.GetString("only_user_id",string.Empty);
		com.cysato.game.balala3d.protoc.RequestCommand _command = new com.cysato.game.balala3d.protoc.RequestCommand();
		com.cysato.game.balala3d.protoc.Header header = new com.cysato.game.balala3d.protoc.Header();
		header.access_key = userId;
		header.reqCode = SendPro.m360_PAY_ID;
		header.channel = MHConstant.mUMENG_APP_CHANNEL;
		_command.header = header;
		
		byte[] requestData = MHTool.protobufEncode<com.cysato.game.balala3d.protoc.RequestCommand>(_command);
		// Decodes the encoded request back into a RequestCommand, which is passed to the request
		// object along with the raw bytes.
		com.cysato.game.balala3d.protoc.RequestCommand resp = MHTool.protobufDecode<com.cysato.game.balala3d.protoc.RequestCommand>(requestData);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<com.cysato.game.balala3d.protoc.RequestCommand,
			com.cysato.game.balala3d.protoc.ResponseQihooBillNo>(requestData, this, this.sendTo360Order, this.receiveFrom360Order,
			                                                     MHConstant.mSERVER_URL, SendPro.m360_PAY_ID, true, resp));
		// This spinner stays up until receiveFrom360Order removes it under the same key.
		RotateLoadingControl.getInstance.addWithKey(this.gameObject,SendPro.m360_PAY_ID,new Vector3(0,0,-20));
	}
	
	//接到购买360订单号提示，进行购买
	public void receiveFrom360Order(object _object){
		com.cysato.game.balala3d.protoc.ResponseQihooBillNo response = _object as com.cysato.game.balala3d.protoc.ResponseQihooBillNo;
		
		//保存订单号
		mOrder = response.qihooBillNo;
		
		com.cysato.game.balala3d.protoc.Header header = GameController.SharedInstance.mHeader as com.cysato.game.balala3d.protoc.Header;
		// Saves the access key from the game controller's shared header as the user id, then reads
		// it back for the pay call.
		PlayerPrefs.SetString("only_user_id",header.access_key);
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);
		//购买金币
		string user_Id = PlayerPrefs.GetString("only_user_id",string.Empty);
		string items = ((int)MHStoreList.checkItemTypes("0")) + string.Empty;
		// Passes the stored bill number and names sendToCheck360Order as the callback that runs
		// after the payment.
		UnityCallAndroid.getInstance().do360Pay("复活",items,"2",user_Id,user_Id,mOrder,name,"sendToCheck360Order");
	}
	
	//发送查询360订单充值是否成功
	public void sendToCheck360Order(){
		// Records the order as "0" in the shared order table before asking the server for its
		// status; only status "1" removes it.
		MHUIManager.mSharedInstance.m360OrderTable[mOrder] = "0";
		string userId = PlayerPrefs.GetString("only_user_id",string.Empty);
		com.cysato.game.balala3d.protoc.RequestCommand _command = new com.cysato.game.balala3d.protoc.RequestCommand();
		com.cysato.game.balala3d.protoc.Header header = new com.cysato.game.balala3d.protoc.Header();
		header.access_key = userId;
		header.reqCode = SendPro.m360_PAY_CHECK_ID;
		header.channel = MHConstant.mUMENG_APP_CHANNEL;
		com.cysato.game.balala3d.protoc.RequestBillStatus _requestBillStatus = new com.cysato.game.balala3d.protoc.RequestBillStatus();
		_requestBillStatus.billNo = mOrder;
		_command.header = header;
		_command.requestBillStatus = _requestBillStatus;
		
		byte[] requestData = MHTool.protobufEncode<com.cysato.game.balala3d.protoc.RequestCommand>(_command);
		com.cysato.game.balala3d.protoc.RequestCommand resp = MHTool.protobufDecode<com.cysato.game.balala3d.protoc.RequestCommand>(requestData);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<com.cysato.game.balala3d.protoc.RequestCommand,
			com.cysato.game.balala3d.protoc.ResponseBillStatus>(requestData, this, this.sendToCheck360Order, this.receiveFromCheck360Order,
			                                                    MHConstant.mSERVER_URL, SendPro.m360_PAY_CHECK_ID, true, resp));
		RotateLoadingControl.getInstance.addWithKey(this.gameObject,SendPro.m360_PAY_CHECK_ID,new Vector3(0,0,-20));
	}
	
	//接到360订单查询后的回调
	public void receiveFromCheck360Order(object _object){
		com.cysato.game.balala3d.protoc.ResponseBillStatus response = _object as com.cysato.game.balala3d.protoc.ResponseBillStatus;
		// Only "1" credits the revive: the order leaves the table, the rest of the table is saved
		// as JSON under "360_order", and androidPaySuccess runs. Every other status leaves the
		// order recorded, and all cases drop the spinner.
		switch(response.status){
		case "1":
			MHUIManager.mSharedInstance.m360OrderTable.Remove(mOrder);
			string value = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
			PlayerPrefs.SetString("360_order",value);
			androidPaySuccess();
			break;
		case "0":
			//等待支付
			break;
		case "-1":
			//编号不存在
			break;
		case "-2":
			break;
		default:
			break;
		}
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_CHECK_ID);
	}
}
