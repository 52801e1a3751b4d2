/*
 * Drives MainScene frame by frame through its own handlers and checks the results on the shared
 * singletons (MHUIManager, GamePlayer, GameController, TrackBuilder) and in PlayerPrefs and the
 * saved profile. A test calls TestEngine.Fresh, writes a tutorial index, starts the scene with its
 * game server, then steps frames with PlayerLoop.RunUntil, RunSeconds or RunFrames. Collisions are
 * simulated by calling GamePlayer.OnTriggerEnter with a tagged collider object. The Engine
 * collection keeps these tests from running in parallel with others in it, since they share static
 * engine state. Each test stops the server host in finally and ends by asserting that
 * PlayerLoop.Exceptions is empty.
 */
extern alias server;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The boss stage of a run, the track tables of the set the run is on, and the menu tutorial's
/// steps 7-11, each driven from the menu as a player would.
/// </summary>
[Collection("Engine")]
public class BossTutorialTests
{
	// The boss comes at 500 m (50 s of running) after the 3-2-1: frames enough to reach it.
	const int mBOSS_FRAMES = 3000;

	// MainScene for a player at that tutorial index, with a run started from the menu.
	static server::GameServerHost StartRun(int tutorialIndex)
	{
		// The index is written after the reset and before the scene starts, so MainScene sees it
		// from its first frame. Index 12 is the one from which no tutorial step shows.
		TestEngine.Fresh();
		PlayerPrefs.SetInt("bll_tutorial_index", tutorialIndex);
		server::GameServerHost host = NetworkTests.StartMainSceneKeepingPrefs();
		PlayerLoop.RunSeconds(3f);
		// Presses Play as the menu button would. The pre-run prop panel showing is taken as the
		// run having begun.
		MHUIManager.mSharedInstance.mLoginView.OnPlayClicked();
		Assert.True(PlayerLoop.RunUntil(() => MHUIManager.mSharedInstance.mUsePropView.gameObject.activeSelf, 300));
		return host;
	}

	// The engine's report of the runner touching an object of that tag, as the host's `hit` delivers it.
	static void Hit(string tag)
	{
		// The BoxCollider is there only so GetComponent<Collider> finds one. The trigger call is
		// made directly, and the object is destroyed right after so repeated hits leave nothing
		// behind.
		GameObject other = new GameObject(tag, typeof(BoxCollider));
		other.tag = tag;
		GamePlayer.SharedInstance.OnTriggerEnter(other.GetComponent<Collider>());
		Object.Destroy(other);
	}

	static List<GameObject> Active(string name)
	{
		// Inactive objects are left out, so a devil, bomb or BigEye that is only disabled is not
		// counted.
		return PlayerLoop.SceneObjects.Where(o => o.name == name && o.activeInHierarchy).ToList();
	}

	// Runs until the boss's warning shows.
	static void RunToBoss()
	{
		Assert.True(PlayerLoop.RunUntil(() => MHUIManager.mSharedInstance.mBossWaringView.gameObject.activeSelf, mBOSS_FRAMES));
	}

	// The runner runs into obstacles until one kills it (a shield from the pre-run props takes the first ones).
	static void Die()
	{
		// Each frame it reports one more obstacle hit and then checks Dying, for up to 900 frames.
		// However many hits the shield absorbs, the loop keeps going until the runner dies.
		Assert.True(PlayerLoop.RunUntil(() => { Hit(GamePlayer.mTAG_OBSTACLE); return GamePlayer.SharedInstance.Dying; }, 900));
	}

	// The dead runner gives up the revive; the settlement opens.
	static void DieAndGiveUp()
	{
		MHUIManager ui = MHUIManager.mSharedInstance;
		Die();
		Assert.True(PlayerLoop.RunUntil(() => ui.mReviveView.gameObject.activeSelf, 300));
		// Closing the revive view declines the revive; after that the settlement view is awaited.
		ui.mReviveView.closeView();
		Assert.True(PlayerLoop.RunUntil(() => ui.mSettlementView.gameObject.activeSelf, 300));
	}

