/*
 * Plays runs from the menu to the settlement by stepping simulated frames, with a started host
 * answering the login and the uploads. Start seeds the tutorial pref before the scene loads. Play
 * and RunToTheGo wait for the prop panel and then the countdown's end. Hit fakes a contact by
 * building a tagged BoxCollider object and calling GamePlayer's OnTriggerEnter directly, and Die
 * hits an obstacle and waits out the dying time. Distances are checked as ranges, such as 100 to
 * 110 m after 10.5 s at 10 m a second. Each test stops the host in finally.
 */
extern alias server;
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

// A run from the menu's Play to the settlement: the pre-run prop panel, the HUD, pause,
// death and revive, and the settlement with the score upload.
[Collection("Engine")]
public class RunTests
{
	static MHUIManager UI { get { return MHUIManager.mSharedInstance; } }
	static MHUIInGameView HUD { get { return MHUIManager.mSharedInstance.mInGameView; } }
	static UIInfo.PlayerInfoNode Info { get { return PlayerInfoData.getInstance.mPlayerInfoNode; } }

	// The main scene after the login, for a player past the first run's tutorial.
	static server::GameServerHost Start()
	{
		TestEngine.Fresh();
		// The pref is set after Fresh and before the scene loads, which is why the KeepingPrefs
		// loader follows.
		PlayerPrefs.SetInt("bll_tutorial_index", 12);
		return NetworkTests.StartMainSceneKeepingPrefs();
	}

	// Play on the menu, up to the pre-run prop panel.
	static void Play()
	{
		UI.mLoginView.OnPlayClicked();
		// The assert fails if the prop panel has not opened within the limit of 100.
		Assert.True(PlayerLoop.RunUntil(() => UI.mUsePropView.gameObject.activeSelf, 100));
	}

	// From the prop panel to the go: 3 s of panel, then 3-2-1.
	static void RunToTheGo()
	{
		Assert.True(PlayerLoop.RunUntil(() => HUD.gameObject.activeSelf, 200));
		// The HUD opens while the countdown still shows 3; an enabled sprite named "0" marks the
		// go.
		Assert.True(PlayerLoop.RunUntil(() => HUD.mCountdownSp.enabled && HUD.mCountdownSp.spriteName == "0", 200));
	}

	// The engine's report of the runner touching an object with that tag.
	static void Hit(string tag)
	{
		// Each hit builds a new object named and tagged with the tag; plain strings such as
		// "Vacuum" work as well as the GamePlayer tag constants.
		GameObject other = new GameObject(tag, typeof(BoxCollider));
		other.tag = tag;
		GamePlayer.SharedInstance.OnTriggerEnter(other.GetComponent<Collider>());
	}

	static void Die()
	{
		Hit(GamePlayer.mTAG_OBSTACLE);
		// Waiting 0.2 s past mDYING_TIME lets the dying state end before the caller checks the
		// result.
		PlayerLoop.RunSeconds(GamePlayer.mDYING_TIME + 0.2f);
	}

