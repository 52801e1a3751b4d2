/*
 * Shows the first-charge gift dialog and grants its bundle once a payment is confirmed. init picks
 * the visible close button from the header's giftSwitch and restyles the price label and button
 * for some channel values. buyFirstCharge routes by channel: a local grant, the payFor360 chain
 * (sendTo360Order, receiveFrom360Order, native pay, sendToCheck360Order,
 * receiveFromCheck360Order), or the generic native pay that calls androidPaySuccess back by name.
 * iOS results arrive in iphonePaySuccess, and the server verifies them before iphoneGiveAwards
 * runs. mOrder carries the current order id from each request to the handler of its response.
 */
using UnityEngine;
using System.Collections;
using com.cysato.game.balala3d.protoc;
using System.Collections.Generic;

public class MHUIFirstChargeDialog : MHGameObject {
	
	public GameObject mMiddlePanel;
	public MHButtonAnimate mBuyBtnAni;
	
	/// <summary>
	/// Set by iphonePaySuccess from the receipt's second part and sent to the server as
	/// sanbox_open.
	/// </summary>
	private bool mIsSanBox = false;
	/// <summary>
	/// The current order id: the iOS receipt's first part or the bill number returned for a 360
	/// order. The check request and the pending-order tables are keyed by it.
	/// </summary>
	private string mOrder = string.Empty;
	
	/// <summary>
	/// Non-null only while the dialog is enabled, so enabling it again does not add a second task.
	/// </summary>
	private TimerTask mTimerTask;
	
	public GameObject mCloseBtn;
	public GameObject mClose2Btn;
	public GameObject mClose3Btn;
	
	public UILabel mPriceLab;
	
	public UISprite mBtnSp;

	/** 初始化 */
	public void init(){
		
		Header _header = GameController.SharedInstance.mHeader as Header;
		// Stays empty when there is no header or no giftSwitch, which falls through to the default
		// branch.
		string switchNum = string.Empty;
		if(_header != null && _header.giftSwitch != null){
			switchNum = _header.giftSwitch;
		}
		
		// Exactly one close button is shown: "1" shows mClose2Btn, "2" shows mClose3Btn, and any
		// other value shows mCloseBtn.
		if(switchNum.Equals("1")){
			if(mCloseBtn != null)
				
				NGUITools.SetActive(mCloseBtn, false);
			if(mClose2Btn != null){
				NGUITools.SetActive(mClose2Btn, true);
			}
			if(mClose3Btn != null){
				NGUITools.SetActive(mClose3Btn, false);
			}
		}else if(switchNum.Equals("2")){
			if(mCloseBtn != null){
				NGUITools.SetActive(mCloseBtn, false);
			}
			if(mClose2Btn != null){
				NGUITools.SetActive(mClose2Btn, false);
			}
			if(mClose3Btn != null){
				NGUITools.SetActive(mClose3Btn, true);
			}
		}else{
			if(mCloseBtn != null){
				NGUITools.SetActive(mCloseBtn, true);
			}
			if(mClose2Btn != null){
				NGUITools.SetActive(mClose2Btn, false);
			}
			if(mClose3Btn != null){
				NGUITools.SetActive(mClose3Btn, false);
			}
			
			// Channel "5" gets the restyle only in this default branch. Channels "6" and "7" below
			// get it whatever giftSwitch is.
			if(MHConstant.mUMENG_APP_CHANNEL.Equals("5")){
				// 255f/255f is 1, so the label turns white and is scaled to 30 by 30.
				mPriceLab.color = new Color(255f/255f, 255f/255f, 255f/255f);
				mPriceLab.transform.localScale = new Vector3(30f, 30f, 1f);
			}
			
		}
		
		if(MHConstant.mUMENG_APP_CHANNEL.Equals("6")){
			mPriceLab.color = new Color(255f/255f, 255f/255f, 255f/255f);
			mPriceLab.transform.localScale = new Vector3(30f, 30f, 1f);
		}else if(MHConstant.mUMENG_APP_CHANNEL.Equals("7")){
			mPriceLab.color = new Color(255f/255f, 255f/255f, 255f/255f);
			mPriceLab.transform.localScale = new Vector3(30f, 30f, 1f);
		}
		
		// Only channel "7" also swaps the buy button sprite.
		if(MHConstant.mUMENG_APP_CHANNEL.Equals("7")){
			mBtnSp.spriteName = "buy_btn_3";
		}
		
	}
	
