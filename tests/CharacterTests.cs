/*
 * Tests the choose, weapon-upgrade and wings screens by calling their button handlers directly,
 * then checking labels, the in-memory profile (PlayerInfoData.mPlayerInfoNode) and the profile
 * read back from storage. Start calls TestEngine.Fresh, lets the caller edit the fresh profile and
 * saves it, and only then starts MainScene, so the scene begins from the edited profile. Payments
 * depend on the static AndroidActivity.PaySucceeds: a test sets it true just around one pay call
 * and resets it in finally, as it does with the app channel, so later tests start with payments
 * failing. With no edits the profile holds 1000 gold and character 5000.
 */
extern alias server;
using System;
using System.Collections;
using UnityEngine;
using Xunit;

// Choose, buy and level up characters, the weapon upgrade and the wings, run from MainScene.
[Collection("Engine")]
public class CharacterTests
{
	static MHUIManager UM { get { return MHUIManager.mSharedInstance; } }

	/// <summary>
	/// Returns the live Hashtable of the in-memory profile, so a write to it changes the profile
	/// itself; the setups passed to Start rely on this before the save.
	/// </summary>
	static Hashtable Character(string id)
	{
		return (Hashtable)PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[id];
	}

	static Hashtable Wing(string id)
	{
		return (Hashtable)PlayerInfoData.getInstance.mPlayerInfoNode.wings[id];
	}

	// A fresh profile changed by setup and saved, then MainScene with its server, past the menu's intro.
	static server::GameServerHost Start(Action setup)
	{
		TestEngine.Fresh();
		// The edit goes between the reset and the save, so it reaches storage before the scene
		// loads the profile.
		setup();
		PlayerInfoData.getInstance.savePlayerInfo();
		server::GameServerHost host = NetworkTests.StartMainSceneKeepingPrefs();
		PlayerLoop.RunSeconds(2f);
		return host;
	}

	static MHUIChooseView OpenChoose()
	{
		UM.mLoginView.showChoose();
		PlayerLoop.RunSeconds(1f);
		return UM.mChooseView;
	}

	static MHUIIntensifyView OpenWeapon()
	{
		OpenChoose().showIntensifyView();
		PlayerLoop.RunSeconds(2f);
		return UM.mIntensifyView;
	}

	static MHUINightSkyKitView OpenWings()
	{
		UM.mLoginView.showNightSkyKit();
		PlayerLoop.RunSeconds(2f);
		return UM.mNightSkyKitView;
	}

	static string Saved(Func<UIInfo.PlayerInfoNode, string> read)
	{
		// Reads the profile back from storage first, so the check sees the saved value and not
		// only the one in memory.
		PlayerInfoData.getInstance.readPlayerInfo();
		return read(PlayerInfoData.getInstance.mPlayerInfoNode);
	}

