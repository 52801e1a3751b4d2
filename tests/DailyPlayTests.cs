extern alias server;
using System;
using System.Collections;
using UnityEngine;
using Xunit;

// Sign-in, tasks, egg smash, run activity, run party, lucky wheel.
[Collection("Engine")]
public class DailyPlayTests
{
	static MHUIManager UI { get { return MHUIManager.mSharedInstance; } }
	static UIInfo.PlayerInfoNode Player { get { return PlayerInfoData.getInstance.mPlayerInfoNode; } }

	// A menu button, then frames until its screen is up.
	static void Open(string handler, Component view)
	{
		UI.mLoginView.gameObject.SendMessage(handler);
		Assert.True(PlayerLoop.RunUntil(() => view.gameObject.activeInHierarchy, 600));
		PlayerLoop.RunSeconds(1f);
	}

	static UIInfo.PlayerInfoNode Saved()
	{
		PlayerInfoData.getInstance.readPlayerInfo();
		return Player;
	}

	// The menu opens the sign-in on a day not yet signed; collect signs it on the server, grants
	// the day's reward with the tip and saves it; with nothing left to sign the view closes.
	[Fact]
	public void SignInCollectsTodayFromTheServerAndSavesTheReward()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			PlayerLoop.RunSeconds(2f);
			MHUISignView sign = UI.mSignView;
			Assert.True(sign.gameObject.activeSelf);
			MHUISignItem today = sign.mSignItems[0];
			Assert.Equal("x300", today.mNumberLab.text);
			Assert.Equal("small_gold", today.mItemSp.spriteName);
			Assert.True(today.mCollectButton.activeSelf);
			Assert.Equal("big_bag_gold", sign.mSignItems[6].mItemSp.spriteName);
			Assert.False(sign.mSignItems[1].mCollectButton.activeSelf);

			today.collect();
			Assert.True(PlayerLoop.RunUntil(() => UI.mCheckInfo[0].check_day_status == "1", 600));
			Assert.Equal("[FFFF00]领取[00ff00]金币*300[FFFF00]!", UI.mRewardsTips.mTipsLab.text);
			Assert.False(sign.gameObject.activeSelf);
			Assert.Equal("1300", Saved().gold);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	// Two days later: a missed day needs a card (none: the card dialog, nothing sent); a bought card is
	// spent on it and its reward granted.
	[Fact]
	public void MissedDayIsMadeUpWithACardAndWithoutOneOpensTheCardDialog()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			host.Now = () => DateTime.Now.AddDays(2);
			PlayerLoop.RunSeconds(2f);
			MHUISignView sign = UI.mSignView;
			sign.sendToUserCommand();
			Assert.True(PlayerLoop.RunUntil(() => UI.mCheckInfo[0].check_day_status == "2", 600));
			Assert.Equal("2天", sign.mCanBuqianDaysLable.text);
			MHUISignItem missed = sign.mSignItems[1];
			Assert.True(missed.mSignedButton.activeSelf);

			missed.signed();
			PlayerLoop.RunSeconds(1f);
			Assert.True(UI.mRetroactiveCardDialog.activeSelf);
			Assert.Equal("2", UI.mCheckInfo[1].check_day_status);