	[Fact]
	public void PlayShowsThePropPanelCountsDownAndTheRunFeedsTheHud()
	{
		server::GameServerHost host = Start();
		try
		{
			Play();
			// Both sides are sorted, so the three prop names must match but their order on the
			// panel does not matter.
			Assert.Equal(new[] { "开局冲刺", "护盾", "磁铁" }.OrderBy(n => n), UI.mUsePropView.mPropList.Select(p => p.mNameLab.text).OrderBy(n => n));
			Assert.True(PlayerLoop.RunUntil(() => HUD.gameObject.activeSelf, 200));
			Assert.False(UI.mUsePropView.gameObject.activeSelf);
			// The HUD opens on the 3 of the countdown, and the prop panel has already closed.
			Assert.Equal("3", HUD.mCountdownSp.spriteName);
			RunToTheGo();
			// 10 m a second on the first stretch; a coin run of 5 every 100 m, each coin counted twice on
			// the day's first run.
			PlayerLoop.RunSeconds(10.5f);
			Assert.InRange(HUD.mMeter, 100, 110);
			Assert.Equal("10", HUD.mGoldLab.text);
			Hit(GamePlayer.mTAG_COIN);
			// The one coin hit adds 2, to 12, and the player's total coin count agrees with the
			// label.
			Assert.Equal("12", HUD.mGoldLab.text);
			Assert.Equal(12, GamePlayer.SharedInstance.CoinCountTotal);
			PlayerLoop.RunSeconds(0.2f);
			// The score label is 10 per metre plus 60, so at 105 m it reads 1110; MP stands at 6
			// of mMaxMP; the 0.2 s of frames lets both refresh.
			Assert.Equal((HUD.mMeter * 10 + 6 * 10).ToString(), HUD.mMeterLab.text);
			Assert.Equal(6f / GamePlayer.SharedInstance.mMPSystem.mMaxMP, HUD.mMPSlider2.fillAmount, 3);
			// A Vacuum contact shows the prop tip with its name, and the tip hides within 2.5 s.
			Hit("Vacuum");
			Assert.True(HUD.mPropTips.activeSelf);
			Assert.Equal("磁石", HUD.mPropNameLab.text);
			PlayerLoop.RunSeconds(2.5f);
			Assert.False(HUD.mPropTips.activeSelf);
			// OpenTips turns obstacle tips off: the sprite, the controller flag and the
			// Obstacle_tips pref (0) all show it.
			HUD.OpenTips();
			Assert.Equal("tips_close", HUD.mTipsSp.spriteName);
			Assert.False(GameController.SharedInstance.mIsShowObstacleTips);
			Assert.Equal(0, PlayerPrefs.GetInt("Obstacle_tips", -1));
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void PauseStopsTheRunContinueGoesOnAndExitLeavesWithNothing()
	{
		server::GameServerHost host = Start();
		try
		{
			string gold = Info.gold;
			Play();
			RunToTheGo();
			PlayerLoop.RunSeconds(2f);
			HUD.pauseGame();
			// The meter is read after pausing, so the 2 s spent paused must add no distance.
			int meter = HUD.mMeter;
			PlayerLoop.RunSeconds(2f);
			Assert.Equal(meter, HUD.mMeter);
			Assert.True(UI.mPauseGameView.gameObject.activeSelf);
			Assert.Equal(new UIInfo.PlayerInfoEveryDayTaskNode(Info.everydayTask[0] as Hashtable).Name, UI.mPauseGameView.mTaskList[0].transform.Find("Content").GetComponent<UILabel>().text);
			UI.mPauseGameView.continueGame();
			PlayerLoop.RunSeconds(2f);
			// Continue resumes at 10 m a second: 19 to 21 m in 2 s.
			Assert.InRange(HUD.mMeter - meter, 19, 21);
			HUD.pauseGame();
			UI.mPauseGameView.exitGame();
			PlayerLoop.RunSeconds(2f);
			Assert.True(UI.mLoginView.gameObject.activeSelf);
			Assert.False(UI.mPauseGameView.gameObject.activeSelf);
			Assert.False(HUD.gameObject.activeSelf);
			Assert.False(UI.mSettlementView.gameObject.activeSelf);
			Assert.Equal(gold, Info.gold);
			// Leaving from pause gains no gold and keeps today's run count at 0, so the run is not
			// counted.
			Assert.Equal("0", Info.todayRunTimes);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void DeathOpensTheReviveViewACoinRunsOnAndItsCountdownEndsInTheSettlement()
	{
		server::GameServerHost host = Start();
		try
		{
			Play();
			RunToTheGo();
			PlayerLoop.RunSeconds(1f);
			Hit(GamePlayer.mTAG_OBSTACLE);
			// Right after the hit the runner is only dying; it is dead, with the game over, once
			// mDYING_TIME has passed.
			Assert.True(GamePlayer.SharedInstance.Dying);
			PlayerLoop.RunSeconds(GamePlayer.mDYING_TIME + 0.2f);
			Assert.True(GamePlayer.SharedInstance.IsDead);
			Assert.True(GameController.SharedInstance.IsGameOver);
			Assert.True(UI.mReviveView.gameObject.activeSelf);
			// The view shows 2 revive coins, and reviveClick spends one, leaving 1.
			Assert.Equal("2", UI.mReviveView.mReviveCoinNumberLab.text);
			UI.mReviveView.reviveClick();
			Assert.Equal("1", Info.resurrectionCoin);
			Assert.False(UI.mReviveView.gameObject.activeSelf);
			int meter = HUD.mMeter;
			PlayerLoop.RunSeconds(1f);
			Assert.False(GamePlayer.SharedInstance.IsDead);
			// After the revive the run goes on: 9 to 11 m in 1 s.
			Assert.InRange(HUD.mMeter - meter, 9, 11);
			Die();
			Assert.True(UI.mReviveView.gameObject.activeSelf);
			// The revive countdown runs out within 6.5 s and opens the settlement, and the run now
			// counts as one of today's.
			PlayerLoop.RunSeconds(6.5f);
			Assert.False(UI.mReviveView.gameObject.activeSelf);
			Assert.True(UI.mSettlementView.gameObject.activeSelf);
			Assert.Equal("1", Info.todayRunTimes);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void SettlementCreditsTheRunUploadsTheScoreAndPlaysAgain()
	{
		server::GameServerHost host = Start();
		try
		{
			// Set before the run so that the settlement's credit uses it.
			PlayerInfoData.getInstance.mPlayerInfoNode.gradeGoldAdd = "0.5";
			int gold = int.Parse(Info.gold);
			Play();
			RunToTheGo();
			PlayerLoop.RunSeconds(10.5f);
			Die();
			UI.mReviveView.closeView();
			int score = HUD.mTotalScore, meter = HUD.mMeter;
			// 5 coins counted twice on the day's first run, and half as many again for the grade.
			Assert.Equal("15", UI.mSettlementView.mColdLab.text);
			Assert.Equal(meter.ToString(), UI.mSettlementView.mMeterLab.text);
			// The asserts after readPlayerInfo hold for the reloaded data: gold plus 15, the run's
			// score as the high score and its meters as the farthest distance.
			PlayerInfoData.getInstance.readPlayerInfo();
			Assert.Equal(gold + 15, int.Parse(Info.gold));
			Assert.Equal(score.ToString(), Info.highScores);
			Assert.Equal(meter.ToString(), Info.farthestDistance);
			Assert.Equal("1", Info.todayRunTimes);

			UI.mSettlementView.OnPlayClicked();
			Assert.False(UI.mSettlementView.gameObject.activeSelf);
			Assert.True(UI.mUsePropView.gameObject.activeSelf);
			// Playing again resets the meter label to 0 before the new countdown.
			Assert.Equal("0", HUD.mMeterLab.text);
			RunToTheGo();
			PlayerLoop.RunSeconds(10.5f);
			Assert.InRange(HUD.mMeter, 100, 110);
			// The second run of the day counts each coin once: 5 for the first 100 m.
			Assert.Equal("5", HUD.mGoldLab.text);

			// The rank list holds the best uploaded score.
			Die();
			// The better of the two runs is the score the week label must show.
			score = System.Math.Max(score, HUD.mTotalScore);
			UI.mReviveView.closeView();
			UI.mSettlementView.back();
			PlayerLoop.RunSeconds(2f);
			Assert.True(UI.mLoginView.gameObject.activeSelf);
			UI.mLoginView.showRankListView();
			// An empty week score label means the reply has not arrived; the limit of 300 bounds
			// the wait.
			Assert.True(PlayerLoop.RunUntil(() => UI.mRankListView.mRankListMyView.mWeekScoreLab.text != "", 300));
			Assert.Equal(score.ToString(), UI.mRankListView.mRankListMyView.mWeekScoreLab.text);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	static MHUIUsePropItem PropRow(string id)
	{
		// First throws InvalidOperationException if no row has that id.
		return UI.mUsePropView.mPropList.First(p => p.mInitialPropNode.Id == id);
	}

	[Fact]
	public void UsedPropsStartTheRun500MetresOnAndShieldTheRunnerTenSeconds()
	{
		server::GameServerHost host = Start();
		try
		{
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = "5000";
			Play();
			PropRow("1000").useProp();
			PropRow("1001").useProp();
			// The two props cost 1800 together: 5000 to 3200.
			Assert.Equal("3200", Info.gold);
			RunToTheGo();
			// With the props used, the meter already reads about 500 m at the go.
			Assert.InRange(HUD.mMeter, 500, 502);
			Hit(GamePlayer.mTAG_OBSTACLE);
			// The first obstacle does no harm, but 10 s later the same hit starts the dying.
			Assert.False(GamePlayer.SharedInstance.Dying);
			PlayerLoop.RunSeconds(10f);
			Hit(GamePlayer.mTAG_OBSTACLE);
			Assert.True(GamePlayer.SharedInstance.Dying);

			// The next run starts from nothing: the rows are unused again.
			Die();
			UI.mReviveView.closeView();
			UI.mSettlementView.OnPlayClicked();
			RunToTheGo();
			// The props counted for one run only: the next run starts at 0 m and dies on its first
			// obstacle.
			Assert.InRange(HUD.mMeter, 0, 2);
			Hit(GamePlayer.mTAG_OBSTACLE);
			Assert.True(GamePlayer.SharedInstance.Dying);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void ReviveViewTellsHowFarTheRecordIsOnlyWhileItIsNotBroken()
	{
		server::GameServerHost host = Start();
		try
		{
			MHUIReviveView revive = UI.mReviveView;
			// The view is shown without a run, and initView is called again after each change to
			// score or high score so it reads the new values.
			UI.showReviveView(true);
			HUD.mTotalScore = 4000;
			PlayerInfoData.getInstance.mPlayerInfoNode.highScores = "5000";
			revive.initView();
			// 5000 − 4000 = 1000 short shows the tip; a record already beaten (3000) shows an
			// empty tip.
			Assert.Equal("您还差1000积分就可以破纪录了!", revive.mTipsLab.text);
			PlayerInfoData.getInstance.mPlayerInfoNode.highScores = "3000";
			revive.initView();
			Assert.Equal("", revive.mTipsLab.text);
			// A gap of 14001 − 4000 = 10001 also leaves the tip empty.
			PlayerInfoData.getInstance.mPlayerInfoNode.highScores = "14001";
			revive.initView();
			Assert.Equal("", revive.mTipsLab.text);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void WithNoReviveCoinTheUnpaidRevivePaymentLeavesTheRunnerDeadUntilGivingUp()
	{
		server::GameServerHost host = Start();
		try
		{
			PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = "0";
			Play();
			RunToTheGo();
			Die();
			// With no coins the pay button shows at a price of 2, and reviveClick starts a payment
			// in place of spending a coin.
			Assert.True(UI.mReviveView.mReviveCostRmbBtn.activeSelf);
			Assert.Equal("2", UI.mReviveView.mCostRmbLab.text);
			UI.mReviveView.reviveClick();
			// The countdown waits for the payment, which never comes.
			PlayerLoop.RunSeconds(8f);
			Assert.True(GamePlayer.SharedInstance.IsDead);
			Assert.True(UI.mReviveView.gameObject.activeSelf);
			Assert.False(UI.mSettlementView.gameObject.activeSelf);
			// No payment is recorded in sms_payment, since the payment never succeeded.
			Assert.Equal(0f, PlayerPrefs.GetFloat("sms_payment", 0f));
			UI.mReviveView.closeView();
			// Only closeView gives up the revive, and it opens the settlement.
			Assert.True(UI.mSettlementView.gameObject.activeSelf);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void DeathsPastTheReviveLimitGoStraightToTheSettlement()
	{
		server::GameServerHost host = Start();
		try
		{
			// Nine coins, so the revive limit stops the revives before the coins run out.
			PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = "9";
			Play();
			RunToTheGo();
			for (int i = 0; i < GameController.SharedInstance.mMaxReviveCount; i++)
			{
				Die();
				Assert.True(UI.mReviveView.gameObject.activeSelf);
				UI.mReviveView.reviveClick();
				// Half a second after each revive lets the run go on before the next death.
				PlayerLoop.RunSeconds(0.5f);
			}
			Die();
			Assert.False(UI.mReviveView.gameObject.activeSelf);
			Assert.True(UI.mSettlementView.gameObject.activeSelf);
			// Each revive spent one coin, and 9 − 6 = 3 revives were taken before the last death
			// went straight to the settlement.
			Assert.Equal("6", Info.resurrectionCoin);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void PauseIsRefusedWhileTheRunnerIsDyingOrDead()
	{
		server::GameServerHost host = Start();
		try
		{
			Play();
			RunToTheGo();
			Hit(GamePlayer.mTAG_OBSTACLE);
			HUD.pauseGame();
			// Pausing while dying is refused; once dead it is refused too, and the controller
			// stays unpaused.
			Assert.False(UI.mPauseGameView.gameObject.activeSelf);
			PlayerLoop.RunSeconds(GamePlayer.mDYING_TIME + 0.2f);
			HUD.pauseGame();
			Assert.False(UI.mPauseGameView.gameObject.activeSelf);
			Assert.False(GameController.SharedInstance.IsPaused);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void PauseAndSettlementShowTheirContentAgainAfterLeavingThroughTheCutscene()
	{
		server::GameServerHost host = Start();
		try
		{
			// Both views are opened without a run and left through their cutscene exits; the next
			// open must show their content object again.
			UI.showPauseGameView(true);
			UI.mPauseGameView.exitGame();
			PlayerLoop.RunSeconds(2f);
			UI.showPauseGameView(true);
			Assert.True(UI.mPauseGameView.mContentObj.activeSelf);

			UI.showSettlementView();
			UI.mSettlementView.back();
			PlayerLoop.RunSeconds(2f);
			UI.showSettlementView();
			Assert.True(UI.mSettlementView.mContentObj.activeSelf);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void SettlementRaisesTheGradeWithTheWatermelonRewardOrElseMakesAnOffer()
	{
		server::GameServerHost host = Start();
		try
		{
			int gold = int.Parse(Info.gold);
			// Activity 1005 is on: 100000 gives 2 or 3 watermelons; 20000 reaches the first grade.
			HUD.mTotalScore = 100000;
			UI.showSettlementView();
			Assert.True(UI.mQRJDialog.gameObject.activeSelf);
			Assert.Contains(UI.mQRJDialog.mSp.spriteName, new[] { "xigua_2", "xigua_3" });
			// The watermelons are also stored in the has_xigua pref, which the mail exchange panel
			// reads.
			Assert.Equal(1, PlayerPrefs.GetInt("has_xigua", 0));
			Assert.True(UI.mGradeDialog.gameObject.activeSelf);
			Assert.Equal("grade_1", UI.mGradeDialog.mGradeSp.spriteName);
			Assert.Equal("1", Info.gradeLv);
			// Grade 1 sets the grade gold bonus to 0.05 and adds at least 2000 gold.
			Assert.Equal("0.05", Info.gradeGoldAdd);
			Assert.True(int.Parse(Info.gold) >= gold + 2000);

			// Short of the next grade (50000): the offer of the gift switch, the limited pack first.
			UI.mGradeDialog.closeDialog();
			// The dialogs from the first settlement are closed, so the second settlement's dialogs
			// are checked on their own.
			UI.showQRJDialog(false, 0);
			GameController.SharedInstance.mHeader.giftSwitch = "1";
			// A score of 1000 is far short of the next grade, so no grade dialog opens; with
			// giftSwitch "1" the limited pack dialog shows in its place.
			HUD.mTotalScore = 1000;
			UI.showSettlementView();
			Assert.False(UI.mGradeDialog.gameObject.activeSelf);
			Assert.True(UI.mXianshiDialog.gameObject.activeSelf);
			Assert.Equal("1", Info.gradeLv);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void SettlementLeavesForTheWeaponTheLevelUpOrTheShopPropPage()
	{
		server::GameServerHost host = Start();
		try
		{
			UI.showSettlementView();
			// Each exit goes through the cutscene, and 2 s lets it finish before the target view
			// is checked.
			UI.mSettlementView.showQianghuaWuqi();
			PlayerLoop.RunSeconds(2f);
			Assert.True(UI.mIntensifyView.gameObject.activeSelf);
			Assert.False(UI.mSettlementView.gameObject.activeSelf);
			UI.showIntensifyView(false);

			UI.showSettlementView();
			UI.mSettlementView.showPlayerLevelUp();
			PlayerLoop.RunSeconds(2f);
			Assert.True(UI.mChooseView.gameObject.activeSelf);
			UI.showChooseView(false);

			UI.showSettlementView();
			UI.mSettlementView.showQianghuaDaoju();
			PlayerLoop.RunSeconds(2f);
			Assert.True(UI.mShopView.gameObject.activeSelf);
			Assert.True(UI.mShopView.mPropView.gameObject.activeSelf);
			// The shop exit also sets the UI state to ShopView and ends with the cutscene view
			// hidden.
			Assert.Equal(MHUIManager.UISelectState.ShopView, UI.mUISelectState);
			Assert.False(UI.mCutscenesView.gameObject.activeSelf);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}
}