	[Fact]
	public void BossWarnsAttacksWithTheBombTipsAndItsDeathCountsTheBossGoldIntoTheRun()
	{
		server::GameServerHost host = StartRun(12);
		try
		{
			MHUIManager ui = MHUIManager.mSharedInstance;
			Monster boss = GameController.SharedInstance.mMonster;
			RunToBoss();
			// During the boss stage the track is on set 7; after the kill it is back on set 6, as
			// checked further down.
			Assert.Equal(7, TrackBuilder.SharedInstance.CurrentEnvironmentSetId);
			// Waits for the boss's "ruchang" animation; by then the warning view must be hidden.
			Assert.True(PlayerLoop.RunUntil(() => boss.mMonsterAnimation.IsPlaying("ruchang"), 200));
			Assert.False(ui.mBossWaringView.gameObject.activeSelf);

			// The first attack of level 1 drops a devil ahead; it is removed once the runner has passed it.
			Assert.True(PlayerLoop.RunUntil(() => Active("Devil").Count == 1, 600));
			Assert.True(PlayerLoop.RunUntil(() => Active("Devil").Count == 0 && boss.GetComponentInChildren<MonsterSKillDevil>() == null, 300));

			// The first bombs come lined up with the tips, which stop the game until closed.
			Assert.True(PlayerLoop.RunUntil(() => ui.mBossBombTips.gameObject.activeSelf, 3000));
			// The bomb tips hold the game at Time.timeScale 0 until close is called.
			Assert.Equal(0f, Time.timeScale);
			ui.mBossBombTips.close();
			List<GameObject> bombs = Active("Bomb");
			Assert.Equal(3, bombs.Count);
			// Before the first kill each bomb thrown back takes 2 of the boss's 20 lives.
			foreach (GameObject bomb in bombs)
				GamePlayer.SharedInstance.OnTriggerEnter(bomb.GetComponent<Collider>());
			Assert.True(ui.mInGameView.mBossBloodObj.activeSelf);
			// Three bombs at 2 lives each leave 20 − 6 = 14 lives, so the bar fills to 14 / 20 =
			// 0.7.
			Assert.Equal(0.7f, ui.mInGameView.mBossBloodFrontBgSp.fillAmount, 3);
			// Seven more hits at 2 lives each take the remaining 14, which kills the boss.
			for (int i = 0; i < 7; i++)
				Hit(GamePlayer.mTAG_BOMB);
			Assert.True(boss.mIsDeath);

			int coins = GamePlayer.SharedInstance.CoinCountTotal;
			Assert.True(PlayerLoop.RunUntil(() => ui.mBossWinView.gameObject.activeSelf, 100));
			Assert.True(PlayerLoop.RunUntil(() => !ui.mBossWinView.gameObject.activeSelf, 600));
			Assert.Equal("+5000", ui.mBossWinView.mAddGoldLab.text);
			// The run goes on meanwhile and picks up its own coins too.
			Assert.InRange(GamePlayer.SharedInstance.CoinCountTotal - coins, 5000, 5100);
			Assert.Equal(6, TrackBuilder.SharedInstance.CurrentEnvironmentSetId);
			// The default of -1 makes a missing AttackBossTimes key fail the check; one kill gives
			// 1.
			Assert.Equal(1, PlayerPrefs.GetInt("AttackBossTimes", -1));
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void AfterAKillTheNextRunsBossFliesInAgainWithFullLifeAndTakesOneLifeAHit()
	{
		server::GameServerHost host = StartRun(12);
		try
		{
			MHUIManager ui = MHUIManager.mSharedInstance;
			Monster boss = GameController.SharedInstance.mMonster;
			RunToBoss();
			// Five seconds let the boss stage get under way before the bombs are reported.
			PlayerLoop.RunSeconds(5f);
			// Ten hits at 2 lives each take all 20 lives of a boss not yet killed.
			for (int i = 0; i < 10; i++)
				Hit(GamePlayer.mTAG_BOMB);
			Assert.True(PlayerLoop.RunUntil(() => ui.mBossWinView.gameObject.activeSelf, 100));
			DieAndGiveUp();
			// Play from the settlement starts the next run with the same Monster object, which
			// must come back alive.
			ui.mSettlementView.OnPlayClicked();

			RunToBoss();
			Assert.False(boss.mIsDeath);
			Assert.True(PlayerLoop.RunUntil(() => boss.mMonsterAnimation.IsPlaying("ruchang"), 200));
			Hit(GamePlayer.mTAG_BOMB);
			// After a kill a hit takes one life: 20 − 1 = 19, shown as 19 / 20 = 0.95 on the bar.
			Assert.Equal(19, boss.mMonsterLifeCount);
			Assert.Equal(0.95f, ui.mInGameView.mBossBloodFrontBgSp.fillAmount, 3);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void RunnerDeathStopsTheAttacksARevivesBringsThemBackAndLeavingTheRunClearsTheSkills()
	{
		server::GameServerHost host = StartRun(12);
		try
		{
			MHUIManager ui = MHUIManager.mSharedInstance;
			Monster boss = GameController.SharedInstance.mMonster;
			RunToBoss();
			// Killed while the devil's marker shows: the devil never lands.
			Assert.True(PlayerLoop.RunUntil(() => boss.GetComponentInChildren<MonsterSKillDevil>() != null, 600));
			Die();
			Assert.True(PlayerLoop.RunUntil(() => ui.mReviveView.gameObject.activeSelf, 300));
			// Four seconds with the revive view open; no devil may appear during them.
			PlayerLoop.RunSeconds(4f);
			Assert.Empty(Active("Devil"));

			ui.mReviveView.reviveClick();
			// After the revive the boss attacks again, seen as more than one skill component under
			// it.
			Assert.True(PlayerLoop.RunUntil(() => boss.GetComponentsInChildren<MonsterSkillBase>().Length > 1, 600));

			// Leaving the run mid-fight takes the boss's skills and what they placed away with it.
			Assert.True(PlayerLoop.RunUntil(() => Active("BigEye").Count == 1, 600));
			DieAndGiveUp();
			ui.mSettlementView.back();
			Assert.True(PlayerLoop.RunUntil(() => ui.mLoginView.gameObject.activeSelf, 300));
			// The checks come two frames after the menu shows, so removals done at the end of a
			// frame are counted.
			PlayerLoop.RunFrames(2);
			// includeInactive is true, so disabled skill components still fail the check and only
			// removed ones pass.
			Assert.Empty(boss.GetComponentsInChildren<MonsterSkillBase>(true));
			Assert.Empty(Active("BigEye"));
			Assert.Equal(6, TrackBuilder.SharedInstance.CurrentEnvironmentSetId);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void RunLoadsThePieceTypesOfTheSetItRunsOnAndTheBossSetSkipsThePickupTips()
	{
		TestEngine.Fresh();
		PlayerPrefs.SetInt("bll_tutorial_index", 12);
		server::GameServerHost host = NetworkTests.StartMainSceneKeepingPrefs();
		try
		{
			MHUIManager ui = MHUIManager.mSharedInstance;
			TrackBuilder track = TrackBuilder.SharedInstance;
			PlayerLoop.RunSeconds(3f);
			// The Egypt set, as a scene made for it would hold.
			track.CurrentEnvironmentSetId = 8;
			ui.mLoginView.OnPlayClicked();
			Assert.True(PlayerLoop.RunUntil(() => ui.mUsePropView.gameObject.activeSelf, 300));
			// On the menu there are 74 piece types, every one of set 8; the boss stage switches to
			// 23.
			Assert.Equal(74, track.PieceTypes.Count);
			Assert.All(track.PieceTypes.Values, d => Assert.Equal(8, d.EnvironmentSet));

			RunToBoss();
			Assert.Equal(23, track.PieceTypes.Count);
			// The prop tips are hidden first, and collecting a boost during the boss stage must
			// not show them again.
			ui.mInGameView.showPropTips(false);
			GamePlayer.SharedInstance.collectBonusItem(BonusItem.BonusItemType.Boost);
			Assert.False(ui.mInGameView.mPropTips.activeSelf);

			DieAndGiveUp();
			ui.mSettlementView.back();
			Assert.True(PlayerLoop.RunUntil(() => ui.mLoginView.gameObject.activeSelf, 300));
			PlayerLoop.RunSeconds(1f);
			// Back on the menu the track returns to set 8 with its 74 piece types, and mOrnSp's
			// colour is black.
			Assert.Equal(8, track.CurrentEnvironmentSetId);
			Assert.Equal(74, track.PieceTypes.Count);
			Assert.Equal(new Color(0f, 0f, 0f), ui.mLoginView.mOrnSp.color);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void FirstRunEndsInStep7WhoseStepsGrantUpgradeInTheShopAndLeadToStep8()
	{
		// Index -1 is the first run, and its end leads into tutorial step 7.
		server::GameServerHost host = StartRun(-1);
		try
		{
			MHUIManager ui = MHUIManager.mSharedInstance;
			TutorialView tutorial = ui.mTutorialView;
			UIInfo.PlayerInfoNode player = PlayerInfoData.getInstance.mPlayerInfoNode;
			int gold = int.Parse(player.gold);
			// Twenty seconds of running make sure the run has coins before it ends.
			PlayerLoop.RunSeconds(20f);
			Die();
			Assert.True(PlayerLoop.RunUntil(() => tutorial.mTutorial_1.mStep1.activeInHierarchy, 300));
			// The tutorial shows in place of both the revive view and the settlement view.
			Assert.False(ui.mSettlementView.gameObject.activeSelf);
			Assert.False(ui.mReviveView.gameObject.activeSelf);
			Assert.Equal(7, PlayerPrefs.GetInt("bll_tutorial_index", -1));
			// The starter grant and the run's coins and score, saved.
			int coins = ui.mInGameView.mCoinTotal;
			Assert.True(coins > 0);
			PlayerInfoData.getInstance.readPlayerInfo();
			player = PlayerInfoData.getInstance.mPlayerInfoNode;
			// Saved gold is the starting gold plus a 5000 grant plus the run's coins; for example
			// 1000 + 5000 + 120 = 6120.
			Assert.Equal(gold + 5000 + coins, int.Parse(player.gold));
			Assert.Equal(ui.mInGameView.mTotalScore.ToString(), player.highScores);

			tutorial.mTutorial_1.step1();
			Assert.True(PlayerLoop.RunUntil(() => ui.mLoginView.gameObject.activeSelf && tutorial.mTutorial_1.mStep2.activeInHierarchy, 300));
			tutorial.mTutorial_1.step2();
			Assert.True(ui.mShopView.gameObject.activeSelf);
			Assert.True(tutorial.mTutorial_1.mStep3.activeInHierarchy);
			// Reaching the shop step moves the index to 8.
			Assert.Equal(8, PlayerPrefs.GetInt("bll_tutorial_index", -1));
			tutorial.mTutorial_1.step3();
			Assert.False(tutorial.mTutorial_1.gameObject.activeSelf);
			// The shop step spends the 5000 granted earlier, leaving starting gold plus coins, and
			// item 4006 reaches level 1.
			Assert.Equal(gold + coins, int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold));
			Assert.Equal("1", (PlayerInfoData.getInstance.mPlayerInfoNode.store["4006"] as Hashtable)["Level"].ToString());

			ui.mShopView.back();
			// Leaving the shop shows the first step of the next tutorial on the menu.
			Assert.True(PlayerLoop.RunUntil(() => ui.mLoginView.gameObject.activeSelf && tutorial.mTutorial_2.mStep1.activeInHierarchy, 300));
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void Step9HoldsThePreRunPanelUntilUnPauseThenTheRunStarts()
	{
		server::GameServerHost host = StartRun(9);
		try
		{
			MHUIManager ui = MHUIManager.mSharedInstance;
			Tutorial_3 step9 = ui.mTutorialView.mTutorial_3;
			Assert.True(PlayerLoop.RunUntil(() => step9.mStep1.activeInHierarchy, 300));
			// The index moves on first, so the step shows once.
			Assert.Equal(10, PlayerPrefs.GetInt("bll_tutorial_index", -1));
			Assert.Equal(0f, Time.timeScale);
			// At timeScale 0 the pre-run panel is still up five seconds later, because unPause has
			// not been called yet.
			PlayerLoop.RunSeconds(5f);
			Assert.True(ui.mUsePropView.gameObject.activeSelf);

			step9.unPause();
			Assert.False(step9.gameObject.activeSelf);
			Assert.False(GameController.SharedInstance.IsPaused);
			// mMeter rising above 0 is taken as the runner moving.
			Assert.True(PlayerLoop.RunUntil(() => ui.mInGameView.mMeter > 0, 300));
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void Step10GrantsWing1104AtTheSettlementAndTheWingViewMovesTo11AndEquipsIt()
	{
		server::GameServerHost host = StartRun(10);
		try
		{
			MHUIManager ui = MHUIManager.mSharedInstance;
			Tutorial_4 step10 = ui.mTutorialView.mTutorial_4;
			Assert.True(PlayerLoop.RunUntil(() => ui.mInGameView.mMeter > 0, 300));
			DieAndGiveUp();
			// Step 10 shows at the settlement, and the saved profile already owns wing 1104.
			Assert.True(step10.mStep1.activeInHierarchy);
			PlayerInfoData.getInstance.readPlayerInfo();
			Assert.Equal("1", (PlayerInfoData.getInstance.mPlayerInfoNode.wings["1104"] as Hashtable)["Have"].ToString());

			step10.step1();
			Assert.True(PlayerLoop.RunUntil(() => ui.mLoginView.gameObject.activeSelf && step10.mStep2.activeInHierarchy, 300));
			ui.mLoginView.showNightSkyKit();
			Assert.True(PlayerLoop.RunUntil(() => ui.mNightSkyKitView.gameObject.activeSelf && step10.mStep3.activeInHierarchy, 300));
			Assert.Equal(11, PlayerPrefs.GetInt("bll_tutorial_index", -1));
			// Four step3 taps go through the step's remaining parts; at the end wing 1104 is bound
			// to character 5000.
			for (int i = 0; i < 4; i++)
				step10.step3();
			Assert.False(step10.gameObject.activeSelf);
			PlayerInfoData.getInstance.readPlayerInfo();
			Assert.Equal("5000", (PlayerInfoData.getInstance.mPlayerInfoNode.wings["1104"] as Hashtable)["BindingId"].ToString());

			ui.mNightSkyKitView.back();
			Assert.True(PlayerLoop.RunUntil(() => ui.mLoginView.gameObject.activeSelf && ui.mTutorialView.mTutorial_5.mStep1.activeInHierarchy, 300));
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void Step11LevelsUpForFreeAndFrom12NoStepShowsAndARunEndsInTheReviveView()
	{
		// Uses no StartRun, because step 11 shows on the menu before any run.
		TestEngine.Fresh();
		PlayerPrefs.SetInt("bll_tutorial_index", 11);
		server::GameServerHost host = NetworkTests.StartMainSceneKeepingPrefs();
		try
		{
			MHUIManager ui = MHUIManager.mSharedInstance;
			Tutorial_5 step11 = ui.mTutorialView.mTutorial_5;
			Assert.True(PlayerLoop.RunUntil(() => step11.mStep1.activeInHierarchy, 300));
			ui.mLoginView.showChoose();
			Assert.True(PlayerLoop.RunUntil(() => ui.mChooseView.gameObject.activeSelf && step11.mStep2.activeInHierarchy, 300));
			ui.mChooseView.showLvUpView();
			Assert.True(step11.mStep3.activeInHierarchy);
			// While step 11 is active, the cost label shows the free text instead of a gold price.
			Assert.Equal("免费", ui.mChooseView.mLvUpCostLab.text);
			string gold = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
			ui.mChooseView.levelUp();
			// levelUp moves the index to 12, takes character 5000 to level 2 in the saved profile
			// and leaves the gold as it was.
			Assert.Equal(12, PlayerPrefs.GetInt("bll_tutorial_index", -1));
			Assert.False(step11.gameObject.activeSelf);
			PlayerInfoData.getInstance.readPlayerInfo();
			Assert.Equal("2", (PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5000"] as Hashtable)["level"].ToString());
			Assert.Equal(gold, PlayerInfoData.getInstance.mPlayerInfoNode.gold);

			ui.mChooseView.back();
			Assert.True(PlayerLoop.RunUntil(() => ui.mLoginView.gameObject.activeSelf, 300));
			PlayerLoop.RunSeconds(1f);
			// From index 12 the tutorial view holds no sprites, both on the menu and at the revive
			// view after a death.
			Assert.Empty(ui.mTutorialView.GetComponentsInChildren<UISprite>());
			ui.mLoginView.OnPlayClicked();
			Assert.True(PlayerLoop.RunUntil(() => ui.mUsePropView.gameObject.activeSelf, 300));
			Assert.True(PlayerLoop.RunUntil(() => ui.mInGameView.mMeter > 0, 600));
			Die();
			Assert.True(PlayerLoop.RunUntil(() => ui.mReviveView.gameObject.activeSelf, 300));
			Assert.Empty(ui.mTutorialView.GetComponentsInChildren<UISprite>());
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}
}