			sign.buySignCard(UI.mRetroactiveCardDialog.transform.Find("Buy1Btn").gameObject);
			Assert.Equal("1张", sign.mSurplusBuqianCardsLable.text);
			Assert.Equal("500", sign.mGoldNumLab.text);
			missed.signed();
			Assert.True(PlayerLoop.RunUntil(() => UI.mCheckInfo[1].check_day_status == "1", 600));
			Assert.Equal("1天", sign.mCanBuqianDaysLable.text);
			Assert.Equal("0张", sign.mSurplusBuqianCardsLable.text);
			Assert.Equal("0", Saved().signCardCount);
			Assert.Equal("3", Player.resurrectionCoin);
		}
		finally
		{
			host.Stop();
		}
	}

	// Ten cards cost 4500: short of gold the new-player pack is offered until bought, then the tip.
	[Fact]
	public void TenCardsCostGoldAndShortGoldOffersThePackThenTheTip()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			PlayerLoop.RunSeconds(2f);
			MHUISignView sign = UI.mSignView;
			GameObject buy10 = UI.mRetroactiveCardDialog.transform.Find("Buy10Btn").gameObject;
			sign.buySignCard(buy10);
			Assert.True(UI.mNewPlayerDialog.gameObject.activeSelf);
			PlayerPrefs.SetInt("newplayergift", 1);
			sign.buySignCard(buy10);
			Assert.Equal("金币不足！是否前往商城购买？", UI.mGameTipsView.mContentLab.text);
			Assert.Equal("0", Player.signCardCount);

			PlayerInfoData.getInstance.mPlayerInfoNode.gold = "5000";
			sign.buySignCard(buy10);
			Assert.Equal("[00ff00]购买成功！", UI.mRewardsTips.mTipsLab.text);
			Assert.Equal("500", Saved().gold);
			Assert.Equal("10", Player.signCardCount);
		}
		finally
		{
			host.Stop();
		}
	}

	// Closing the sign-in opens the first pack not bought, in the order of the server's gift switch.
	[Fact]
	public void ClosingSignInOpensTheNextUnboughtPackByGiftSwitch()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			PlayerLoop.RunSeconds(2f);
			GameController.SharedInstance.mHeader.giftSwitch = "2";
			UI.mSignView.back();
			Assert.False(UI.mSignView.gameObject.activeSelf);
			Assert.True(UI.mNewPlayerDialog.gameObject.activeSelf);

			GameController.SharedInstance.mHeader.giftSwitch = "1";
			PlayerPrefs.SetInt("xianshigift", 1);
			UI.showSignView(true);
			PlayerLoop.RunSeconds(1f);
			UI.mSignView.back();
			Assert.True(UI.mMoxianLibaoDialog.gameObject.activeSelf);
			Assert.False(UI.mXianshiDialog.gameObject.activeSelf);
		}
		finally
		{
			host.Stop();
		}
	}

	// A shop buy moves the daily task "buy once"; the task view shows it done and claims it.
	[Fact]
	public void ShopBuyFinishesADailyTaskThatTheTaskViewClaims()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = "25000";
			UI.mLoginView.openShopView();
			UI.mShopView.showPropView();
			UI.mShopView.mPropView.mPropItems[0].propLvUpBtn();
			UI.mShopView.back();
			MHUITaskView task = UI.mTaskView;
			Open("showTask", task);
			Assert.Equal("在商城购买一次", task.mDayTaskItems[2].mIntroLab.text);
			Assert.Equal("1 / 1", task.mDayTaskItems[2].mPlanLab.text);
			Assert.Equal("0 / 3", task.mDayTaskItems[1].mPlanLab.text);
			Assert.True(task.mDayGetAwardBtns[2].activeSelf);
			Assert.False(task.mDayGetAwardBtns[1].activeSelf);

			task.getDayTaskAward(task.mDayGetAwardBtns[2]);
			Assert.False(task.mDayGetAwardBtns[2].activeSelf);
			Assert.Equal("[FFFF00]领取[00ff00] 复活币*1[FFFF00]!", UI.mRewardsTips.mTipsLab.text);
			Assert.Equal("3", Saved().resurrectionCoin);
			Assert.Equal("2", (Player.everydayTask[2] as Hashtable)["isFinish"]);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	// Points tasks: each skip finishes the first open task for 1000 gold (short: the offer, nothing
	// skipped); the finished set is claimed once and the next set is shown.
	[Fact]
	public void PointsTasksAreSkippedForGoldThenTheSetIsClaimedAndTheNextShown()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = "2500";
			UI.mLoginView.openTaskView();
			UI.mTaskView.ShowIntegralTaskView();
			MHUIScoreTaskView score = UI.mTaskView.mScoreTaskView;
			score.showJumpTaskDialog();
			Assert.True(UI.mJumpTaskDialog.activeSelf);
			score.giveUpTask();
			Assert.False(UI.mJumpTaskDialog.activeSelf);
			Assert.Equal("5000 / 5000", score.mScoreTaskItems[0].mPlanLab.text);
			Hashtable live = (Hashtable)((TaskScoreInfo)TaskControl.getInstance.mCurrentScoreTasks[0].mTaskInfo).TaskState[0];
			Assert.Equal("1", live["isFinish"]);
			score.giveUpTask();
			score.giveUpTask();
			Assert.True(UI.mNewPlayerDialog.gameObject.activeSelf);
			Assert.Equal("0 / 50", score.mScoreTaskItems[2].mPlanLab.text);
			Assert.Equal("500", UI.mTaskView.mGoldNum.text);

			PlayerInfoData.getInstance.mPlayerInfoNode.gold = "1000";
			score.giveUpTask();
			Assert.True(score.mGetAwardBtn.activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("prop3", 0));
			score.showJumpTaskDialog();
			Assert.False(UI.mJumpTaskDialog.activeSelf);

			score.giveAward();
			Assert.Equal("1000", UI.mTaskView.mGoldNum.text);
			Assert.Equal("单局奔跑1000米", score.mScoreTaskItems[0].mIntroLab.text);
			Assert.Equal("0 / 1000", score.mScoreTaskItems[0].mPlanLab.text);
			Assert.False(score.mGetAwardBtn.activeSelf);
			Assert.Equal("2", Saved().integralTask["Id"]);
			Assert.Equal("1", Player.signCardCount);
			Assert.Equal("3", Player.resurrectionCoin);
		}
		finally
		{
			host.Stop();
		}
	}

	static string GoldIn(string reward)
	{
		return reward.StartsWith("金币x") ? reward.Substring(3) : "0";
	}

	// The server says the jewel egg is free; smashing it asks the server, reveals a "zuanshi"
	// reward and starts the cooldown; then it costs 8000 gold (short: the offer).
	[Fact]
	public void FreeJewelEggComesFromTheServerThenTheEggCostsGold()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			Open("showEggFrenzyView", UI.mActivityView);
			MHUIEggFrenzyView egg = UI.mActivityView.mEggFrenzyView;
			Assert.True(PlayerLoop.RunUntil(() => egg.mFreeSp.enabled, 600));
			Assert.False(egg.mCostObj.activeSelf);

			egg.jewelEggFrenzy();
			Assert.True(PlayerLoop.RunUntil(() => UI.mEggFrenzyShow.gameObject.activeSelf, 600));
			string reward = UI.mEggFrenzyShow.mContentLab.text;
			Assert.Contains(reward, new[] { "金币x10000", "天使碎片x3", "恶魔碎片x10", "天使碎片x10" });
			Assert.Equal("" + (1000 + int.Parse(GoldIn(reward))), Saved().gold);
			PlayerLoop.RunSeconds(2f);
			Assert.True(egg.mCostObj.activeSelf);
			Assert.EndsWith("后免费", egg.mLessTimeLab.text);
			Assert.StartsWith("23:59:5", egg.mLessTimeLab.text);

			PlayerInfoData.getInstance.mPlayerInfoNode.gold = "7999";
			egg.jewelEggFrenzy();
			Assert.True(UI.mNewPlayerDialog.gameObject.activeSelf);
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = "9000";
			egg.jewelEggFrenzy();
			reward = UI.mEggFrenzyShow.mContentLab.text;
			Assert.Equal("" + (1000 + int.Parse(GoldIn(reward))), Saved().gold);
			Assert.Equal("8000", Player.useGoldNumber);
		}
		finally
		{
			host.Stop();
		}
	}

	// The gold egg spends a draw and reveals a "jindan" reward; with no draw it shows the tip.
	[Fact]
	public void GoldEggSpendsADrawOrShowsTheTip()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			Open("showEggFrenzyView", UI.mActivityView);
			MHUIEggFrenzyView egg = UI.mActivityView.mEggFrenzyView;
			egg.goldEggFrenzy();
			Assert.Equal("砸蛋次数不足！商城购买金币，即可获得[ff0000]砸蛋[-]次数", UI.mGameTipsView.mContentLab.text);
			Assert.False(UI.mEggFrenzyShow.gameObject.activeSelf);

			PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount = "1";
			egg.goldEggFrenzy();
			Assert.Equal("次数:0", egg.mFreeCountLab.text);
			Assert.Contains(UI.mEggFrenzyShow.mContentLab.text, new[] { "金币x2000", "补签卡x1", "随机道具x1", "复活币x1", "金币x8888" });
			Assert.Equal("0", Saved().luckDrawCount);
		}
		finally
		{
			host.Stop();
		}
	}

	// The run activity lists the stages with their progress (daily tasks done count for one)
	// and a finished one is claimed once.
	[Fact]
	public void RunActivityListsTheStagesAndClaimsAFinishedOne()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			for (int i = 0; i < 3; i++)
				(Player.everydayTask[i] as Hashtable)["isFinish"] = "1";
			Open("showActivity", UI.mActivityView);
			MHUIRunActivityView run = UI.mActivityView.transform.Find("mRunActivityView").GetComponent<MHUIRunActivityView>();
			run.showRunList();
			Assert.Equal("1/1", run.mItems[0].mProgressLab.text);
			Assert.Equal("0/3", run.mItems[1].mProgressLab.text);
			Assert.Equal("3/3", run.mItems[3].mProgressLab.text);
			Assert.True(run.mItems[0].mGetBtn.activeSelf);
			Assert.False(run.mItems[1].mGetBtn.activeSelf);

			run.mItems[0].getReward();
			Assert.Equal("2000", UI.mActivityView.mCoinLabel.text);
			Assert.False(run.mItems[0].mGetBtn.activeSelf);
			Assert.True(run.mItems[0].mFinishSp.enabled);
			Assert.Equal("2", (Saved().activity["7010"] as Hashtable)["isFinish"]);
			Assert.Equal("2000", Player.gold);
		}
		finally
		{
			host.Stop();
		}
	}

	// The run party asks the server, shows the stages, claims the finished one and opens its lit
	// box; an unlit box and a claimed one show their tip, which hides again.
	[Fact]
	public void RunPartyClaimsAFinishedStageAndOpensOnlyALitBox()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			MHUIRunPartyView party = UI.mRunPartyView;
			Open("showRunPartyView", party);
			Assert.True(PlayerLoop.RunUntil(() => party.mItems[0].mTitleLab.text == "[00ff00]点击领取奖励", 600));
			Assert.Equal("[ffffcc]点亮条件", party.mItems[1].mTitleLab.text);
			Assert.True(party.mBox1.activeSelf);
			Assert.True(party.mBlackBox2.activeSelf);
			Assert.Equal("box1", party.mBox1Bg.spriteName);

			party.mItems[0].getAward();
			Assert.Equal("[c0c0c0]已领取奖励", party.mItems[0].mTitleLab.text);
			Assert.Equal("2000", party.mGoldNumLab.text);

			party.getBoxAward(party.mBox1);
			Assert.Equal("box1_open", party.mBox1Bg.spriteName);
			Assert.Equal(5, int.Parse(Saved().angelWings) + int.Parse(Player.devilWings));
			Assert.Equal("3", Player.resurrectionCoin);
			Assert.Equal("2000", Player.gold);
			Assert.Equal("2", (Player.activity["7010"] as Hashtable)["isFinish"]);

			party.getBoxAward(party.mBlackBox2);
			Assert.Equal("通过更多关卡方可领取", party.mBoxTipsLab.text);
			party.getBoxAward(party.mBox1);
			Assert.Equal("已经领取该奖励", party.mBoxTipsLab.text);
			Assert.Equal("3", Player.resurrectionCoin);
			PlayerLoop.RunSeconds(2.5f);
			Assert.False(party.mBoxTips.activeSelf);
		}
		finally
		{
			host.Stop();
		}
	}

	// The first login's free spin turns the wheel; taps during the turn do nothing (not even a
	// paid spin); the row it lands on is granted with the tip.
	[Fact]
	public void FreeSpinLandsOnARowAndTapsDuringTheTurnAreIgnored()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			MHUILuckTurnTableView turn = UI.mLuckTurnTableView;
			Open("showLuckTurnTableView", turn);
			Assert.Equal("免费次数：1", turn.mFreeCountLab.text);
			turn.buy2RMBCount();
			Assert.Equal("0", Saved().luckyCount);
			Assert.Equal("免费次数：0", turn.mFreeCountLab.text);

			AndroidActivity.PaySucceeds = true;
			turn.buy2RMBCount();
			turn.buy6RMBCount();
			turn.back();
			Assert.True(turn.gameObject.activeSelf);
			PlayerLoop.RunSeconds(3.5f);
			string gold = "" + (int.Parse(Saved().gold) - 1000);
			Assert.Contains(gold, new[] { "5000", "6666", "8888" });
			Assert.Equal("[FFFF00]恭喜获得[00ff00]金币*" + gold + "[FFFF00]!", UI.mRewardsTips.mTipsLab.text);
			Assert.False(UI.mLuckdrawDialog.gameObject.activeSelf);
		}
		finally
		{
			AndroidActivity.PaySucceeds = false;
			host.Stop();
		}
	}

	// With no free spin the one and six spins pay: unpaid nothing turns; paid, six rewards (the last a
	// wing fragment) are granted and listed in the luck-draw dialog.
	[Fact]
	public void PaidSixSpinsListTheirRewardsInTheDialog()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			MHUILuckTurnTableView turn = UI.mLuckTurnTableView;
			PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount = "0";
			Open("showLuckTurnTableView", turn);
			turn.buy6RMBCount();
			PlayerLoop.RunSeconds(3.5f);
			Assert.False(UI.mLuckdrawDialog.gameObject.activeSelf);

			AndroidActivity.PaySucceeds = true;
			turn.buy6RMBCount();
			PlayerLoop.RunSeconds(3.5f);
			Assert.True(UI.mLuckdrawDialog.gameObject.activeSelf);
			foreach (MHUILuckdrawRewardItem item in UI.mLuckdrawDialog.mLuckdrawRewardItem)
				Assert.Contains("*", item.mLabel.text);
			Assert.Contains(UI.mLuckdrawDialog.mLuckdrawRewardItem[5].mLabel.text, new[] { "天使碎片*5", "恶魔碎片*5" });
			Assert.Equal(5, int.Parse(Saved().angelWings) + int.Parse(Player.devilWings));
		}
		finally
		{
			AndroidActivity.PaySucceeds = false;
			host.Stop();
		}
	}
}
