extern alias server;
using System.Collections;
using UnityEngine;
using Xunit;

// The shop, the gift packs, pending bills with the payment report, buying gold before a run.
// Billing answers unpaid; a test makes a payment succeed only through its own call.
[Collection("Engine")]
public class ShopTests
{
	static MHUIManager UI { get { return MHUIManager.mSharedInstance; } }
	static UIInfo.PlayerInfoNode Player { get { return PlayerInfoData.getInstance.mPlayerInfoNode; } }

	static void Tap(Component c, string handler)
	{
		c.gameObject.SendMessage(handler);
		PlayerLoop.RunSeconds(1f);
	}

	static string DayTaskGoal(string id)
	{
		foreach (Hashtable t in Player.everydayTask)
			if (t["Id"].ToString() == id) return t["Goal"].ToString();
		return null;
	}

	// The menu's shop button opens the gold tab, a buy asks the SDK and grants nothing unpaid and
	// the row's gold paid, the prop tab lists PropStore, and back returns to the menu that opened it.
	[Fact]
	public void ShopFromTheMenuListsBothTabsBuysUnpaidAndGoesBack()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			Tap(UI.mLoginView, "showShop");
			PlayerLoop.RunSeconds(1f);
			MHUIShopView shop = UI.mShopView;
			Assert.True(shop.gameObject.activeInHierarchy);
			GoldConfigurationShow row = shop.mGoldItems[4].GetComponent<GoldConfigurationShow>();
			Assert.Equal("180000金币", row.label_Up.text);
			Assert.Equal("20元", row.label_Down.text);
			Assert.Equal("砸蛋次数x6", row.mFreeCount.text);

			Tap(row, "buyGold");
			Assert.Equal("1000", Player.gold);
			Assert.Equal("1000", shop.mGoldNum.text);
			AndroidActivity.PaySucceeds = true;
			Tap(row, "buyGold");
			AndroidActivity.PaySucceeds = false;
			Assert.Equal("181000", Player.gold);
			Assert.Equal("181000", shop.mGoldNum.text);

			shop.showPropView();
			Assert.False(shop.mGoldView.activeSelf);
			Assert.Equal("天使碎片*5", shop.mPropView.mPropItems[0].mPropNameLab.text);
			Assert.Equal("20000金币", shop.mPropView.mPropItems[0].mPropPriceLab.text);
			Assert.Equal("6元", shop.mPropView.mPropItems[2].mPropPriceLab.text);

