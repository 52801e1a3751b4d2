/*
 * Drives one shop row: it shows a single purchasable prop and runs its purchase through gold, a
 * direct grant, an Android pay plugin, a 360 order flow or an iOS receipt check. mPropStoreNode
 * must be set before init. init combines that static config with the player's store record (looked
 * up by the node's Id) to set the icon, title and price text. propLvUpBtn picks the purchase route
 * from the prop id and MHConstant.mUMENG_APP_CHANNEL. The native side and HTTP requests re-enter
 * through public methods passed by name or delegate. Each grant path adds items to PlayerInfoData,
 * updates tasks, saves and plays the shared rewards tip. mOrder carries the pending 360 bill
 * number or iOS receipt between the request and verification callbacks.
 */
using UnityEngine;
using System;
using com.cysato.game.balala3d.protoc;
using System.Collections;
using System.Collections.Generic;

//商店道具信息Item
public class MHUIStorePropItem : MHGameObject {

	/// <summary>
	/// Widgets that init writes to; each must be assigned before init runs, since none is
	/// null-checked.
	/// </summary>
	public UISprite mPropIconSp;
	public UILabel mPropNameLab;
	public UILabel mPropContentLab;
	public UILabel mPropPriceLab;

	/// <summary>
	/// Static shop config for this row. Its Id keys the player's store table, Price is indexed by
	/// the player's Level, Number is the quantity granted and BuyType selects the currency branch.
	/// </summary>
	public UIInfo.PropStoreNode mPropStoreNode;
	/// <summary>
	/// Wrapper over the player's Hashtable entry for this prop. It is rebuilt on every init, so
	/// changes written straight into that Hashtable, such as CanBuy set to "0", show up on the next
	/// refresh.
	/// </summary>
	private UIInfo.PlayerInfoStoreProp mPlayerInfoStoreProp;

	private UILabel mTipsLab;

	/// <summary>
	/// Set by iphonePaySuccess from the receipt suffix and sent to the server as sanbox_open.
	/// </summary>
	private bool mIsSanBox;

	public void init() {
		// Rebuilds the player record first, because the CanBuy and Level values read below must
		// reflect any grant made just before init was re-run.
		mPlayerInfoStoreProp = new UIInfo.PlayerInfoStoreProp(PlayerInfoData.getInstance.mPlayerInfoNode.store[mPropStoreNode.Id] as Hashtable);

		// The icon is chosen by exact match on the display name. A name not in this chain keeps
		// whatever sprite was already set.
		if(mPropStoreNode.Name.Equals("双倍金币")) {
			mPropIconSp.spriteName = "double_coin";
		}
		else if(mPropStoreNode.Name.Equals("复活币")) {
			mPropIconSp.spriteName = "revive";
		}
		else if (mPropStoreNode.Name.Equals("额外积分")) {
			mPropIconSp.spriteName = "double_score";
		}
		else if (mPropStoreNode.Name.Equals("超级冲刺")) {
			mPropIconSp.spriteName = "super_speed";
		}
		else if (mPropStoreNode.Name.Equals("道具增强")) {
			mPropIconSp.spriteName = "prop_up";
		}
		else if (mPropStoreNode.Name.Equals("超级变身")) {
			mPropIconSp.spriteName = "super_tra";
		}
		else if (mPropStoreNode.Name.Equals("天使碎片")) {
			mPropIconSp.spriteName = "angel_piece";
		}
		else if (mPropStoreNode.Name.Equals("恶魔碎片")) {
			mPropIconSp.spriteName = "devil_piece";
		}
		// Resizes the sprite to the native size of the sprite just chosen.
		mPropIconSp.MakePixelPerfect();

		// For ids "4002", "4007" and "4008" the title shows the pack quantity, e.g. Name "X" with
		// Number "5" gives "X*5". Other ids show the bare name.
		if(mPropStoreNode.Id.Equals("4002") || mPropStoreNode.Id.Equals("4007") || mPropStoreNode.Id.Equals("4008")) {
			mPropNameLab.text = mPropStoreNode.Name + "*" + mPropStoreNode.Number;
		}
		else {
			mPropNameLab.text = mPropStoreNode.Name;
		}
		mPropContentLab.text = mPropStoreNode.EffectName;
		// CanBuy "0" replaces the price with the purchased label. Otherwise the price is
		// Price[Level]; e.g. Level "1" shows Price[1]. A BuyType other than "RMB" or "GOLD" leaves
		// the label text as it was.
		if(mPlayerInfoStoreProp.CanBuy.Equals("0")) {
			mPropPriceLab.text = "已购买" ;
		}
		else {
			if(mPropStoreNode.BuyType.Equals("RMB")) {
				mPropPriceLab.text = mPropStoreNode.Price[int.Parse(mPlayerInfoStoreProp.Level)].ToString() + "元";
			}
			else if(mPropStoreNode.BuyType.Equals("GOLD")) {
				mPropPriceLab.text = mPropStoreNode.Price[int.Parse(mPlayerInfoStoreProp.Level)].ToString() + "金币";
			}

			// On channel "6", unless the shared header's giftSwitch is "1" or "2", the price label
			// is turned black and scaled to 35. A missing header or giftSwitch counts as the empty
			// string, so the styling is applied.
			if(MHConstant.mUMENG_APP_CHANNEL.Equals("6")) {
				Header h = GameController.SharedInstance.mHeader as Header;
				string gs = string.Empty;
				if(h != null && h.giftSwitch != null) {
					gs = h.giftSwitch;
				}
				if(!gs.Equals("1") && !gs.Equals("2")) {
					mPropPriceLab.color = new Color(0, 0, 0);
					mPropPriceLab.transform.localScale = new Vector3(35f, 35f, 1);
				}
			}
		}
	}

