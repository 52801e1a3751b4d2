/*
 * Runs the purchase flow for one gold pack in the buy-gold dialog, choosing a path by the channel
 * string. Channel "0" credits at once. Channel "10" opens the 360 payment and gets a bill number
 * from the game server. Other channels call the Android pay bridge. On iOS, iphonePaySuccess
 * receives a receipt that the server must verify before gold is granted. Each success path adds
 * the price to the "sms_payment" total, reports it, adds the gold to the saved player info, hides
 * the dialog and unpauses.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.cysato.game.balala3d.protoc;

/// <summary>
/// 商店购买金币的对话框条目
/// </summary>
public class MHUIBuyGoldItem : MHGameObject
{	
	/// <summary>
	/// Set by the dialog before initItem; the buy, credit and order methods read Id, Number and
	/// PriceRMB from it.
	/// </summary>
	public UIInfo.GoldStoreItemNode mGoldStoreItemNode;
	
	public UILabel mGoldNumberLab;
	
	public UILabel mGoldPriceLab;
	
	/// <summary>
	/// Order or receipt id kept between the send and receive steps, and the key used in the UI
	/// manager's pending order tables.
	/// </summary>
	string mOrder = string.Empty;

	/// <summary>
	/// Whether the iOS receipt came from the sandbox; sent to the server alongside the receipt.
	/// </summary>
	bool mIsSanBox = false;

	public void initItem(){
		mGoldNumberLab.text = mGoldStoreItemNode.Number;
		mGoldPriceLab.text = mGoldStoreItemNode.PriceRMB + "元";
	}

	/// <summary>
	/// 玩家购买商品
	/// </summary>
	public void buyGold(){
		// Channel "0" skips every payment SDK and credits the gold straight away.
		if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")){
			editorPaySuccess();
			return;
		}else if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")){
			editorPaySuccess();
			
		}else if(MHConstant.mUMENG_APP_CHANNEL.Equals("10")){//360渠道
			//商品ID
			string storeItemId = ((int)MHStoreList.checkItemTypes(mGoldStoreItemNode.Id)).ToString();
			UnityCallAndroid.getInstance().payFor360(storeItemId, gameObject.name, "androidPaySuccess", "sendTo360Order");
		}else{//正常AN渠道
			//商品ID
			string storeItemId = ((int)MHStoreList.checkItemTypes(mGoldStoreItemNode.Id)).ToString();
			UnityCallAndroid.getInstance().pay(storeItemId, gameObject.name, "androidPaySuccess");
		}
	}
    
	public void editorPaySuccess(){
		// The spend total defaults to 0, and a negative stored value is clamped to 0 before the
		// price is added. For example, a stored 6 plus a price of "12" stores 18.
		float sumRMB = PlayerPrefs.GetFloat("sms_payment",0);
		if(sumRMB <= 0){
			sumRMB = 0;
		}
		float nowRMB = sumRMB + float.Parse(mGoldStoreItemNode.PriceRMB);
		PlayerPrefs.SetFloat("sms_payment",nowRMB);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		
		// Gold is kept as a string, so it is parsed, summed and written back. A non-numeric value
		// makes int.Parse throw before the player info is saved, though the spend total is already
		// written by then.
		PlayerInfoData.getInstance.mPlayerInfoNode.gold = ""+(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(mGoldStoreItemNode.Number));
		PlayerInfoData.getInstance.savePlayerInfo();
		MHUIManager.mSharedInstance.mUsePropView.showBuyGoldDialog(false);
        UIManagerOz.SharedInstance.Unpause();
	}
    
	
	public void androidPaySuccess(){
		// Reports the purchase to Umeng analytics with price, channel number and gold amount; the
		// channel string must parse as an int.
		Umeng.GA.Pay (double.Parse (mGoldStoreItemNode.PriceRMB), int.Parse (MHConstant.mUMENG_APP_CHANNEL), double.Parse (mGoldStoreItemNode.Number));
		
		float sumRMB = PlayerPrefs.GetFloat("sms_payment",0);
		if(sumRMB <= 0){
			sumRMB = 0;
		}
		float nowRMB = sumRMB + float.Parse(mGoldStoreItemNode.PriceRMB);
		PlayerPrefs.SetFloat("sms_payment",nowRMB);
		MHUIManager.mSharedInstance.sendToSMSPayment();

		PlayerInfoData.getInstance.mPlayerInfoNode.gold = ""+(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(mGoldStoreItemNode.Number));
		PlayerInfoData.getInstance.savePlayerInfo();
		MHUIManager.mSharedInstance.mUsePropView.showBuyGoldDialog(false);
        UIManagerOz.SharedInstance.Unpause();
	}
	
	/// <summary>
	/// Named as the fade callback in the failure and status tips below; it hides the rewards tip.
	/// </summary>
	public void destory(){
		MHUIManager.mSharedInstance.showRewardsTips(string.Empty, false, 320f);
	}
	
	/// <summary>
	/// Expects "order&amp;environment", where a second part containing "Sandbox" marks a sandbox
	/// receipt. The 30 s timeout set in addIOSPayLoading is cancelled first. A string without
	/// '&amp;' makes ss[1] throw.
	/// </summary>
	public void iphonePaySuccess(string _IOSOrderId){
		CancelInvoke("cancelIOSPay");
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
		
		string[] ss = _IOSOrderId.Split('&');
		mOrder = ss[0];
		if(ss[1].Contains("Sandbox")){
			mIsSanBox = true;
		}else{
			mIsSanBox = false;
		}
		sendToCheckIOSOrder();
	}
	
	/// <summary>
	/// Timeout path reached through Invoke. It shows a failure tip that drifts up 20 units while
	/// its label and background fade out, then removes the spinner.
	/// </summary>
	public void cancelIOSPay(){
		CancelInvoke("cancelIOSPay");
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买失败！", true, 200);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject,null,string.Empty,new Vector3(0f,-10f,-30f),new Vector3(0f,10f,-30f),2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject,gameObject,"destory",new Color(1f,1f,1f,1f),new Color(1f,1f,1f,0f),3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject,gameObject,"destory",new Color(1f,1f,1f,1f),new Color(1f,1f,1f,0f),2f);
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
	}
	
	/// <summary>
	/// Clears any earlier timer and spinner first, so only one 30 s timeout is pending at a time.
	/// If iphonePaySuccess is not called within 30 s, cancelIOSPay runs.
	/// </summary>
	public void addIOSPayLoading(){
		CancelInvoke("cancelIOSPay");
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID,new Vector3(0f,0f,-20f));
		Invoke("cancelIOSPay", 30);
	}
	
	public void iphoneGiveAwards(){
		// Same credit steps as androidPaySuccess, reached only after the server accepts the iOS
		// receipt with code 1000.
		Umeng.GA.Pay (double.Parse (mGoldStoreItemNode.PriceRMB), int.Parse (MHConstant.mUMENG_APP_CHANNEL), double.Parse (mGoldStoreItemNode.Number));
		
		float sumRMB = PlayerPrefs.GetFloat("sms_payment",0);
		if(sumRMB <= 0){
			sumRMB = 0;
		}
		float nowRMB = sumRMB + float.Parse(mGoldStoreItemNode.PriceRMB);
		PlayerPrefs.SetFloat("sms_payment",nowRMB);
		MHUIManager.mSharedInstance.sendToSMSPayment();


		PlayerInfoData.getInstance.mPlayerInfoNode.gold = ""+(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(mGoldStoreItemNode.Number));
		PlayerInfoData.getInstance.savePlayerInfo();
		MHUIManager.mSharedInstance.mUsePropView.showBuyGoldDialog(false);
        UIManagerOz.SharedInstance.Unpause();
	}
	
	public void sendTo360Order(){
		// The saved user id is the access key, which is empty before any server reply has stored
		// one.
		string userId = PlayerPrefs.GetString ("only_user_id", string.Empty);
		RequestCommand mBuilder = new RequestCommand ();
		Header header = new Header () {
			access_key = userId,
			reqCode = SendPro.m360_PAY_ID,
			channel = MHConstant.mUMENG_APP_CHANNEL
		};   
		mBuilder.header = header;
		// The command is encoded and then decoded, so the queued request carries both the bytes
		// and a decoded copy. This method and receiveFrom360Order are handed to it, and the
		// spinner keyed by the request code stays until the reply.
		byte[] sendBytes = MHTool.protobufEncode<RequestCommand> (mBuilder);
		RequestCommand serializeData = MHTool.protobufDecode<RequestCommand> (sendBytes);
		GameController.SharedInstance.addHttpRequest (new HttpRequestPro<RequestCommand, ResponseQihooBillNo> (sendBytes, this, sendTo360Order, receiveFrom360Order, MHConstant.mSERVER_URL, SendPro.m360_PAY_ID, true, serializeData));
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_ID,new Vector3(0f,0f,-20f));
	}
	
	public void receiveFrom360Order(System.Object _object){
		ResponseQihooBillNo responseData = _object as ResponseQihooBillNo;
		mOrder = responseData.qihooBillNo;
		
		// The reply header's access key is saved as the user id, then read back for the 360
		// payment call.
		Header responseHeader = GameController.SharedInstance.mHeader as Header;
		
		PlayerPrefs.SetString("only_user_id",responseHeader.access_key);
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);
		
		string userId = PlayerPrefs.GetString ("only_user_id", string.Empty);
		//商品ID
		string storeItemId = ((int)MHStoreList.checkItemTypes(mGoldStoreItemNode.Id)).ToString();
		// "sendToCheck360Order" is the native callback after the 360 payment; it asks the server
		// for the bill status.
		UnityCallAndroid.getInstance().do360Pay("金币",storeItemId, mGoldStoreItemNode.PriceRMB, userId, userId, mOrder, gameObject.name, "sendToCheck360Order");
	}
	
	public void sendToCheck360Order(){
		// The bill is stored as pending under its order id before checking, and it leaves the
		// table only when the status is "1".
		MHUIManager.mSharedInstance.m360OrderTable[mOrder] = mGoldStoreItemNode.Id;
		string userId = PlayerPrefs.GetString ("only_user_id", string.Empty);
		RequestCommand mBuilder = new RequestCommand ();
		Header header = new Header () {
			access_key = userId,
			reqCode = SendPro.m360_PAY_CHECK_ID,
			channel = MHConstant.mUMENG_APP_CHANNEL
		};  
		 
		RequestBillStatus requestBillStatus = new RequestBillStatus(){
			billNo = mOrder
		};
		mBuilder.header = header; 
		mBuilder.requestBillStatus = requestBillStatus;
		byte[] sendBytes = MHTool.protobufEncode<RequestCommand> (mBuilder);
		RequestCommand serializeData = MHTool.protobufDecode<RequestCommand> (sendBytes);
		GameController.SharedInstance.addHttpRequest (new HttpRequestPro<RequestCommand, ResponseBillStatus> (sendBytes, this, sendToCheck360Order, receiveFromCheck360Order, MHConstant.mSERVER_URL, SendPro.m360_PAY_CHECK_ID, true, serializeData));
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_CHECK_ID,new Vector3(0f,0f,-20f));
	}
	
	
	public void receiveFromCheck360Order(System.Object _object){
		ResponseBillStatus  responseData = _object as ResponseBillStatus;
		// Only status "1" credits gold, after dropping the order from the pending table and saving
		// the table as JSON under "360_order". Every other status, listed or not, only clears the
		// spinner.
		switch(responseData.status){
			case "1":
			MHUIManager.mSharedInstance.m360OrderTable.Remove(mOrder);
			string json = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
			PlayerPrefs.SetString("360_order",json);
			
			androidPaySuccess();
			break;
			case "0":
			
			break;
			case "-1":
			break;
			case "-2":
			
			break;
		}
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_CHECK_ID);
	}
	
	public void sendToCheckIOSOrder(){
		// The receipt is stored as pending under its order id; codes 1000 and 2001 remove it.
		MHUIManager.mSharedInstance.mIOSOrderTable[mOrder] = mGoldStoreItemNode.Id;
		string userId = PlayerPrefs.GetString ("only_user_id", string.Empty);
		RequestCommand mBuilder = new RequestCommand ();
		Header header = new Header () {
			access_key = userId,
			reqCode = SendPro.mIOS_PAY_ID,
			channel = MHConstant.mUMENG_APP_CHANNEL
		};
		RequestIosPayCheckCommand requestIosPayCheckCommand = new RequestIosPayCheckCommand(){
			transactionReceipt = mOrder,
			sanbox_open = mIsSanBox
		};
		mBuilder.header = header; 
		mBuilder.requestIosPayCheckCommand = requestIosPayCheckCommand;
		byte[] sendBytes = MHTool.protobufEncode<RequestCommand> (mBuilder);

		RequestCommand serializeData = MHTool.protobufDecode<RequestCommand> (sendBytes);
		GameController.SharedInstance.addHttpRequest (new HttpRequestPro<RequestCommand, ResponseIosPayCheckCommand> (sendBytes, this, sendToCheckIOSOrder, receiveFromCheckIOSOrder, MHConstant.mSERVER_URL, SendPro.mIOS_PAY_ID, true, serializeData));
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID,new Vector3(0f,0f,-20f));
	}
	
	public void receiveFromCheckIOSOrder(System.Object _object){
		//处理结果
		ResponseIosPayCheckCommand responseData = _object as ResponseIosPayCheckCommand;
		// Code 1000 saves the shrunk table under "ios_order" and credits gold. Code 1001 keeps the
		// order pending and shows a wait tip. Code 2001 drops the order and clears mOrder. Any
		// other code closes the dialog and unpauses without crediting.
		switch(responseData.resultCode.code){
		case 1000:
			MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			string json = MHJson.jsonEncode(MHUIManager.mSharedInstance.mIOSOrderTable);
			PlayerPrefs.SetString("ios_order",json);
			
			iphoneGiveAwards();
			break;
		case 1001:
			MHUIManager.mSharedInstance.showRewardsTips("[00ff00]等待验证订单！", true, 200);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject,null,string.Empty,new Vector3(0f,-10f,-30f),new Vector3(0f,10f,-30f),2f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject,gameObject,"destory",new Color(1f,1f,1f,1f),new Color(1f,1f,1f,0f),3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject,gameObject,"destory",new Color(1f,1f,1f,1f),new Color(1f,1f,1f,0f),2f);
			
			break;
		case 2001:
			MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			mOrder = string.Empty;
			MHUIManager.mSharedInstance.showRewardsTips("[00ff00]商品不存在！", true, 200);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject,null,string.Empty,new Vector3(0f,-10f,-30f),new Vector3(0f,10f,-30f),2f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject,gameObject,"destory",new Color(1f,1f,1f,1f),new Color(1f,1f,1f,0f),3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject,gameObject,"destory",new Color(1f,1f,1f,1f),new Color(1f,1f,1f,0f),2f);
			break;
		default:
			MHUIManager.mSharedInstance.mUsePropView.showBuyGoldDialog(false);
			UIManagerOz.SharedInstance.Unpause();
			break;
		}
			
		// The spinner is removed whatever the result code.
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
	}
}