			Tap(shop, "back");
			Assert.False(shop.gameObject.activeSelf);
			Assert.True(UI.mLoginView.gameObject.activeInHierarchy);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			AndroidActivity.PaySucceeds = false;
			host.Stop();
		}
	}

	[Fact]
	public void PaidGoldGrantsGoldDrawsTheShopTaskAndATipThatFades()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			UI.mLoginView.openShopView();
			GoldConfigurationShow row = UI.mShopView.mGoldItems[1].GetComponent<GoldConfigurationShow>();
			row.androidPaySuccess();
			Assert.Equal("26000", Player.gold);
			Assert.Equal("26000", UI.mShopView.mGoldNum.text);
			Assert.Equal("1", Player.luckDrawCount);
			Assert.Equal("1", DayTaskGoal("2003"));
			Assert.True(UI.mRewardsTips.gameObject.activeSelf);
			Assert.Equal("[00ff00]购买成功！", UI.mRewardsTips.mTipsLab.text);
			PlayerLoop.RunSeconds(3.5f);
			Assert.False(UI.mRewardsTips.gameObject.activeSelf);
		}
		finally
		{
			host.Stop();
		}
	}

	// Angel fragments cost gold: each buy is saved; short of gold the new-player pack is offered until it
	// is bought, then a tip points to the shop.
	[Fact]
	public void AngelFragmentsForGoldAreSavedAndShortGoldOffersThePackThenTheTip()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = "45000";
			UI.mLoginView.openShopView();
			UI.mShopView.showPropView();
			MHUIStorePropItem angel = UI.mShopView.mPropView.mPropItems[0];
			angel.propLvUpBtn();
			angel.propLvUpBtn();
			Assert.Equal("5000", UI.mShopView.mGoldNum.text);
			PlayerInfoData.getInstance.readPlayerInfo();
			Assert.Equal("5000", Player.gold);
			Assert.Equal("10", Player.angelWings);

			angel.propLvUpBtn();
			Assert.True(UI.mNewPlayerDialog.gameObject.activeSelf);
			Assert.False(UI.mGameTipsView.gameObject.activeSelf);

			PlayerPrefs.SetInt("newplayergift", 1);
			angel.propLvUpBtn();
			Assert.True(UI.mGameTipsView.gameObject.activeSelf);
			Assert.Equal("金币不足！是否前往商城购买？", UI.mGameTipsView.mContentLab.text);
			Assert.Equal("10", Player.angelWings);
		}
		finally
		{
			host.Stop();
		}
	}

	// Other props pay through the SDK: a paid double-coin is granted once and then shows bought.
	[Fact]
	public void PaidPropsAreGrantedAndABoughtOneIsNotSoldAgain()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		AndroidActivity.PaySucceeds = true;
		try
		{
			UI.mLoginView.openShopView();
			UI.mShopView.showPropView();
			MHUIStorePropItem doubleCoin = UI.mShopView.mPropView.mPropItems[2];
			doubleCoin.propLvUpBtn();
			Assert.Equal("2", Player.doubleCoin);
			Assert.Equal("已购买", doubleCoin.mPropPriceLab.text);
			Assert.Equal(6f, PlayerPrefs.GetFloat("sms_payment", 0f));
			doubleCoin.propLvUpBtn();
			Assert.Equal(6f, PlayerPrefs.GetFloat("sms_payment", 0f));

			UI.mShopView.mPropView.mPropItems[3].propLvUpBtn();
			Assert.Equal("7", Player.resurrectionCoin);
			Assert.Equal("2元", UI.mShopView.mPropView.mPropItems[3].mPropPriceLab.text);
		}
		finally
		{
			AndroidActivity.PaySucceeds = false;
			host.Stop();
		}
	}

	// A pack opens from the menu with the close button of giftSwitch "0"; on the 360 channel its buy
	// gets a bill from the server, pays through do360Pay and checks the bill: unpaid, nothing is granted and
	// the bill stays pending.
	[Fact]
	public void GiftPackOn360RunsTheBillChainGrantsNothingAndKeepsTheBill()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		MHConstant.mUMENG_APP_CHANNEL = "10";
		try
		{
			Tap(UI.mLoginView, "showFirstCharge");
			MHUIFirstChargeDialog pack = UI.mFirstChargeDialog;
			Assert.True(pack.gameObject.activeSelf);
			Assert.True(pack.mCloseBtn.activeSelf);
			Assert.False(pack.mClose2Btn.activeSelf);

			Tap(pack, "buyFirstCharge");
			PlayerLoop.RunSeconds(1f);
			Assert.Single(UI.m360OrderTable);
			Assert.Equal("1000", Player.gold);
			Assert.Equal("0", Player.buyFirstCharge);
			Assert.True(pack.gameObject.activeSelf);

			Tap(pack, "close");
			Assert.False(pack.gameObject.activeSelf);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			MHConstant.mUMENG_APP_CHANNEL = "2";
			host.Stop();
		}
	}

	// Paid packs grant what they say and set their flag: the Moxian pack's menu button goes, and the
	// first-charge pack is not offered again.
	[Fact]
	public void PaidPacksGrantAndSetTheirFlags()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			UI.mLoginView.showMoxianLibao();
			UI.mMoxianLibaoDialog.androidPaySuccess();
			Assert.Equal("1", (Player.characterInfo["5001"] as Hashtable)["isHad"]);
			Assert.Equal("1", (Player.wings["1101"] as Hashtable)["Have"]);
			Assert.Equal("11000", Player.gold);
			Assert.Equal(1, PlayerPrefs.GetInt("moxianlibao", -1));
			Assert.False(UI.mLoginView.mMoxianLibaoBtn.activeSelf);
			Assert.DoesNotContain(UI.mLoginView.mMoxianLibaoBtn, UI.mLoginView.mLibaoBtns);
			Assert.False(UI.mMoxianLibaoDialog.gameObject.activeSelf);

			UI.mLoginView.showFirstCharge();
			UI.mFirstChargeDialog.androidPaySuccess();
			Assert.Equal("21888", Player.gold);
			Assert.Equal("2", Player.signCardCount);
			Assert.Equal("4", Player.resurrectionCoin);
			PlayerInfoData.getInstance.readPlayerInfo();
			Assert.Equal("1", Player.buyFirstCharge);
		}
		finally
		{
			host.Stop();
		}
	}

	// A 360 bill saved unpaid is checked at start; once the server has it paid, give360Order grants
	// it and the bill is removed.
	[Fact]
	public void PaidPendingBillIsGrantedAtStartAndRemoved()
	{
		TestEngine.Fresh();
		PlayerPrefs.SetString("360_order", "{\"B1\":\"3016\"}");
		MHConstant.mUMENG_APP_CHANNEL = "10";
		server::GameServerHost host = new server::GameServerHost(NetworkTests.FreePort());
		host.PaidBills.Add("B1");
		host.Start();
		try
		{
			MHConstant.mSERVER_URL = host.Url;
			GameScenes.Register();
			Application.LoadLevel("MainScene");
			PlayerLoop.RunSeconds(3f);
			Assert.Equal("181000", Player.gold);
			Assert.Equal("{}", PlayerPrefs.GetString("360_order"));
		}
		finally
		{
			MHConstant.mUMENG_APP_CHANNEL = "2";
			host.Stop();
		}
	}

	// The paid total is reported after login and cleared on the server's 1000; a failed report keeps it.
	[Fact]
	public void PaymentTotalIsReportedAndClearedOnlyWhenTheServerTookIt()
	{
		TestEngine.Fresh();
		PlayerPrefs.SetFloat("sms_payment", 6f);
		server::GameServerHost host = NetworkTests.StartMainSceneKeepingPrefs();
		try
		{
			PlayerLoop.RunSeconds(1f);
			Assert.Equal(0f, PlayerPrefs.GetFloat("sms_payment", -1f));

			string live = MHConstant.mSERVER_URL;
			MHConstant.mSERVER_URL = "http://127.0.0.1:" + NetworkTests.FreePort() + "/";
			PlayerPrefs.SetFloat("sms_payment", 2.5f);
			UI.sendToSMSPayment();
			PlayerLoop.RunSeconds(1f);
			Assert.Equal(2.5f, PlayerPrefs.GetFloat("sms_payment", -1f));
			Assert.False(UI.mNetWorkErrorView.gameObject.activeSelf);

			MHConstant.mSERVER_URL = live;
			UI.sendToSMSPayment();
			PlayerLoop.RunSeconds(1f);
			Assert.Equal(0f, PlayerPrefs.GetFloat("sms_payment", -1f));
		}
		finally
		{
			host.Stop();
		}
	}

	// Short of gold for a pre-run prop, the game pauses and offers two GoldStore rows; a buy grants
	// nothing unpaid, and closing unpauses; offered again, a paid buy grants the row's gold.
	[Fact]
	public void BuyGoldBeforeARunOffersTwoRowsBuysUnpaidAndCloseUnpauses()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = "0";
			UI.showUsePropView(true);
			UI.mUsePropView.initView();
			UI.mUsePropView.mPropList[0].useProp();
			MHUIBuyGoldDialog dialog = UI.mBuyGoldDialog;
			Assert.True(dialog.gameObject.activeSelf);
			Assert.True(GameController.SharedInstance.IsPaused);
			Assert.Equal("25000", dialog.mItems[0].mGoldNumberLab.text);
			Assert.Equal("4元", dialog.mItems[0].mGoldPriceLab.text);
			Assert.Contains(dialog.mItems[1].mGoldNumberLab.text, new[] { "118000", "180000" });

			Tap(dialog.mItems[0], "buyGold");
			Assert.Equal("0", Player.gold);
			Assert.True(dialog.gameObject.activeSelf);

			Tap(dialog, "closeDialog");
			Assert.False(dialog.gameObject.activeSelf);
			Assert.False(GameController.SharedInstance.IsPaused);
			Assert.Equal(1f, Time.timeScale);

			UI.mUsePropView.mPropList[0].useProp();
			AndroidActivity.PaySucceeds = true;
			Tap(dialog.mItems[0], "buyGold");
			AndroidActivity.PaySucceeds = false;
			Assert.Equal("25000", Player.gold);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			AndroidActivity.PaySucceeds = false;
			host.Stop();
		}
	}

	[Fact]
	public void PaidBuyGoldGrantsClosesAndUnpauses()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = "0";
			UI.showUsePropView(true);
			UI.mUsePropView.initView();
			UI.mUsePropView.mPropList[0].useProp();
			UI.mBuyGoldDialog.mItems[0].androidPaySuccess();
			Assert.Equal("25000", Player.gold);
			Assert.False(UI.mBuyGoldDialog.gameObject.activeSelf);
			Assert.False(GameController.SharedInstance.IsPaused);
			Assert.Equal(1f, Time.timeScale);
		}
		finally
		{
			host.Stop();
		}
	}

	// A receipt check that failed is resent from the network-error view through the same send method,
	// with the receipt already pending; the server's "no such product" tip then fades.
	[Fact]
	public void RetriedReceiptCheckResendsAndItsTipFades()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			UI.showUsePropView(true);
			UI.mUsePropView.showBuyGoldDialog(true);
			MHUIBuyGoldItem item = UI.mBuyGoldDialog.mItems[0];
			string live = MHConstant.mSERVER_URL;
			MHConstant.mSERVER_URL = "http://127.0.0.1:" + NetworkTests.FreePort() + "/";
			item.iphonePaySuccess("R1&Sandbox");
			MHUINetWorkErrorView error = UI.mNetWorkErrorView;
			Assert.True(PlayerLoop.RunUntil(() => error.gameObject.activeSelf, 600));

			MHConstant.mSERVER_URL = live;
			error.sendEvent();
			Assert.True(PlayerLoop.RunUntil(() => UI.mRewardsTips.gameObject.activeSelf, 600));
			Assert.Equal("[00ff00]商品不存在！", UI.mRewardsTips.mTipsLab.text);
			Assert.False(UI.mIOSOrderTable.ContainsKey("R1"));
			PlayerLoop.RunSeconds(3.5f);
			Assert.False(UI.mRewardsTips.gameObject.activeSelf);
			Assert.Equal("1000", Player.gold);
		}
		finally
		{
			host.Stop();
		}
	}
}