	//道具升级按钮
	public void propLvUpBtn() {
		// A prop already marked bought ignores further taps.
		if(mPlayerInfoStoreProp.CanBuy.Equals("0")) {
			return;
		}

		//购买天使翅膀，金币购买
		if(mPlayerInfoStoreProp.Id.Equals("4007")) {

			// Gold purchase of id "4007" always costs Price[0], not the Level-indexed price. When
			// gold is short, nothing changes. The new-player dialog appears if the "newplayergift"
			// pref was never written, which reads as the default -1; otherwise a tips view offers
			// the store.
			if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) < int.Parse(mPropStoreNode.Price[0].ToString())) {
				int newplayergift = PlayerPrefs.GetInt("newplayergift", -1);
				if(newplayergift == -1) {
					MHUIManager.mSharedInstance.showNewPlayerDialog(true);
				}
				else {
					MHUIManager.mSharedInstance.showGameTipsView(true);
					MHUIManager.mSharedInstance.mGameTipsView.init("金币不足！是否前往商城购买？");
				}
				return;
			}

			string userId = mPropStoreNode.Name; 	//道具名称
			int count = int.Parse(mPropStoreNode.Number); 	//商品数量
			double price = double.Parse(mPropStoreNode.Price[0].ToString());	//商品价格

			// Analytics records the purchase with the item name as the id argument before the gold
			// is deducted.
			Umeng.GA.Buy(userId, count, price);