	[Fact]
	public void ChooseShowsEachCharacterAndTwoTapsOnAnOwnedOneMakeItThePlayers()
	{
		// Character 5002 is made owned so that the second tap can select it.
		server::GameServerHost host = Start(() => Character("5002")["isHad"] = "1");
		try
		{
			MHUIChooseView choose = OpenChoose();
			Assert.True(choose.gameObject.activeInHierarchy);
			Assert.Equal("金币价值提升10%", choose.mNormalStateContentLab.text);
			Assert.Equal("Lv.1", choose.mLvLab.text);

			// The first tap only shows 5002's details; the player's character is still 5000.
			choose.showBeibei();
			Assert.Equal("道具时间延长10%", choose.mNormalStateContentLab.text);
			Assert.Equal("变身后飞行冲刺[ff0000](8级解锁)", choose.mChangeStateContentLab.text);
			Assert.Equal("5000", PlayerInfoData.getInstance.mPlayerInfoNode.characterID);

			// A second tap on the owned character that is shown selects it. Its tip is gone 3.5 s
			// later, and 5002 is saved as the character.
			choose.showBeibei();
			Assert.Equal("[ffff00]已选择上场！", UM.mRewardsTips.mTipsLab.text);
			PlayerLoop.RunSeconds(3.5f);
			Assert.False(UM.mRewardsTips.gameObject.activeSelf);
			Assert.Equal("5002", Saved(p => p.characterID));
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void BuyingACharacterForGoldThenLevellingItUpTakeTheGold()
	{
		server::GameServerHost host = Start(() => PlayerInfoData.getInstance.mPlayerInfoNode.gold = "60000");
		try
		{
			MHUIChooseView choose = OpenChoose();
			choose.showBeibei();
			// 60000 − 50000 for the character leaves 10000; the level-up then costs 1200, leaving
			// 10000 − 1200 = 8800.
			Assert.Equal("50000", choose.mBuyNumLab.text);
			choose.buyCharacter();
			Assert.Equal("10000", choose.mGoldNumLab.text);
			Assert.Equal("[ffff00]购买成功！", UM.mRewardsTips.mTipsLab.text);
			Assert.Equal("50000", PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber);
			// Achievement 2104 counts the owned characters.
			Assert.Equal("2", ((Hashtable)PlayerInfoData.getInstance.mPlayerInfoNode.achieveTask["2104"])["Goal"]);

			choose.showLvUpView();
			Assert.Equal("1200", choose.mLvUpCostLab.text);
			choose.levelUp();
			Assert.Equal("Lv.2", choose.mLvLab.text);
			Assert.Equal("8800", choose.mGoldNumLab.text);
			Assert.Equal("1", Saved(p => ((Hashtable)p.characterInfo["5002"])["isHad"].ToString()));
			Assert.Equal("2", ((Hashtable)PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5002"])["level"]);
			Assert.Equal("8800", PlayerInfoData.getInstance.mPlayerInfoNode.gold);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void WeaponUpgradeForGoldRaisesTheLevelUnderATurningModel()
	{
		server::GameServerHost host = Start(() => PlayerInfoData.getInstance.mPlayerInfoNode.gold = "10000");
		try
		{
			MHUIIntensifyView weapon = OpenWeapon();
			Assert.True(weapon.gameObject.activeInHierarchy);
			// The first upgrade costs 2000, so 10000 − 2000 = 8000 afterwards, and the next level
			// is priced at 5000.
			Assert.Equal("2000", weapon.mUseGoldLab.text);
			MagicBarRotate model = weapon.mWeaponParentObj.GetComponentInChildren<MagicBarRotate>();
			Quaternion before = model.transform.rotation;
			PlayerLoop.RunSeconds(0.5f);
			// The weapon model turns by itself, so its rotation has changed half a second later.
			Assert.NotEqual(before, model.transform.rotation);

			weapon.goldBuyUpgrade();
			Assert.Equal("8000", weapon.mGoldNumLab.text);
			PlayerLoop.RunSeconds(3f);
			Assert.Equal("5000", weapon.mUseGoldLab.text);
			Assert.Equal("skill_1", weapon.mSkillItems[0].spriteName);
			Assert.NotNull(weapon.mWeaponParentObj.GetComponentInChildren<MagicBarRotate>());
			Assert.Equal("1", Saved(p => ((Hashtable)p.characterInfo["5000"])["weaponLv"].ToString()));
			// Daily task 2004 "强化一次武器" and achievement 2105 move.
			Assert.Equal("1", ((Hashtable)PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask[3])["isFinish"]);
			Assert.Equal("1", ((Hashtable)PlayerInfoData.getInstance.mPlayerInfoNode.achieveTask["2105"])["Goal"]);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void WingsPageExchangeAndEquipOnTheCurrentCharacter()
	{
		server::GameServerHost host = Start(() => PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = "40");
		try
		{
			MHUINightSkyKitView wings = OpenWings();
			// There are 40 angel fragments against 30 needed. The left arrow shows the devil wing,
			// which needs 100, and the right arrow goes back to the angel wing.
			Assert.Equal("当前： 40 / 30", wings.mCurrentFragmentLab.text);
			wings.clickArrow(new GameObject("LeftArrowBtn"));
			Assert.Equal("100个恶魔碎片", wings.mNeedFragmentLab.text);
			wings.clickArrow(new GameObject("RightArrowBtn"));
			Assert.Equal("30个天使碎片", wings.mNeedFragmentLab.text);

			// The exchange spends 30, leaving 10, then offers to equip. Confirming puts one wing
			// under the idle player's wing root and binds wing 1101 to 5000.
			wings.exchange();
			Assert.Equal("当前： 10 / 30", wings.mCurrentFragmentLab.text);
			Assert.True(wings.mRemindEquipDialog.activeSelf);
			wings.clickConfirmRemindEquipDialog();
			Assert.False(wings.mRemindEquipDialog.activeSelf);
			Assert.Equal("meiqi_icon", wings.mIconSp.spriteName);
			Assert.Equal(1, GamePlayer.SharedInstance.mIdlePlayer.mWingRoot.transform.childCount);
			Assert.Equal("5000", Saved(p => ((Hashtable)p.wings["1101"])["BindingId"].ToString()));
			Assert.Equal("10", PlayerInfoData.getInstance.mPlayerInfoNode.angelWings);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void BuyingACharacterFollowsItsPriceTypeAndPayOnlyGrantsWhenPaid()
	{
		server::GameServerHost host = Start(() => { });
		try
		{
			MHUIChooseView choose = OpenChoose();
			choose.showMeixue();
			// Character 5001 has a money price of 20. Unpaid, buying grants nothing; paid, it owns
			// the character and 20 is stored as sms_payment.
			Assert.Equal("20元", choose.mBuyNumLab.text);
			choose.buyCharacter();
			PlayerLoop.RunSeconds(1f);
			Assert.Equal("0", Character("5001")["isHad"]);
			AndroidActivity.PaySucceeds = true;
			choose.buyCharacter();
			AndroidActivity.PaySucceeds = false;
			Assert.Equal("1", Character("5001")["isHad"]);
			Assert.Equal(20f, PlayerPrefs.GetFloat("sms_payment"));

			// Youle is had for fragments only: no buy button and no buy.
			choose.showYoule();
			// Character 5004 needs 15 fragments and has no buy button, so buyCharacter changes
			// nothing and the default 1000 gold stays.
			Assert.Equal("游乐碎片：0/15", choose.mYoulePieceLab.text);
			Assert.False(choose.mBuyBtnObj.activeSelf);
			choose.buyCharacter();
			Assert.Equal("0", Character("5004")["isHad"]);
			Assert.Equal("1000", PlayerInfoData.getInstance.mPlayerInfoNode.gold);
		}
		finally
		{
			AndroidActivity.PaySucceeds = false;
			host.Stop();
		}
	}

	[Fact]
	public void ShortGoldShowsTheNewPlayerOfferUntilItIsTakenThenTheShopTip()
	{
		server::GameServerHost host = Start(() => { });
		try
		{
			MHUIChooseView choose = OpenChoose();
			choose.showBeibei();
			// 1000 gold falls short of 5002's 50000, so buying opens the new player dialog instead
			// of the shop tip.
			choose.buyCharacter();
			Assert.True(UM.mNewPlayerDialog.gameObject.activeSelf);
			Assert.False(UM.mGameTipsView.gameObject.activeSelf);
			UM.showNewPlayerDialog(false);

			// With newplayergift at 1 the offer counts as taken, so a shortage now shows the shop
			// tip, for full level and for the weapon upgrade alike.
			PlayerPrefs.SetInt("newplayergift", 1);
			choose.aKeyFullLevel();
			Assert.Equal("金币不足！是否前往商城购买？", UM.mGameTipsView.mContentLab.text);
			UM.showGameTipsView(false);
			choose.showMeiQi();
			choose.showIntensifyView();
			PlayerLoop.RunSeconds(2f);
			UM.mIntensifyView.goldBuyUpgrade();
			Assert.True(UM.mGameTipsView.gameObject.activeSelf);
			Assert.False(UM.mNewPlayerDialog.gameObject.activeSelf);
			// None of the attempts changed the profile.
			Assert.Equal("0", Character("5000")["weaponLv"]);
			Assert.Equal("0", Character("5002")["isHad"]);
			Assert.Equal("1", Character("5002")["level"]);
			Assert.Equal("1000", PlayerInfoData.getInstance.mPlayerInfoNode.gold);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void LevelUpShortOfGoldStartsThe30YuanPayExceptOnChannel7()
	{
		server::GameServerHost host = Start(() => { });
		try
		{
			MHUIChooseView choose = OpenChoose();
			choose.showLvUpView();
			// Short of gold, levelUp starts a payment. Unpaid, it changes nothing and shows no
			// tip.
			choose.levelUp();
			PlayerLoop.RunSeconds(1f);
			Assert.Equal("1", Character("5000")["level"]);
			Assert.Equal("1000", PlayerInfoData.getInstance.mPlayerInfoNode.gold);
			Assert.False(UM.mGameTipsView.gameObject.activeSelf);

			// Paid, it grants the gold only; the level-up is a tap of its own.
			AndroidActivity.PaySucceeds = true;
			choose.levelUp();
			AndroidActivity.PaySucceeds = false;
			// Paid, it adds 180000 gold (1000 + 180000 = 181000) and leaves the level at 1.
			Assert.Equal("181000", choose.mGoldNumLab.text);
			Assert.Equal("1", Character("5000")["level"]);

			PlayerInfoData.getInstance.mPlayerInfoNode.gold = "0";
			// On channel 7 a shortage shows the shop tip and starts no payment; finally puts the
			// channel back to 2.
			MHConstant.mUMENG_APP_CHANNEL = "7";
			choose.levelUp();
			Assert.Equal("金币不足！是否前往商城购买？", UM.mGameTipsView.mContentLab.text);
			Assert.Equal("0", PlayerInfoData.getInstance.mPlayerInfoNode.gold);
		}
		finally
		{
			AndroidActivity.PaySucceeds = false;
			MHConstant.mUMENG_APP_CHANNEL = "2";
			host.Stop();
		}
	}

	[Fact]
	public void FullLevelIsBoughtWithGoldWithoutBookingAPaymentOrPaidUnderTheGiftSwitch()
	{
		server::GameServerHost host = Start(() => PlayerInfoData.getInstance.mPlayerInfoNode.gold = "200000");
		try
		{
			MHUIChooseView choose = OpenChoose();
			choose.showLvUpView();
			choose.aKeyFullLevel();
			// Full level with enough gold costs 200000 − 20000 = 180000, reaches level 30, hides
			// the buttons and records no payment.
			Assert.Equal("Lv.30[ffff00](MAX)", choose.mLvLab.text);
			Assert.False(choose.mBtns.activeSelf);
			Assert.Equal("20000", PlayerInfoData.getInstance.mPlayerInfoNode.gold);
			Assert.Equal(0f, PlayerPrefs.GetFloat("sms_payment"));
			Assert.Equal("30", Saved(p => ((Hashtable)p.characterInfo["5000"])["level"].ToString()));

			// With giftSwitch at "1", full level becomes a payment. Unpaid the level stays at 5;
			// paid it goes to 30 and records 30, and the gold is untouched.
			GameController.SharedInstance.mHeader.giftSwitch = "1";
			Character("5000")["level"] = "5";
			choose.aKeyFullLevel();
			Assert.Equal("5", Character("5000")["level"]);
			AndroidActivity.PaySucceeds = true;
			choose.aKeyFullLevel();
			Assert.Equal("30", Character("5000")["level"]);
			Assert.Equal(30f, PlayerPrefs.GetFloat("sms_payment"));
			Assert.Equal("20000", PlayerInfoData.getInstance.mPlayerInfoNode.gold);
		}
		finally
		{
			AndroidActivity.PaySucceeds = false;
			host.Stop();
		}
	}

	[Fact]
	public void WeaponPayIsUnpaidUntilPaidThenTheWeaponIsFullAndItsTipFadesOut()
	{
		server::GameServerHost host = Start(() => { });
		try
		{
			MHUIIntensifyView weapon = OpenWeapon();
			weapon.rmbBuyUpgrade();
			PlayerLoop.RunSeconds(1f);
			// Unpaid, the money upgrade leaves the weapon at level 0. Paid, it records 30, and the
			// weapon reaches level 5 with its buttons hidden.
			Assert.Equal("0", Character("5000")["weaponLv"]);

			AndroidActivity.PaySucceeds = true;
			weapon.rmbBuyUpgrade();
			AndroidActivity.PaySucceeds = false;
			Assert.Equal(30f, PlayerPrefs.GetFloat("sms_payment"));
			PlayerLoop.RunSeconds(3f);
			Assert.False(weapon.mButtons.activeSelf);
			Assert.Equal("Lv5 战斗艺术", weapon.mSkillNameLab.text);
			Assert.Equal("5", Saved(p => ((Hashtable)p.characterInfo["5000"])["weaponLv"].ToString()));

			// Its tips fade out through its own "destory".
			weapon.cancelIOSPay();
			// Cancelling shows the failure tip, which is gone 3.5 s later.
			Assert.Equal("[00ff00]购买失败！", UM.mRewardsTips.mTipsLab.text);
			PlayerLoop.RunSeconds(3.5f);
			Assert.False(UM.mRewardsTips.gameObject.activeSelf);
		}
		finally
		{
			AndroidActivity.PaySucceeds = false;
			host.Stop();
		}
	}

	[Fact]
	public void ShortFragmentsOfferTheShownWingsFragments()
	{
		server::GameServerHost host = Start(() => PlayerInfoData.getInstance.mPlayerInfoNode.gold = "25000");
		try
		{
			MHUINightSkyKitView wings = OpenWings();
			// The change-icon tip on a wing not had offers that wing's (angel) fragments for gold.
			wings.clickOpenChangeIcon();
			Assert.Equal("该翅膀未兑换不可装备！是否前往商城购买碎片？", UM.mGameTipsView.mContentLab.text);
			UM.mGameTipsView.goToStore();
			// Buying from this tip spends 20000 of the 25000 gold: 5 angel fragments are had and
			// 5000 gold is left.
			Assert.Equal("当前： 5 / 30", wings.mCurrentFragmentLab.text);
			Assert.Equal("5000", wings.mGoldNumLab.text);

			// Short of gold, the angel offer buys gold: unpaid, nothing changes.
			wings.exchange();
			Assert.Equal("天使碎片不足！是否购买碎片？", UM.mGameTipsView.mContentLab.text);
			UM.mGameTipsView.goToStore();
			PlayerLoop.RunSeconds(1f);
			// The unpaid purchase changed neither the fragments nor the gold.
			Assert.Equal("5", PlayerInfoData.getInstance.mPlayerInfoNode.angelWings);
			Assert.Equal("5000", PlayerInfoData.getInstance.mPlayerInfoNode.gold);

			// The devil offer pays: unpaid nothing, paid five devil fragments.
			wings.clickArrow(new GameObject("RightArrowBtn"));
			wings.exchange();
			Assert.Equal("恶魔碎片不足！是否购买碎片？", UM.mGameTipsView.mContentLab.text);
			UM.mGameTipsView.goToStore();
			Assert.Equal("0", PlayerInfoData.getInstance.mPlayerInfoNode.devilWings);
			AndroidActivity.PaySucceeds = true;
			UM.mGameTipsView.goToStore();
			AndroidActivity.PaySucceeds = false;
			Assert.Equal("当前： 5 / 30", wings.mCurrentFragmentLab.text);
			Assert.Equal("5", Saved(p => p.devilWings));
			// Five devil fragments do not make the wing owned, so no equip button shows.
			Assert.False(wings.mEquipBtn.activeSelf);
		}
		finally
		{
			AndroidActivity.PaySucceeds = false;
			host.Stop();
		}
	}

	[Fact]
	public void ChangeIconMovesTheWingFromThePlayersCharacterToAnotherOwnedOne()
	{
		server::GameServerHost host = Start(() =>
		{
			// With 5002 owned and wing 1101 had, there are two characters the wing can be bound
			// to.
			Character("5002")["isHad"] = "1";
			Wing("1101")["Have"] = "1";
		});
		try
		{
			MHUINightSkyKitView wings = OpenWings();
			// Confirming the equip prompt binds the wing to 5000 and puts it on the idle player.
			wings.clickConfirmRemindEquipDialog();
			Assert.Equal(1, GamePlayer.SharedInstance.mIdlePlayer.mWingRoot.transform.childCount);

			wings.clickOpenChangeIcon();
			Assert.True(wings.mChangeIcon.gameObject.activeSelf);
			MHUINightSkyKitIconItem beibei = wings.mChangeIcon.mList.Find(i => i.gameObject.activeSelf && i.mCharacterId == "5002");
			MHUINightSkyKitIconItem meiqi = wings.mChangeIcon.mList.Find(i => i.gameObject.activeSelf && i.mCharacterId == "5000");
			Assert.Equal("select_beibei", beibei.mIconSp.spriteName);
			Assert.True(meiqi.mIsSelect);
			Assert.False(beibei.mIsSelect);
			// Only the two owned characters have an active icon, and 5000, which holds the wing,
			// is the selected one.
			Assert.Equal(2, wings.mChangeIcon.mList.FindAll(i => i.gameObject.activeSelf).Count);

			beibei.onClickSelect();
			// One frame lets the icon list close after the selection.
			PlayerLoop.RunFrame();
			Assert.False(wings.mChangeIcon.gameObject.activeSelf);
			Assert.Equal("beibei_icon", wings.mIconSp.spriteName);
			Assert.True(wings.mEquipBtn.activeSelf);
			// The wing moves to 5002: the idle player of 5000 loses it, and the equip button shows
			// for the character on display.
			Assert.Equal(0, GamePlayer.SharedInstance.mIdlePlayer.mWingRoot.transform.childCount);
			Assert.Equal("5002", Saved(p => ((Hashtable)p.wings["1101"])["BindingId"].ToString()));
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}
}
