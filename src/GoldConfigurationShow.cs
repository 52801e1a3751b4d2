/*
 * Shows one gold-store item (gold amount, price in yuan, egg-smash count) and runs its purchase by
 * app channel. buyGold either grants the item at once on channel "0" or hands off to native
 * Android payment, passing this GameObject's name and method names so native code can call back.
 * The 360 path chains sendTo360Order, receiveFrom360Order, native do360Pay, sendToCheck360Order
 * and receiveFromCheck360Order. The iOS path runs addIOSPayLoading, iphonePaySuccess,
 * sendToCheckIOSOrder and receiveFromCheckIOSOrder. Pending orders sit in the UI manager's order
 * tables keyed by mOrder, and each grant method adds gold and draw count, saves, and shows a
 * fading tip whose fade calls back destory.
 */
using UnityEngine;
using System.Collections.Generic;
using com.cysato.game.balala3d.protoc;

/// <summary>
/// 金币配置展示
/// </summary>
public class GoldConfigurationShow : MHGameObject
{
    public UILabel label_Up;
    public UILabel label_Down;
    public UILabel mFreeCount;
	
	/// <summary>
	/// Order id of the purchase in flight: the 360 bill number or the first '&amp;'-separated part
	/// of the iOS callback string. It keys the pending-order tables and is what gets sent for
	/// verification.
	/// </summary>
	private string mOrder = string.Empty;
	/// <summary>
	/// True when the second '&amp;'-separated part of the iOS callback contains "Sandbox"; it is
	/// forwarded to the server as sanbox_open.
	/// </summary>
	private bool mIsSanBox = false;
	/// <summary>
	/// Set by InitShowItems and read by every purchase method, so InitShowItems must run before any
	/// purchase call or those methods hit a null item.
	/// </summary>
	private UIInfo.GoldStoreItemNode mGoldStoreItemNode;

    public void InitShowItems(UIInfo.GoldStoreItemNode goldStoreItemNode)
    {
		mGoldStoreItemNode = goldStoreItemNode;
        label_Up.text = goldStoreItemNode.Number + "金币";
        label_Down.text = goldStoreItemNode.PriceRMB + "元";
		// On channel "6" the price label turns black at scale 30 unless the server header's
		// giftSwitch is "1" or "2"; a missing header or switch counts as neither.
		if(MHConstant.mUMENG_APP_CHANNEL.Equals("6")) {
			Header header = GameController.SharedInstance.mHeader as Header;
			string weixinDownloadConfig = string.Empty;
			if(header != null && header.giftSwitch != null) {
				weixinDownloadConfig = header.giftSwitch;
			}
			if(!weixinDownloadConfig.Equals("1") && !weixinDownloadConfig.Equals("2")) {
				label_Down.color = new Color(0f, 0f, 0f);
				label_Down.transform.localScale = new Vector3(30f, 30f, 1f);
			}
		}
        mFreeCount.text = "砸蛋次数x" + goldStoreItemNode.CardTime;
    }
	