			// Balances are kept as strings, so each update parses, adds and re-stringifies. E.g.
			// gold "500" with price 200 becomes "300". The shop view's gold label is refreshed to
			// match.
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) - int.Parse(mPropStoreNode.Price[0].ToString()));
			MHUIManager.mSharedInstance.mShopView.mGoldNum.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
			PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(mPropStoreNode.Number));
			// useGoldNumber is the running total of gold spent. The Score task "2" receives this
			// cumulative value, while the Day task "2" is advanced by 1.
			PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber) + int.Parse(mPropStoreNode.Price[0].ToString()));

			TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "2", int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber));
			TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);
			// Saves after all balance and task changes. This path does not re-run init, and the
			// row's label is left as it was.
			PlayerInfoData.getInstance.savePlayerInfo();

			//显示购买成功
			MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200);
			
			// Success tip animation shared by every grant path. The tip moves from y -10 to 10
			// over 2s, the label fades over 3s and the background over 2s. The fades call
			// "destory" on this object when done, which hides the tip.
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2f);
		}
		else {
			// Channel "0" grants immediately through editorPaySuccess, with no payment step.
			if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")) {
				//在Editor验证支付
				editorPaySuccess();
				
				return;
			}
			else if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")) {
				//在Editor验证支付
				editorPaySuccess();
			}
			else if(MHConstant.mUMENG_APP_CHANNEL.Equals("10")) {
				// Channel "10" pays through the 360 plugin. The item type from
				// MHStoreList.checkItemTypes is sent as its int value as a string, with this
				// object's name and the callback method names. androidPaySuccess is named for
				// completion and sendTo360Order for creating the order.
				string i = ((int)MHStoreList.checkItemTypes(mPropStoreNode.Id)).ToString();
				UnityCallAndroid.getInstance().payFor360(i, gameObject.name, "androidPaySuccess", "sendTo360Order");
			}
			else {
				string i = ((int)MHStoreList.checkItemTypes(mPropStoreNode.Id)).ToString();
				// All remaining channels use the generic plugin pay, with androidPaySuccess as the
				// callback.
				UnityCallAndroid.getInstance().pay(i, gameObject.name, "androidPaySuccess");
			}
		}			
	}

	/// <summary>
	/// Grants the prop with no external payment check; it is reached from propLvUpBtn on channel
	/// "0".
	/// </summary>
	public void editorPaySuccess() {
		//短信发射总金额
        float sms_payment = PlayerPrefs.GetFloat("sms_payment", 0);
		// A stored total of zero or below is treated as 0 before the price is added. E.g. stored 6
		// plus Price[Level] 4 gives 10, which is written back before sendToSMSPayment runs.
		if(sms_payment <= 0) {
			sms_payment = 0;
		}
		float mount = sms_payment + float.Parse(mPropStoreNode.Price[int.Parse(mPlayerInfoStoreProp.Level)].ToString());
		PlayerPrefs.SetFloat("sms_payment", mount);
		MHUIManager.mSharedInstance.sendToSMSPayment();

		// Both BuyType branches apply the same grant. "4001" marks the store entry bought and sets
		// doubleCoin to "2". "4007" adds Number angel wings, "4008" adds devil wings, and any
		// other id adds Number revive coins.
		if(mPropStoreNode.BuyType.Equals("RMB")) {
			if(mPlayerInfoStoreProp.Id.Equals("4001")) {
				(PlayerInfoData.getInstance.mPlayerInfoNode.store[mPlayerInfoStoreProp.Id] as Hashtable)["CanBuy"] = "0";
				PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoin = "2";
			}
			else if(mPlayerInfoStoreProp.Id.Equals("4007")) {
				PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(mPropStoreNode.Number));
			}
			else if(mPlayerInfoStoreProp.Id.Equals("4008")) {
				PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + int.Parse(mPropStoreNode.Number));
			}
			else {
				PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + int.Parse(mPropStoreNode.Number));
			}

			TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);
		}
		else {
			if(mPlayerInfoStoreProp.Id.Equals("4001")) {
				(PlayerInfoData.getInstance.mPlayerInfoNode.store[mPlayerInfoStoreProp.Id] as Hashtable)["CanBuy"] = "0";
				PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoin = "2";
			}
			else if(mPlayerInfoStoreProp.Id.Equals("4007")) {
				PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(mPropStoreNode.Number));
			}
			else if(mPlayerInfoStoreProp.Id.Equals("4008")) {
				PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + int.Parse(mPropStoreNode.Number));
			}
			else {
				PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + int.Parse(mPropStoreNode.Number));
			}

			TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);
		}

		PlayerInfoData.getInstance.savePlayerInfo();
		// init re-reads the updated store Hashtable, so a "4001" row switches its label to the
		// purchased text right away.
		init();

		//显示购买成功
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200);

		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2f);
	}

	/// <summary>
	/// Callback target named in the fadeTo calls. It hides the shared rewards tip once the fade
	/// finishes.
	/// </summary>
	public void destory() {
		MHUIManager.mSharedInstance.showRewardsTips(string.Empty, false, 320);
	}

	/// <summary>
	/// Completion callback for both Android plugin pay calls. It is also reached from
	/// receiveFromCheck360Order once the server reports the bill as paid.
	/// </summary>
	public void androidPaySuccess() {
		if(mPropStoreNode.BuyType.Equals("RMB")) {
			// RMB purchases report the Level-indexed price to analytics as a payment. The currency
			// type argument is the channel id parsed as an int, so a non-numeric channel throws
			// here.
			double priceNumber = double.Parse(mPropStoreNode.Price[int.Parse(mPlayerInfoStoreProp.Level)].ToString());
			int _currencyType = int.Parse(MHConstant.mUMENG_APP_CHANNEL);	//RMB:1,USD:2
			string userId = mPropStoreNode.Name; 	//道具名称
			int count = int.Parse( mPropStoreNode.Number); 	//商品数量
			double _virtualCurrencyAmount = 1;  //支付方式，1：google市场，2：支付宝（预留）

			Umeng.GA.Pay(priceNumber, _currencyType, userId, count, _virtualCurrencyAmount);

			//短信发射总金额
			float sms_payment = PlayerPrefs.GetFloat("sms_payment", 0);
			if(sms_payment <= 0) {
				sms_payment = 0;
			}
			// The price goes through a string to become a float, e.g. 6.0 becomes "6" and then 6f,
			// before it joins the stored sms_payment total.
			float mount = sms_payment + float.Parse(string.Empty + priceNumber);
			PlayerPrefs.SetFloat("sms_payment", mount);
			MHUIManager.mSharedInstance.sendToSMSPayment();

			if(mPlayerInfoStoreProp.Id.Equals("4001")) {
				(PlayerInfoData.getInstance.mPlayerInfoNode.store[mPlayerInfoStoreProp.Id] as Hashtable)["CanBuy"] = "0";
				PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoin = "2";
			}
			else if(mPlayerInfoStoreProp.Id.Equals("4007")) {
				PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(mPropStoreNode.Number));
			}
			else if(mPlayerInfoStoreProp.Id.Equals("4008")) {
				PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + int.Parse(mPropStoreNode.Number));
			}
			else {
				PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + int.Parse(mPropStoreNode.Number));
			}

			TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);
		}
		else {
			// Non-RMB purchases are reported as a Buy at Price[0] and do not add to sms_payment.
			string userId = mPropStoreNode.Name; 	//道具名称
			int count = int.Parse(mPropStoreNode.Number); 	//商品数量
			double price = double.Parse(mPropStoreNode.Price[0].ToString());	//商品价格

			Umeng.GA.Buy(userId, count, price);

			// Same id-to-balance grant table as editorPaySuccess.
			if(mPlayerInfoStoreProp.Id.Equals("4001")) {
				(PlayerInfoData.getInstance.mPlayerInfoNode.store[mPlayerInfoStoreProp.Id] as Hashtable)["CanBuy"] = "0";
				PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoin = "2";
			}
			else if(mPlayerInfoStoreProp.Id.Equals("4007")) {
				PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(mPropStoreNode.Number));
			}
			else if(mPlayerInfoStoreProp.Id.Equals("4008")) {
				PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + int.Parse(mPropStoreNode.Number));
			}
			else {
				PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + int.Parse(mPropStoreNode.Number));
			}

			TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);
		}

		// Saves the grant, then refreshes this row through init before showing the success tip.
		PlayerInfoData.getInstance.savePlayerInfo();
		init();

		//显示购买成功
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200);

		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2f);
	}

	/// <summary>
	/// Pending order id shared by the 360 and iOS flows. It is written by receiveFrom360Order or
	/// iphonePaySuccess and used as the key into MHUIManager's order tables until the server
	/// answers.
	/// </summary>
	private string mOrder = string.Empty;

	/// <summary>
	/// Native callback after an iOS purchase. It first cancels the 30s timeout and the spinner
	/// started by addIOSPayLoading, so cancelIOSPay cannot fire during verification.
	/// </summary>
	public void iphonePaySuccess(string _IOSOrderId) {
		CancelInvoke("cancelIOSPay");
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);

		//切换到沙箱
		string[] strArr = _IOSOrderId.Split('&');
		// The argument must contain '&'. The part before it becomes mOrder, and a second part
		// containing "Sandbox" sets the sandbox flag. E.g. "abc&Sandbox" gives mOrder "abc" with
		// mIsSanBox true. Without an '&', strArr[1] throws.
		mOrder = strArr[0];
		if(strArr[1].Contains("Sandbox")) {
			mIsSanBox = true;
		}
		else {
			mIsSanBox = false;
		}

		// The receipt is sent to the server. The grant happens only after the server replies with
		// code 1000.
		sendToCheckIOSOrder();
	}

	/// <summary>
	/// Timeout target scheduled by addIOSPayLoading. It stops any repeat, shows the failure tip and
	/// removes the iOS spinner. mOrder and the order tables are left unchanged.
	/// </summary>
	public void cancelIOSPay() {
		CancelInvoke("cancelIOSPay");

		//显示购买失败
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买失败！", true, 200);
		
		// Same tip animation as the success path, but placed at z -30.
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -30), new Vector3(0, 10, -30), 2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2f);

		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
	}

	public void addIOSPayLoading() {
		// Clears any earlier timer and spinner so that repeated calls leave a single spinner and a
		// single pending timeout.
		CancelInvoke("cancelIOSPay");

		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0, 0, -20));

		// If iphonePaySuccess does not arrive within 30s, cancelIOSPay reports the purchase as
		// failed.
		Invoke("cancelIOSPay", 30f);
	}

	//给玩家奖励
	public void iphoneGiveAwards() {
		// Grants an iOS purchase once the server has confirmed the receipt. The analytics,
		// sms_payment and grant steps match androidPaySuccess.
		if(mPropStoreNode.BuyType.Equals("RMB")) {
			double priceNumber = double.Parse(mPropStoreNode.Price[int.Parse(mPlayerInfoStoreProp.Level)].ToString());
			int _currencyType = int.Parse(MHConstant.mUMENG_APP_CHANNEL);	//1 :RMB,2 :USD
			string userId = mPropStoreNode.Name; 	//道具名称
			int count = int.Parse( mPropStoreNode.Number); 	//商品数量
			double _virtualCurrencyAmount = 1;  //支付方式，1，2

			Umeng.GA.Pay(priceNumber, _currencyType, userId, count, _virtualCurrencyAmount);

			//短信发射总金额
			float sms_payment = PlayerPrefs.GetFloat("sms_payment", 0);
			if(sms_payment <= 0) {
				sms_payment = 0;
			}
			// Same string round trip as in androidPaySuccess: the double price is added to the
			// stored float total.
			float mount = sms_payment + float.Parse(string.Empty + priceNumber);
			PlayerPrefs.SetFloat("sms_payment", mount);
			MHUIManager.mSharedInstance.sendToSMSPayment();

			if(mPlayerInfoStoreProp.Id.Equals("4001")) {
				(PlayerInfoData.getInstance.mPlayerInfoNode.store[mPlayerInfoStoreProp.Id] as Hashtable)["CanBuy"] = "0";
				PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoin = "2";
			}
			else if(mPlayerInfoStoreProp.Id.Equals("4007")) {
				PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(mPropStoreNode.Number));
			}
			else if(mPlayerInfoStoreProp.Id.Equals("4008")) {
				PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + int.Parse(mPropStoreNode.Number));
			}
			else {
				PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + int.Parse(mPropStoreNode.Number));
			}

			TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);
		}
		else {
			string userId = mPropStoreNode.Name; 	//道具名称
			int count = int.Parse(mPropStoreNode.Number); 	//数量
			double price = double.Parse(mPropStoreNode.Price[0].ToString());	//单价

			Umeng.GA.Buy(userId, count, price);

			// The grant by id follows the same rule here: "4001" is a one-time double-coin unlock,
			// and unlisted ids add revive coins.
			if(mPlayerInfoStoreProp.Id.Equals("4001")) {
				(PlayerInfoData.getInstance.mPlayerInfoNode.store[mPlayerInfoStoreProp.Id] as Hashtable)["CanBuy"] = "0";
				PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoin = "2";
			}
			else if(mPlayerInfoStoreProp.Id.Equals("4007")) {
				PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(mPropStoreNode.Number));
			}
			else if(mPlayerInfoStoreProp.Id.Equals("4008")) {
				PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + int.Parse(mPropStoreNode.Number));
			}
			else {
				PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + int.Parse(mPropStoreNode.Number));
			}

			TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);
		}
		
		PlayerInfoData.getInstance.savePlayerInfo();
		// Re-runs init so that the row shows the new purchase state.
		init();
		
		//显示购买成功
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200);
		
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2f);
	}

	//360设置订单
	public void sendTo360Order() {
		//本地缓存取account
		string outside_id = PlayerPrefs.GetString("only_user_id", string.Empty);
		// Asks the server for a 360 bill number using a header-only command with the stored
		// only_user_id as access_key.
		RequestCommand requestCommand = new RequestCommand ();
		Header header = new Header (){access_key = outside_id, reqCode = SendPro.m360_PAY_ID, channel = MHConstant.mUMENG_APP_CHANNEL};

		//创建订单
		requestCommand.header = header;

		// The command is serialized to bytes and decoded back into requestCommand2. Both forms go
		// to the HTTP request, along with this method as the send event and receiveFrom360Order as
		// the receive event.
		byte[] data = MHTool.protobufEncode <RequestCommand> (requestCommand);
		//byte[]解包
		RequestCommand requestCommand2 = MHTool.protobufDecode<RequestCommand> (data);

		GameController.SharedInstance.addHttpRequest (new HttpRequestPro<RequestCommand, ResponseQihooBillNo> (data
		                                                                                                       , this
		                                                                                                       , new HttpRequest.SendEvent (sendTo360Order)
		                                                                                                       , new HttpRequest.ReceiveEvent (receiveFrom360Order)
		                                                                                                       , MHConstant.mSERVER_URL
		                                                                                                       , SendPro.m360_PAY_ID
		                                                                                                       , true
		                                                                                                       , requestCommand2));
		// The spinner keyed by m360_PAY_ID stays up until receiveFrom360Order removes it.
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_ID, new Vector3(0, 0, -20));
	}

	//收到360设置订单
	public void receiveFrom360Order(object _object) {
		ResponseQihooBillNo responseCommand = _object as ResponseQihooBillNo;
		// The bill number returned by the server becomes mOrder. It is later passed to the plugin
		// and used as the verification key.
		mOrder = responseCommand.qihooBillNo;

		//本地缓存取account
		Header header = GameController.SharedInstance.mHeader as Header;
		//更新本地360Id
		PlayerPrefs.SetString("only_user_id", header.access_key);
		
		// The access_key from the shared header is saved to only_user_id and read back, then
		// passed as both account arguments of do360Pay.
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);
		
		//创建订单
		string removeBandage = PlayerPrefs.GetString("only_user_id", string.Empty);

		// The plugin is given the name, item type, Level-indexed price and bill number. It calls
		// sendToCheck360Order on this object when it finishes.
		string i = ((int)MHStoreList.checkItemTypes(mPropStoreNode.Id)).ToString();
		UnityCallAndroid.getInstance().do360Pay(mPropStoreNode.Name
		                                        , i
		                                        , mPropStoreNode.Price[int.Parse(mPlayerInfoStoreProp.Level)].ToString()
		                                        , removeBandage
		                                        , removeBandage
		                                        , mOrder
		                                        , gameObject.name
		                                        , "sendToCheck360Order");
	}

	//360订单id发送给服务器验证
	public void sendToCheck360Order() {
		// The bill is recorded against this prop id before verification. The entry stays in
		// m360OrderTable until a status "1" reply removes it.
		MHUIManager.mSharedInstance.m360OrderTable[mOrder] = mPropStoreNode.Id;
		
		//本地缓存取account
		string outside_id = PlayerPrefs.GetString("only_user_id", string.Empty);
		
		RequestCommand requestCommand = new RequestCommand();
		Header header = new Header(){access_key = outside_id, reqCode = SendPro.m360_PAY_CHECK_ID, channel = MHConstant.mUMENG_APP_CHANNEL};
		//360支付订单号
		RequestBillStatus requestBillStatus = new RequestBillStatus() {billNo = mOrder};
		
		//创建订单
		requestCommand.header = header;
		// The verification request carries mOrder as billNo. The request is sent with the same
		// encode/decode round trip and delegate pairing as sendTo360Order.
		requestCommand.requestBillStatus = requestBillStatus;
		
		byte[] data = MHTool.protobufEncode<RequestCommand>(requestCommand);
		//byte[]解包
		RequestCommand requestCommand2 = MHTool.protobufDecode<RequestCommand>(data);
		
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseBillStatus>(data
		                                                                                                    , this
		                                                                                                    , new HttpRequest.SendEvent(sendToCheck360Order)
		                                                                                                    , new HttpRequest.ReceiveEvent(receiveFromCheck360Order)
		                                                                                                    , MHConstant.mSERVER_URL
		                                                                                                    , SendPro.m360_PAY_CHECK_ID
		                                                                                                    , true
		                                                                                                    , requestCommand2));
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_CHECK_ID, new Vector3(0, 0, -20));
	}

	//收到360订单id发送给服务器验证
	public void receiveFromCheck360Order(object _object) {
		ResponseBillStatus responseCommand = _object as ResponseBillStatus;
		
		// Only status "1" grants. It removes the bill, rewrites the remaining table as JSON under
		// "360_order" and runs androidPaySuccess. Every other status only drops the spinner and
		// leaves the bill in the table.
		switch (responseCommand.status) {
		case "1":	//已支付
			MHUIManager.mSharedInstance.m360OrderTable.Remove(mOrder);
			string id360 = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
			PlayerPrefs.SetString("360_order", id360);

			androidPaySuccess();
			break;
		case "0":	//未支付
			break;
		case "-1":	//不存在
			break;      
		case "-2":	//已关闭
			break;			
		default:
			break;
		}
		
		// The spinner is removed for every status, including unknown ones.
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_CHECK_ID);
	}


	//发送给服务器验证
	public void sendToCheckIOSOrder() {
		// The receipt is recorded against this prop id before the check, mirroring the 360 flow.
		MHUIManager.mSharedInstance.mIOSOrderTable[mOrder] = mPropStoreNode.Id;

		//本地缓存取account
		string id = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand requestCommand = new RequestCommand();
		Header header = new Header(){access_key = id, reqCode = SendPro.mIOS_PAY_ID, channel = MHConstant.mUMENG_APP_CHANNEL};
		// The iOS check sends mOrder as transactionReceipt, along with the sandbox flag parsed in
		// iphonePaySuccess.
		RequestIosPayCheckCommand requestIOSOrder = new RequestIosPayCheckCommand() {transactionReceipt = mOrder, sanbox_open = mIsSanBox};

		//创建订单
		requestCommand.header = header;
		requestCommand.requestIosPayCheckCommand = requestIOSOrder;

		byte[] data = MHTool.protobufEncode<RequestCommand>(requestCommand);
		//byte[]解包
		RequestCommand requestCommand2 = MHTool.protobufDecode<RequestCommand>(data);
		
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseIosPayCheckCommand>(data
		                                                                                                            , this
		                                                                                                            , new HttpRequest.SendEvent(sendToCheckIOSOrder)
		                                                                                                            , new HttpRequest.ReceiveEvent(receiveFromCheckIOSOrder)
		                                                                                                            , MHConstant.mSERVER_URL
		                                                                                                            , SendPro.mIOS_PAY_ID
		                                                                                                            , true
		                                                                                                            , requestCommand2));
		// This spinner shares the mIOS_PAY_ID key used by addIOSPayLoading, so either removal
		// clears it.
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0, 0, -20));
	}

	//收到发送给服务器验证
	public void receiveFromCheckIOSOrder(object _object) {
		ResponseIosPayCheckCommand responseCommand = _object as ResponseIosPayCheckCommand;
		// Code 1000 removes the receipt, persists the remaining table under "ios_order" and
		// grants. Code 1001 shows a waiting tip and keeps mOrder and its table entry.
		switch (responseCommand.resultCode.code) {
		case 1000:
			MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			string id = MHJson.jsonEncode(MHUIManager.mSharedInstance.mIOSOrderTable);
			PlayerPrefs.SetString("ios_order", id);
			iphoneGiveAwards();
			break;
		case 1001:
			//显示等待验证订单
			MHUIManager.mSharedInstance.showRewardsTips("[00ff00]等待验证订单！", true, 200);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -30), new Vector3(0, 10, -30), 2f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2f);
			break;
		// Code 2001 drops the receipt from the in-memory table and clears mOrder. The "ios_order"
		// pref is not rewritten here.
		case 2001:
			MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			mOrder = string.Empty;
			//显示购买失败
			MHUIManager.mSharedInstance.showRewardsTips("[00ff00]商品不存在！", true, 200);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -30), new Vector3(0, 10, -30), 2f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2f);
			break;
		default:
			break;
		}
		// The iOS spinner is removed whatever the result code.
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
	}
	
}