	void OnEnable(){
		MHAnimate.scaleTo(mMiddlePanel, null, string.Empty, new Vector3(0.8f, 0.8f, 1f), new Vector3(1f, 1f, 1f), 0.5f, UITweener.Method.BounceIn);
		
		// The task calls updateBtnAni, which replays the buy-button animation, and OnDisable
		// removes it.
		if(mTimerTask == null){
			mTimerTask = new TimerTask(gameObject, updateBtnAni, 2f, -1, null);
			TimerController.getInstance.addTimerTask(mTimerTask);
		}
	}
	
	void OnDisable(){
		if(mTimerTask != null)
		{
			TimerController.getInstance.removeTimerTask(mTimerTask);
			mTimerTask = null;
		}
	}
	
	/** 按钮动画 */
	public void updateBtnAni(object _obj){
		if(mBuyBtnAni != null){
			mBuyBtnAni.begin();
		}
	}
	
	/** 购买 */ 
	public void buyFirstCharge(){
		// Channel "0" skips every native payment and grants the bundle at once through
		// editorPaySuccess.
		if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")){
			editorPaySuccess();
			return;
		}
		
		if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")){
			editorPaySuccess();
		}else if(MHConstant.mUMENG_APP_CHANNEL.Equals("10")){
			//360
			string _type = ((int)MHStoreList.checkItemTypes("5")).ToString();
			// This starts the 360 chain. The native side gets this object's name,
			// "androidPaySuccess" and "sendTo360Order" as callback names.
			UnityCallAndroid.getInstance().payFor360(_type, gameObject.name, "androidPaySuccess", "sendTo360Order");
			
		}else{
			string _type = ((int)MHStoreList.checkItemTypes("5")).ToString();
			// The item type comes from checkItemTypes("5"), and "androidPaySuccess" is named as
			// the callback on this object.
			UnityCallAndroid.getInstance().pay(_type, gameObject.name, "androidPaySuccess");
		}
	}
	
	/** 测试 购买成功 */
	public void editorPaySuccess(){
		// The running payment total kept in PlayerPrefs is clamped at zero before the 6 is added.
		// For example, a stored 12 becomes 18, and a stored -3 becomes 0 and then 6.
		float paymentValue = PlayerPrefs.GetFloat("sms_payment",0);
		if(paymentValue <= 0)
			paymentValue = 0;	
		
		float moneyValue = paymentValue + float.Parse(string.Empty + 6);
			PlayerPrefs.SetFloat("sms_payment", moneyValue);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		
		// Gold is kept as a string, so it is parsed, increased and written back. If character
		// "5004" is owned, gold 500 becomes 12188 (500+10000+888+800). If it is not owned, gold
		// becomes 11388 and 8 fragments are added instead.
		if ((PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"] as Hashtable)["isHad"].ToString().Equals("1")) {
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 10000 + 888 + 800);
		}else{
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 10000 + 888);
			PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment) + 8);
			// The fragments unlock the character once they reach 15. For example, 7 fragments plus
			// 8 makes 15, which marks "5004" as owned.
			if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment) >= 15){
				(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"] as Hashtable)["isHad"] = "1";	
			}
		}
		
		PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + 2);
		// Random.Range with ints returns 0 to 99, so each wing type has a 50 of 100 chance of
		// getting the +3.
		int _randomNum = Random.Range(0, 100);
		if (_randomNum < 50) {
			PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + 3);
		} else {
			PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + 3);
		}
		PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + 2);
		// Setting buyFirstCharge to "1" marks the gift as bought in player data before the data is
		// saved.
		PlayerInfoData.getInstance.mPlayerInfoNode.buyFirstCharge = "1";
		
		PlayerInfoData.getInstance.savePlayerInfo();
		
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200f);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10f, -20f), new Vector3(0, 10f, -20f), 2f);
		// Both fades pass this object and "destory" as the callback, and destory hides the tip
		// again.
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
			
		MHUIManager.mSharedInstance.mRankListView.mRankListMyView.updateBtn();
		// Updating the rank-list button and then closing runs after the grant has been saved.
		close();
	}
	
	public void destory(){
		// The callback name passed to fadeTo points here. It hides the rewards tip.
		MHUIManager.mSharedInstance.showRewardsTips(string.Empty, false, 320f);
	}

	/** 购买成功 */
	public void androidPaySuccess(){
		
		double price = 6.0;
		
		// The channel constant must be a decimal integer string, because int.Parse throws a
		// FormatException otherwise.
		int currency = int.Parse(MHConstant.mUMENG_APP_CHANNEL);
		string goodId = "畅玩礼包";
		int quantity = 1;
		double cost = 6.0;
		
		// Reports the purchase to Umeng analytics: a price and cost of 6 for one "畅玩礼包". The grant
		// that follows matches editorPaySuccess.
		Umeng.GA.Pay(price, currency, goodId, quantity, cost);
		
		float paymentValue = PlayerPrefs.GetFloat("sms_payment",0);
		if(paymentValue <= 0)
			paymentValue = 0;	
		
		// The double price 6.0 becomes "6" as text and is parsed back to add 6 to the stored
		// total.
		float moneyValue = paymentValue + float.Parse(string.Empty + price);
			PlayerPrefs.SetFloat("sms_payment", moneyValue);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		
		if((PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"] as Hashtable)["isHad"].ToString().Equals("1")){
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 10000 + 888 + 800);
		}else{
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 10000 + 888);
			PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment) + 8);
			if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment) >= 15){
				(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"] as Hashtable)["isHad"] = "1";	
			}
		}
		
		PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + 2);
		int _randomNum = Random.Range(0, 100);
		if(_randomNum < 50){
			PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + 3);
		}else{
			PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + 3);
		}
		PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + 2);
		PlayerInfoData.getInstance.mPlayerInfoNode.buyFirstCharge = "1";
		
		PlayerInfoData.getInstance.savePlayerInfo();
		
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200f);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10f, -20f), new Vector3(0, 10f, -20f), 2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
			
		MHUIManager.mSharedInstance.mRankListView.mRankListMyView.updateBtn();
		close();
		
	}
	
	/** ios 支付返回 */
	public void iphonePaySuccess(string _IOSOrderId){
		// The 30-second timeout and the loading indicator from addIOSPayLoading are cleared first,
		// so cancelIOSPay cannot fire on a result that already arrived.
		CancelInvoke("cancelIOSPay");
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
		
		// The string must have at least two '&'-separated parts: the receipt goes into mOrder, and
		// a second part containing "Sandbox" sets the sandbox flag.
		string[] _strArr = _IOSOrderId.Split('&');
		mOrder = _strArr[0];
		
		if(_strArr[1].Contains("Sandbox")){
			mIsSanBox = true;
		}else{
			mIsSanBox = false;
		}
		
		sendToCheckIOSOrder();
	}
	
	/** 取消ios 支付 */
	public void cancelIOSPay(){
		// Fires 30 seconds after addIOSPayLoading unless iphonePaySuccess or another
		// addIOSPayLoading cancels it first. It shows a failure tip and removes the loading
		// indicator.
		CancelInvoke("cancelIOSPay");
		
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买失败！", true, 200f);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10f, -30f), new Vector3(0, 10f, -30f), 2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
		
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
	}
	
	/** 添加ios 支付加载 */
	public void addIOSPayLoading(){
		// Clearing any earlier timeout and indicator first keeps just one of each, even if this is
		// called again.
		CancelInvoke("cancelIOSPay");
		
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0, 0, -20f));
		Invoke("cancelIOSPay", 30);
	}
	
	/** ios 购买成功 */
	public void iphoneGiveAwards(){
		
		// This is reached only from receiveFromCheckIOSOrder on code 1000. It grants the same
		// bundle and analytics event as androidPaySuccess.
		double price = 6.0;
		
		int currency = int.Parse(MHConstant.mUMENG_APP_CHANNEL);
		string goodId = "畅玩礼包";
		int quantity = 1;
		double cost = 6.0;
		
		Umeng.GA.Pay(price, currency, goodId, quantity, cost);
		
		float paymentValue = PlayerPrefs.GetFloat("sms_payment",0);
		if(paymentValue <= 0)
			paymentValue = 0;	
		
		float moneyValue = paymentValue + float.Parse(string.Empty + price);
			PlayerPrefs.SetFloat("sms_payment", moneyValue);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		
		if((PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"] as Hashtable)["isHad"].ToString().Equals("1")){
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 10000 + 888 + 800);
		}else{
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 10000 + 888);
			PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment) + 8);
			if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment) >= 15){
				(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"] as Hashtable)["isHad"] = "1";	
			}
		}
		
		PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + 2);
		int _randomNum = Random.Range(0, 100);
		if(_randomNum < 50){
			PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + 3);
		}else{
			PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + 3);
		}
		PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + 2);
		PlayerInfoData.getInstance.mPlayerInfoNode.buyFirstCharge = "1";
		
		PlayerInfoData.getInstance.savePlayerInfo();
		
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200f);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10f, -20f), new Vector3(0, 10f, -20f), 2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
			
		MHUIManager.mSharedInstance.mRankListView.mRankListMyView.updateBtn();
		close();
	}
	
	/** 关闭 */
	public void close(){
		MHUIManager.mSharedInstance.showFirstChargeDialog(false);
	}
	
	
	/** 发送到 360 支付 */
	public void sendTo360Order(){
		// The user key is read from PlayerPrefs and may be empty. The request header holds only
		// the key, the request code and the channel.
		string _key = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand requestCommand = new RequestCommand();
		Header header = new Header{ access_key = _key, reqCode = SendPro.m360_PAY_ID , channel = MHConstant.mUMENG_APP_CHANNEL};
		
		requestCommand.header = header;
		
		// The command is encoded and decoded back into a copy, and both the copy and the bytes go
		// to the request. This method and receiveFrom360Order are passed with them.
		byte[] _data = MHTool.protobufEncode(requestCommand);
		RequestCommand _requestDemo = MHTool.protobufDecode<RequestCommand>(_data);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseQihooBillNo>(_data, this, sendTo360Order, receiveFrom360Order, MHConstant.mSERVER_URL, SendPro.m360_PAY_ID, true, _requestDemo));
		
		
		// The indicator is keyed by m360_PAY_ID, and receiveFrom360Order removes it.
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_ID, new Vector3(0, 0, -20f));
	}

	
	/** 接受到360 支付订单 */
	public void receiveFrom360Order(object _object){
		ResponseQihooBillNo _responsePro = _object as ResponseQihooBillNo;
		// Keeps the returned bill number so that the native pay call and the later status check
		// use the same order.
		mOrder = _responsePro.qihooBillNo;
		
		Header _header = GameController.SharedInstance.mHeader as Header;
		// Copies the header's access_key into "only_user_id". It is read back immediately as both
		// key arguments of do360Pay.
		PlayerPrefs.SetString("only_user_id", _header.access_key);
		
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);
		
		string _key = PlayerPrefs.GetString("only_user_id", string.Empty);
		string _type = ((int)MHStoreList.checkItemTypes("5")).ToString();
		// Price "6" is sent as text. The native side is told to call sendToCheck360Order on this
		// object afterwards.
		UnityCallAndroid.getInstance().do360Pay("畅玩礼包", _type, "6", _key, _key, mOrder, gameObject.name, "sendToCheck360Order");
	}
	
	/** 发送到360查询 */
	public void sendToCheck360Order(){
		// The order is listed as pending with the value "5" before asking the server. Only a
		// status "1" response removes it.
		MHUIManager.mSharedInstance.m360OrderTable[mOrder] = "5";
		
		
		string _key = PlayerPrefs.GetString("only_user_id",string.Empty);
		RequestCommand requestCommand = new RequestCommand();
		Header header = new Header{ access_key = _key, reqCode = SendPro.m360_PAY_CHECK_ID , channel = MHConstant.mUMENG_APP_CHANNEL};
		RequestBillStatus _requestBillStatus = new RequestBillStatus{ billNo = mOrder};
		
		requestCommand.header = header;
		requestCommand.requestBillStatus = _requestBillStatus;
		
		byte[] _data = MHTool.protobufEncode(requestCommand);
		RequestCommand _requestDemo = MHTool.protobufDecode<RequestCommand>(_data);
		// The bill status request carries mOrder as billNo. Its answer arrives in
		// receiveFromCheck360Order.
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseBillStatus>(_data, this, sendToCheck360Order, receiveFromCheck360Order, MHConstant.mSERVER_URL, SendPro.m360_PAY_CHECK_ID, true, _requestDemo));
		
		
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_CHECK_ID, new Vector3(0, 0, -20f));
	}
	
	/** 接受到360查询订单 */
	public void receiveFromCheck360Order(object _object){
		ResponseBillStatus _responsePro = _object as ResponseBillStatus;
		// Only status "1" does anything: it removes the order, saves the remaining pending table
		// as JSON under "360_order", and grants the bundle.
		switch(_responsePro.status){
			case "1" : 
				MHUIManager.mSharedInstance.m360OrderTable.Remove(mOrder);
				string _json = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
				PlayerPrefs.SetString("360_order", _json);
				
				androidPaySuccess();
			break;
				
			// On statuses "0", "-1", "-2" and any other value, the order stays pending in memory
			// and the only action is removing the loading indicator below.
			case "0" :
				break;
				
			case "-1" :
				break;
				
			case "-2" :
				break;
				
			default:
				break;
		}
		
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_CHECK_ID);
	}
	
	
	/** 发送到 检查iOS 支付 */
	public void sendToCheckIOSOrder(){
		// Records the receipt as pending before the server check. It stays there until code 1000
		// or 2001 removes it.
		MHUIManager.mSharedInstance.mIOSOrderTable[mOrder] = "5";
		
		string _key = PlayerPrefs.GetString("only_user_id",string.Empty);
		RequestCommand requestCommand = new RequestCommand();
		Header header = new Header{ access_key = _key, reqCode = SendPro.mIOS_PAY_ID , channel = MHConstant.mUMENG_APP_CHANNEL};
		// The whole receipt string is sent with the sandbox flag parsed in iphonePaySuccess.
		RequestIosPayCheckCommand _requestIosPayCheckCommand = new RequestIosPayCheckCommand{ transactionReceipt = mOrder, sanbox_open = mIsSanBox};
		
		requestCommand.header = header;
		requestCommand.requestIosPayCheckCommand = _requestIosPayCheckCommand;
		
		byte[] _data = MHTool.protobufEncode(requestCommand);
		RequestCommand _requestDemo = MHTool.protobufDecode<RequestCommand>(_data);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseIosPayCheckCommand>(_data, this, sendToCheckIOSOrder, receiveFromCheckIOSOrder, MHConstant.mSERVER_URL, SendPro.mIOS_PAY_ID, true, _requestDemo));
		
		
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0, 0, -20f));
	}
	
	/** 接受到检查iOS 支付订单 */
	public void receiveFromCheckIOSOrder(object _object){
		ResponseIosPayCheckCommand _responsePro = _object as ResponseIosPayCheckCommand;
		// Code 1000 removes the order, saves the remaining table under "ios_order" and grants the
		// bundle. Code 1001 shows a wait tip and leaves the order pending.
		switch(_responsePro.resultCode.code){
		case 1000 : 
			MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			string _json = MHJson.jsonEncode(MHUIManager.mSharedInstance.mIOSOrderTable);
			PlayerPrefs.SetString("ios_order", _json);
			
			iphoneGiveAwards();
			break;
				
			case 1001 :
					MHUIManager.mSharedInstance.showRewardsTips("[00ff00]等待验证订单！", true, 200f);
					MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10f, -30f), new Vector3(0, 10f, -30f), 2f);
					MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
					MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
					break;
				
			case 2001 :
					// Code 2001 removes the order from the in-memory table without saving it
					// again, clears mOrder and shows a tip.
					MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			
					mOrder = string.Empty;
					MHUIManager.mSharedInstance.showRewardsTips("[00ff00]商品不存在！", true, 200f);
					MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10f, -30f), new Vector3(0, 10f, -30f), 2f);
					MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
					MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
				break;
			
			default :
				break;
		}
		
		// Runs after every code, including unknown ones, so the loading indicator never stays up
		// once a response has been handled.
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
	}
}