	//购买金币
	public void buyGold() {
		// Channel "0" skips the platform store and grants the item at once through
		// editorPaySuccess.
		if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")) {
			editorPaySuccess();
			return;
		}
		if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")) {
			editorPaySuccess();
		} else if(MHConstant.mUMENG_APP_CHANNEL.Equals("10")) {
			// The native product id is the integer value of the item type MHStoreList maps the
			// store id to, sent as a string.
			string zp_id = ((int)MHStoreList.checkItemTypes(mGoldStoreItemNode.Id)).ToString();
			UnityCallAndroid.getInstance().payFor360(zp_id, gameObject.name, "androidPaySuccess", "sendTo360Order");
		} else {
			// All other channels use the generic native pay, with androidPaySuccess as the only
			// callback.
			string zp_id = ((int)MHStoreList.checkItemTypes(mGoldStoreItemNode.Id)).ToString();
			UnityCallAndroid.getInstance().pay(zp_id, gameObject.name, "androidPaySuccess");
		}
	}
	//方便测试跳过验证
	public void editorPaySuccess() {
		// Adds this item's price to the running total stored under "sms_payment", treating a
		// stored value at or below zero as zero; stored 12 plus price "6" gives 18. The manager
		// then uploads the total.
		float moneyCount = PlayerPrefs.GetFloat("sms_payment", 0);
		if(moneyCount <= 0)
			moneyCount = 0;
		moneyCount = moneyCount + float.Parse(mGoldStoreItemNode.PriceRMB);
		PlayerPrefs.SetFloat("sms_payment", moneyCount);//记录购买总量
		MHUIManager.mSharedInstance.sendToSMSPayment();//上传
		
		// Gold and luckDrawCount are stored as strings, so each is parsed, incremented and written
		// back; gold "1000" plus Number "500" gives "1500", which the shop label shows at once. A
		// non-numeric value makes int.Parse throw before the player data is saved.
		PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(mGoldStoreItemNode.Number));
		MHUIManager.mSharedInstance.mShopView.mGoldNum.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
		
		PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount) + int.Parse(mGoldStoreItemNode.CardTime));
		
		TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);	//购买金币成功
		PlayerInfoData.getInstance.savePlayerInfo();
		
		//提示
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200);
		// The tip rises 20 units over 2 s while its label fades over 3 s and its background over 2
		// s. Both fades name destory on this object as their finish callback.
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null,string.Empty, new Vector3(0f, 0f, -20f), new Vector3(0f, 20f, -20f), 2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
	}
	
	/// <summary>
	/// Called when a fade tween finishes and hides the rewards tip. Two fades name it, so it can
	/// run twice per tip.
	/// </summary>
	public void destory() {
		MHUIManager.mSharedInstance.showRewardsTips(string.Empty, false, 320f);
	}
	
	//完成购买业务
	public void androidPaySuccess() {
		// Reports the payment to Umeng analytics with price, channel number and gold amount, so
		// the channel string must parse as an int. The remaining steps match editorPaySuccess and
		// iphoneGiveAwards, so a change to the reward has to be made in all three.
		Umeng.GA.Pay(double.Parse(mGoldStoreItemNode.PriceRMB), int.Parse(MHConstant.mUMENG_APP_CHANNEL), double.Parse(mGoldStoreItemNode.Number));	//统计

		
		float moneyCount = PlayerPrefs.GetFloat("sms_payment", 0);
		if(moneyCount <= 0)
			moneyCount = 0;
		moneyCount = moneyCount + float.Parse(mGoldStoreItemNode.PriceRMB);
		PlayerPrefs.SetFloat("sms_payment", moneyCount);//记录购买总量
		MHUIManager.mSharedInstance.sendToSMSPayment();//上传
		
		PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(mGoldStoreItemNode.Number));
		MHUIManager.mSharedInstance.mShopView.mGoldNum.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
		
		PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount) + int.Parse(mGoldStoreItemNode.CardTime));
		
		TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);	//购买金币成功
		PlayerInfoData.getInstance.savePlayerInfo();
		
		//提示
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null,string.Empty, new Vector3(0f, 0f, -20f), new Vector3(0f, 20f, -20f), 2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
	}

	//IOS完成购买业务
	public void iphonePaySuccess(string _IOSOrderId) {
		// Native iOS callback after a purchase. It cancels the 30 s timeout from addIOSPayLoading
		// and drops that spinner, because server verification adds its own spinner under the same
		// key.
		CancelInvoke("cancelIOSPay");
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
		
		char[] separator = { '&' };
		// Splits the argument on '&': the part before the first '&' becomes the order receipt, and
		// a second part containing "Sandbox" marks a sandbox purchase. For example "R&Sandbox"
		// gives order "R" with sandbox true.
		string[] strings = _IOSOrderId.Split(separator);
		mOrder = strings[0];
		if(strings[1].Contains("Sandbox"))
			mIsSanBox = true;
		else
			mIsSanBox = false;
		
		sendToCheckIOSOrder();
	}
	//IOS充值失败或取消
	public void cancelIOSPay() {
		// Reached by the 30 s Invoke or directly from native code. Cancelling here keeps a direct
		// call from leaving the timeout pending.
		CancelInvoke("cancelIOSPay");
		
		//提示
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买失败！", true, 200);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null,string.Empty, new Vector3(0f, -10f, -30f), new Vector3(0f, 10f, -30f), 2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
		
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
	}

	//添加加载中效果
	public void addIOSPayLoading() {
		// Clears any earlier timeout and spinner so repeated taps leave one of each. It then shows
		// the spinner and schedules cancelIOSPay after 30 s unless iphonePaySuccess cancels it
		// first.
		CancelInvoke("cancelIOSPay");
		
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0f, 0f, -20f));
		Invoke("cancelIOSPay", 30f);
	}
	
	//IOS完成购买业务
	public void iphoneGiveAwards() {
		// Grants the same reward as androidPaySuccess. In this class it is reached from
		// receiveFromCheckIOSOrder on code 1000.
		Umeng.GA.Pay(double.Parse(mGoldStoreItemNode.PriceRMB), int.Parse(MHConstant.mUMENG_APP_CHANNEL), double.Parse(mGoldStoreItemNode.Number));	//统计
		
		float moneyCount = PlayerPrefs.GetFloat("sms_payment", 0f);
		if(moneyCount <= 0)
			moneyCount = 0;
		moneyCount = moneyCount + float.Parse(mGoldStoreItemNode.PriceRMB);
		PlayerPrefs.SetFloat("sms_payment", moneyCount);//记录购买总量
		MHUIManager.mSharedInstance.sendToSMSPayment();//上传
		
		PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(mGoldStoreItemNode.Number));
		MHUIManager.mSharedInstance.mShopView.mGoldNum.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
		
		PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount) + int.Parse(mGoldStoreItemNode.CardTime));
		
		TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);	//购买金币成功
		PlayerInfoData.getInstance.savePlayerInfo();
		
		//提示
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null,string.Empty, new Vector3(0f, 0f, -20f), new Vector3(0f, 20f, -20f), 2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
	}

	//发送订单至360
	public void sendTo360Order() {
		// Asks the game server for a 360 bill number. The request holds only a header with the
		// stored user id, which is empty if none has been saved yet.
		string useId = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand requestCMD = new RequestCommand();
		Header header = new Header{
			access_key = useId,
			reqCode = SendPro.m360_PAY_ID,
			channel = MHConstant.mUMENG_APP_CHANNEL
		};
		requestCMD.header = header;
		
		byte[] sendByte = MHTool.protobufEncode(requestCMD);
		RequestCommand acceptCMD = MHTool.protobufDecode<RequestCommand>(sendByte);
		// Registers this method as the resend callback and receiveFrom360Order as the response
		// handler. The spinner keyed by m360_PAY_ID stays up until that handler removes it.
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseQihooBillNo>(sendByte, this, sendTo360Order, receiveFrom360Order, MHConstant.mSERVER_URL, SendPro.m360_PAY_ID, true, acceptCMD));	
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_ID, new Vector3(0f, 0f, -20f));
	}
	//处理返回
	public void receiveFrom360Order(System.Object _object) {
		// Keeps the server's bill number as mOrder and saves the global header's access_key as the
		// user id, then starts the native 360 payment with both.
		ResponseQihooBillNo posCMD = _object as ResponseQihooBillNo;
		mOrder = posCMD.qihooBillNo;
		Header header = GameController.SharedInstance.mHeader as Header; 
		PlayerPrefs.SetString("only_user_id", header.access_key);
		
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);
		
		string user_id = PlayerPrefs.GetString("only_user_id", string.Empty);
		string zp_id = ((int)MHStoreList.checkItemTypes(mGoldStoreItemNode.Id)).ToString();
		// Passes the user id as both user arguments and names sendToCheck360Order as the native
		// callback for when payment ends.
		UnityCallAndroid.getInstance().do360Pay("金币", zp_id, mGoldStoreItemNode.PriceRMB, user_id, user_id, mOrder, gameObject.name, "sendToCheck360Order");
	}
	//发送订单至360检查
	public void sendToCheck360Order() {
		// Records the order in the manager's 360 table before the check, so an unconfirmed order
		// stays pending. mOrder is sent as billNo.
		MHUIManager.mSharedInstance.m360OrderTable[mOrder] = mGoldStoreItemNode.Id;
		string useId = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand requestCMD = new RequestCommand();
		Header header = new Header{
			access_key = useId,
			reqCode = SendPro.m360_PAY_CHECK_ID,
			channel = MHConstant.mUMENG_APP_CHANNEL
		};
		RequestBillStatus request = new RequestBillStatus{
			billNo = mOrder
		};
		requestCMD.header = header;
		requestCMD.requestBillStatus = request;
		
		byte[] sendByte = MHTool.protobufEncode(requestCMD);
		RequestCommand acceptCMD = MHTool.protobufDecode<RequestCommand>(sendByte);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseBillStatus>(sendByte, this, sendToCheck360Order, receiveFromCheck360Order, MHConstant.mSERVER_URL, SendPro.m360_PAY_CHECK_ID, true, acceptCMD));	
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_CHECK_ID, new Vector3(0f, 0f, -20f));
	}
	//处理返回
	public void receiveFromCheck360Order(System.Object _object) {
		ResponseBillStatus posCMD = _object as ResponseBillStatus;
		// Only status "1" removes the order, saves the remaining table as JSON under "360_order"
		// and grants the item. "0", "-1", "-2" and any other status leave the order pending, and
		// only the spinner is removed.
		switch(posCMD.status) {
		case "1"://成功
			MHUIManager.mSharedInstance.m360OrderTable.Remove(mOrder);
			string jsonStr = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
			PlayerPrefs.SetString("360_order", jsonStr);
			androidPaySuccess();
			break;
		case "0"://未处理
			break;
		case "-1"://异常
			break;
		case "-2"://不存在
			break;
		default:
			break;
		}
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_CHECK_ID);
	}
	
	//发送订单至IOS检查
	public void sendToCheckIOSOrder() {
		// Records the receipt in the manager's iOS table under mOrder before asking the server to
		// verify it together with the sandbox flag.
		MHUIManager.mSharedInstance.mIOSOrderTable[mOrder] = mGoldStoreItemNode.Id;
		string useId = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand requestCMD = new RequestCommand();
		Header header = new Header{
			access_key = useId,
			reqCode = SendPro.mIOS_PAY_ID,
			channel = MHConstant.mUMENG_APP_CHANNEL
		};
		RequestIosPayCheckCommand request = new RequestIosPayCheckCommand{
			transactionReceipt = mOrder,
			sanbox_open = mIsSanBox
		};
		requestCMD.header = header;
		requestCMD.requestIosPayCheckCommand = request;
		
		byte[] sendByte = MHTool.protobufEncode(requestCMD);
		RequestCommand acceptCMD = MHTool.protobufDecode<RequestCommand>(sendByte);
		// The spinner reuses mIOS_PAY_ID, the same key iphonePaySuccess cleared, so it is shown
		// only while the check runs.
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseIosPayCheckCommand>(sendByte, this, sendToCheckIOSOrder, receiveFromCheckIOSOrder, MHConstant.mSERVER_URL, SendPro.mIOS_PAY_ID, true, acceptCMD));	
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0f, 0f, -20f));
	}
	//处理返回
	public void receiveFromCheckIOSOrder(System.Object _object) {
		ResponseIosPayCheckCommand posCMD = _object as ResponseIosPayCheckCommand;
		// Code 1000 removes the order, saves the rest under "ios_order" and grants the item. 1001
		// keeps it pending and shows a wait tip. 2001 drops the order, clears mOrder and shows a
		// not-found tip. Any other code changes nothing but the spinner.
		switch(posCMD.resultCode.code) {
		case 1000://成功
			MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			string jsonStr = MHJson.jsonEncode(MHUIManager.mSharedInstance.mIOSOrderTable);
			PlayerPrefs.SetString("ios_order", jsonStr);
			iphoneGiveAwards();
			break;
		case 1001://等待
			MHUIManager.mSharedInstance.showRewardsTips("[00ff00]等待验证订单！", true, 200);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null,string.Empty, new Vector3(0f, -10f, -30f), new Vector3(0f, 10f, -30f), 2f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
			break;
		case 2001://失败
			MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			mOrder = string.Empty;
			MHUIManager.mSharedInstance.showRewardsTips("[00ff00]商品不存在！", true, 200);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null,string.Empty, new Vector3(0f, -10f, -30f), new Vector3(0f, 10f, -30f), 2f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
			break;
		default:
			break;
		}
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
	}
}
