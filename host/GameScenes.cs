// The game's scenes as its build would hold them, in build-index order: each scene names its root objects,
// and the engine fills their empty inspector fields with placeholders. Where the code indexes a list or looks
// up a child by name, the scene holds as many rows as the data needs, named as the code finds them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameScenes
{
	// The buttons that src/ shows and hides, keyed by the view's type and the handler that each sends (as NGUI's
	// button message on the prefab's button names it), with the view's fields that hold them: a tap of the handler
	// reaches the view only while one of them is shown. Rows made at run time are covered by their type.
	public static readonly Dictionary<string, string[]> Buttons = ButtonTable();

	// The scene's text inputs (the labels that an NGUI input fills), by the view's type and field.
	public static readonly string[] TextInputs = { "YybDialog.mInputLab" };

	static Dictionary<string, string[]> ButtonTable()
	{
		Dictionary<string, string[]> table = new Dictionary<string, string[]>
		{
			{ "MHUIChooseView.buyCharacter", new[] { "mBuyBtnObj" } },
			{ "MHUIChooseView.levelUp", new[] { "mBtns" } },
			{ "MHUIChooseView.aKeyFullLevel", new[] { "mBtns" } },
			{ "MHUIChooseView.showLvUpView", new[] { "mButtonGroupObj" } },
			{ "MHUIChooseView.showIntensifyView", new[] { "mButtonGroupObj" } },
			{ "MHUINightSkyKitView.exchange", new[] { "mExchangeBtn" } },
			{ "MHUINightSkyKitView.clickConfirmRemindEquipDialog", new[] { "mEquipBtn", "mRemindEquipDialog" } },
			{ "MHUIRunActivityItem.getReward", new[] { "mGetBtn" } },
			{ "MHUIScoreTaskView.giveAward", new[] { "mGetAwardBtn" } },
			{ "MHUIMailSystemItem.sendToMailCommand", new[] { "mGetAwardBtn" } },
			{ "MHUIMailSystemItem.showEmailContent", new[] { "mCheckContentBtn" } },
			{ "MHUIReviveView.reviveClick", new[] { "mReviveCostBtn", "mReviveCostRmbBtn" } },
			{ "MHUIIntensifyView.goldBuyUpgrade", new[] { "mButtons" } },
			{ "MHUIIntensifyView.rmbBuyUpgrade", new[] { "mButtons" } },
			{ "MHUISettlementView.showQianghuaWuqi", new[] { "mBianqiang" } },
			{ "MHUISettlementView.showPlayerLevelUp", new[] { "mBianqiang" } },
			{ "MHUISettlementView.showQianghuaDaoju", new[] { "mBianqiang" } },
			{ "MHUILoginView.showHelpDialog", new[] { "mHelpBtn" } },
			{ "MHUILoginView.viewMoreGames", new[] { "mMoreGameBtn" } },
			{ "MHUILoginView.showYYB", new[] { "mYYBBtn" } },
			{ "MHUILoginView.showMoxianLibao", new[] { "mMoxianLibaoBtn" } },
			{ "MHUILoginView.showNewPlayerLibao", new[] { "mNewPlayerBtn" } },
			{ "MHUILoginView.showXianshiLibao", new[] { "mXianshiBtn" } },
			{ "MHUISignItem.collect", new[] { "mCollectButton" } },
			{ "MHUISignItem.signed", new[] { "mSignedButton" } },
			{ "YybUI.showDialog", new[] { "mGetBtn" } },
		};
		// The settlement's play-again, leave and get-stronger buttons stand in both groups (one shows per run).
		foreach (string handler in new[] { "OnPlayClicked", "back", "showBianqiang" })
			table["MHUISettlementView." + handler] = new[] { "mButtonGroup1", "mButtonGroup2" };
		// The gift packs' close buttons: one of the three shows, by the server's gift switch.
		foreach (string close in new[] { "MHUIFirstChargeDialog.close", "MHMoxianLibaoDialog.close", "MHMoxianLibaoDialog.close2", "MHUINewPlayerDialog.close",
			"MHUIXianshiDialog.close", "MHUIXianshiDialog.close2", "MHUIChangwanLibaoDialog.close" })
			table[close] = new[] { "mCloseBtn", "mClose2Btn", "mClose3Btn" };
		return table;
	}

	public static void Register()
	{
		PlayerLoop.RegisterScene("SplashScene", b => b.Add("MHUISplashView", true, typeof(MHUISplashView)));
		PlayerLoop.RegisterScene("MovieScene", b => b.Add("MHMoviePlayer", true, typeof(MHMoviePlayer)));
		PlayerLoop.RegisterScene("LoginScene", b => b.Add("MHFirstScreenView", true, typeof(MHFirstScreenView)));
		PlayerLoop.RegisterScene("MainScene", MainScene);
		Prefabs();
	}

	static void MainScene(SceneBuilder b)
	{
		ListCounts(b);
		GameObject ui = b.Add("MHUIManager", true, typeof(MHUIManager));
		LoginView(ui);
		ShopView(ui);
		RankMail(ui);
		MHUIPauseGameView pause = View<MHUIPauseGameView>(ui, "mPauseGameView");
		Rows(pause, pause.mTaskList, "mTaskList", 5, "Content", "State/Sprite (finish)", "State/Sprite (doing)");
		// The pre-run prop panel: a shown row per initial prop.
		MHUIUsePropView useProp = View<MHUIUsePropView>(ui, "mUsePropView");
		for (int i = 0; i < 3; i++)
			useProp.mPropList.Add(Child(useProp.gameObject, "mPropList" + i, true, typeof(MHUIUsePropItem)).GetComponent<MHUIUsePropItem>());
		MHUINightSkyKitView wings = View<MHUINightSkyKitView>(ui, "mNightSkyKitView");
		Rows(wings, wings.mSkillList, "mSkillList", 3, "Label", "Sprite (skill_frame)");
		Child(wings.gameObject, "LeftArrowBtn", true);
		Child(wings.gameObject, "RightArrowBtn", true);
		MHUIIntensifyView weapon = View<MHUIIntensifyView>(ui, "mIntensifyView");
		weapon.mWeaponParentObj = Child(weapon.gameObject, "mWeaponParentObj", true, typeof(Camera));
		// The five skill checkboxes, named as onCheckboxClick tells them apart.
		for (int i = 1; i <= 5; i++)
			weapon.mCheckboxList.Add(Child(weapon.gameObject, "Checkbox" + i, true, typeof(UICheckbox)).GetComponent<UICheckbox>());
		// The choose view's price sits on its buy button, the level-up figures and buttons on their panel.
		MHUIChooseView choose = View<MHUIChooseView>(ui, "mChooseView");
		choose.mBuyBtnObj = Child(choose.gameObject, "mBuyBtnObj", true);
		choose.mBuyNumLab = Child(choose.mBuyBtnObj, "mBuyNumLab", true, typeof(UILabel)).GetComponent<UILabel>();
		choose.mLvUpPanel = Child(choose.gameObject, "mLvUpPanel", false);
		choose.mBtns = Child(choose.mLvUpPanel, "mBtns", true);
		foreach (string f in new[] { "mCurrentLvLab", "mLvUpCostLab", "mNextLvLab", "mMagentCurrentAddLab", "mMagentNextAddLab", "mShieldCurrentAddLab", "mShieldNextAddLab",
			"mShootCurrentAddLab", "mShootNextAddLab", "mMagicCurrentAddLab", "mMagicNextAddLab", "mScoreCurrentAddLab", "mScoreNextAddLab" })
			typeof(MHUIChooseView).GetField(f).SetValue(choose, Child(choose.mLvUpPanel, f, true, typeof(UILabel)).GetComponent<UILabel>());
		MHUIInGameView inGame = View<MHUIInGameView>(ui, "mInGameView");
		Rows(inGame, inGame.mSkillItems, "mSkillItems", 5, "Sprite (skill_1)", "Label");
		// The pickup notice: its sprite and name show while it does.
		inGame.mPropTips = Child(inGame.gameObject, "mPropTips", false);
		inGame.mPropSp = Child(inGame.mPropTips, "mPropSp", true, typeof(UISprite)).GetComponent<UISprite>();
		inGame.mPropNameLab = Child(inGame.mPropTips, "mPropNameLab", true, typeof(UILabel)).GetComponent<UILabel>();
		MHUILuckTurnTableView turn = View<MHUILuckTurnTableView>(ui, "mLuckTurnTableView");
		turn.mTurnTableObj = Child(turn.gameObject, "mTurnTableObj", true, typeof(TweenRotation));
		turn.mTurnTableObj.GetComponent<TweenRotation>().enabled = false;
		DailyPlay(ui, turn);
		// The notice's frame, so the view prints while it shows (the page itself is the web view's).
		Child(View<MHUINoticeView>(ui, "mNoticeView").gameObject, "mFrameSp", true, typeof(UISprite));

		b.Add("GameController", true, typeof(GameController));
		b.Add("GamePlayer", true, typeof(GamePlayer));
		b.Add("UIManagerOz", true, typeof(UIManagerOz));
		b.Add("AudioManager", true, typeof(AudioManager));
		b.Add("GameCamera", true, typeof(GameCamera), typeof(Camera));
		b.Add("TrackBuilder", true, typeof(TrackBuilder));
		Boss(b.Add("Monster", false, typeof(Monster)).GetComponent<Monster>());
		Tutorials(ui);
	}

	// The tutorial view is always on; its panels (mTutorial_1..5) are hidden until a step shows one of their
	// parts (mStep1..3), each a guide picture.
	static void Tutorials(GameObject ui)
	{
		TutorialView view = Child(ui, "mTutorialView", true, typeof(TutorialView)).GetComponent<TutorialView>();
		foreach (System.Reflection.FieldInfo f in typeof(TutorialView).GetFields())
		{
			Component panel = Child(view.gameObject, f.Name, false, f.FieldType).GetComponent(f.FieldType);
			f.SetValue(view, panel);
			for (int i = 1; i <= 3; i++)
			{
				GameObject step = Child(panel.gameObject, "mStep" + i, false, typeof(UISprite));
				step.GetComponent<UISprite>().spriteName = "guide";
				panel.GetType().GetField("mStep" + i).SetValue(panel, step);
			}
		}
	}

	// The rows that the views index, sized by the data they show.
	static void ListCounts(SceneBuilder b)
	{
		b.ListCount(typeof(MHUILoginView), "mBtnAni", 3);
		b.ListCount(typeof(MHUIChooseView), "mCheckBoxList", 5);
		foreach (string f in new[] { "mLabelList", "mStars", "mSkillItems" })
			b.ListCount(typeof(MHUIIntensifyView), f, 5);
		b.ListCount(typeof(MHUINightSkyKitChangeIcon), "mList", 5);
		b.ListCount(typeof(MHUIGradeTipsDialog), "mScoreLabs", 6);
		b.ListCount(typeof(MHUIGradeTipsDialog), "mItems", 6);
	}

	// The main menu, shown at load. Its gift-pack buttons are the rows of mLibaoBtns; they and the first-charge
	// button animate by mBtn2Ani.
	static void LoginView(GameObject ui)
	{
		MHUILoginView login = Child(ui, "mLoginView", true, typeof(MHUILoginView)).GetComponent<MHUILoginView>();
		login.mFirstChargeBtn = Child(login.gameObject, "mFirstChargeBtn", true, typeof(MHButtonAnimate));
		login.mBtn2Ani.Add(login.mFirstChargeBtn.GetComponent<MHButtonAnimate>());
		login.mMoxianLibaoBtn = Child(login.gameObject, "mMoxianLibaoBtn", true, typeof(MHButtonAnimate));
		login.mNewPlayerBtn = Child(login.gameObject, "mNewPlayerBtn", true, typeof(MHButtonAnimate));
		login.mXianshiBtn = Child(login.gameObject, "mXianshiBtn", true, typeof(MHButtonAnimate));
		foreach (GameObject btn in new[] { login.mMoxianLibaoBtn, login.mNewPlayerBtn, login.mXianshiBtn })
		{
			login.mLibaoBtns.Add(btn);
			login.mBtn2Ani.Add(btn.GetComponent<MHButtonAnimate>());
		}
	}

	// The shop: its gold tab with one row per GoldStore row, its prop tab with one row per PropStore row; and the
	// pre-run buy-gold dialog with its two offers.
	static void ShopView(GameObject ui)
	{
		MHUIShopView shop = View<MHUIShopView>(ui, "mShopView");
		shop.mGoldView = Child(shop.gameObject, "mGoldView", true);
		for (int i = 0; i < 5; i++)
			shop.mGoldItems.Add(Child(shop.mGoldView, "mGoldItems" + i, true, typeof(GoldConfigurationShow)));
		shop.mPropView = Child(shop.gameObject, "mPropView", false, typeof(MHUIStorePropView)).GetComponent<MHUIStorePropView>();
		for (int i = 0; i < 8; i++)
			shop.mPropView.mPropItems.Add(Child(shop.mPropView.gameObject, "mPropItems" + i, true, typeof(MHUIStorePropItem)).GetComponent<MHUIStorePropItem>());
		MHUIBuyGoldDialog buyGold = View<MHUIBuyGoldDialog>(ui, "mBuyGoldDialog");
		for (int i = 0; i < 2; i++)
			buyGold.mItems.Add(Child(buyGold.gameObject, "mBuyGoldItem" + i, true, typeof(MHUIBuyGoldItem)).GetComponent<MHUIBuyGoldItem>());
	}

	// The rank screen: the week list inside the object its tab shows, and two award items (the placeholders would
	// be one). The mail list inside the mail tab; one label per item on the exchange tab.
	static void RankMail(GameObject ui)
	{
		MHUIRankListView rank = View<MHUIRankListView>(ui, "mRankListView");
		rank.mWeekRankObj = Child(rank.gameObject, "mWeekRankObj", false);
		rank.mRankListWeekView = Child(rank.mWeekRankObj, "mRankListWeekView", true, typeof(MHUIRankListWeekView)).GetComponent<MHUIRankListWeekView>();
		MHUIRankListMyView my = View<MHUIRankListMyView>(rank.gameObject, "mRankListMyView");
		my.mAwardItem1 = View<MHUIRankListAwardItem>(my.gameObject, "mAwardItem1");
		my.mAwardItem2 = View<MHUIRankListAwardItem>(my.gameObject, "mAwardItem2");
		MHUIMailSystemView mail = View<MHUIMailSystemView>(ui, "mMailSystemView");
		mail.mMiddlePanel = Child(mail.gameObject, "mMiddlePanel", true);
		mail.mGrid = Child(mail.mMiddlePanel, "mGrid", true).transform;
		MHUIMailExchangeView ex = Child(mail.gameObject, "mExchangePanel", false, typeof(MHUIMailExchangeView)).GetComponent<MHUIMailExchangeView>();
		mail.mExchangePanel = ex;
		ex.mGroup = Child(ex.gameObject, "mGroup", true);
		List<UILabel>[] labs = { ex.mXuegaoLabs, ex.mXIguaLabs, ex.mBjlLabs, ex.mSmtLabs, ex.mKeleLabs };
		string[] names = { "mXuegaoLab", "mXIguaLab", "mBjlLab", "mSmtLab", "mKeleLab" };
		for (int i = 0; i < labs.Length; i++)
			labs[i].Add(Child(ex.mGroup, names[i], true, typeof(UILabel)).GetComponent<UILabel>());
	}

	// The daily-play screens with their rows shown: the sign-in days, the card dialog with its buy buttons, the
	// daily and points task rows with the skip dialog, the run party's stages and boxes, the run activity tab of
	// the activity screen and the luck-draw dialog's six rewards. The two dialogs carry a script so they print.
	static void DailyPlay(GameObject ui, MHUILuckTurnTableView turn)
	{
		MHUIManager manager = ui.GetComponent<MHUIManager>();
		MHUISignView sign = View<MHUISignView>(ui, "mSignView");
		sign.mItemsObj = Child(sign.gameObject, "mItemsObj", true);
		for (int i = 0; i < 7; i++)
		{
			MHUISignItem day = Child(sign.mItemsObj, "mSignItems" + i, true, typeof(MHUISignItem)).GetComponent<MHUISignItem>();
			day.mCollectButton = Label(day.gameObject, "mCollectButton", "领取").gameObject;
			day.mSignedButton = Label(day.gameObject, "mSignedButton", "补签").gameObject;
			day.mTickSp = Sprite(day.gameObject, "mTickSp", "tick");
			sign.mSignItems.Add(day);
		}
		manager.mRetroactiveCardDialog = Child(ui, "mRetroactiveCardDialog", false, typeof(MHGameObject));
		Child(manager.mRetroactiveCardDialog, "Buy1Btn", true);
		Child(manager.mRetroactiveCardDialog, "Buy10Btn", true);
		manager.mJumpTaskDialog = Child(ui, "mJumpTaskDialog", false, typeof(MHGameObject));

		MHUITaskView task = View<MHUITaskView>(ui, "mTaskView");
		task.mDayTaskObj = Child(task.gameObject, "mDayTaskObj", true);
		for (int i = 0; i < 5; i++)
		{
			task.mDayTaskItems.Add(Child(task.mDayTaskObj, "mDayTaskItems" + i, true, typeof(MHUIScoreTaskItem)).GetComponent<MHUIScoreTaskItem>());
			task.mDayAwardItems.Add(Child(task.mDayTaskObj, "mDayAwardItems" + i, true, typeof(MHUIScoreAwardItem)).GetComponent<MHUIScoreAwardItem>());
			task.mDayGetAwardBtns.Add(Label(task.mDayTaskObj, "mDayGetAwardBtns" + i, "领取").gameObject);
		}
		task.mScoreTaskView = Child(task.gameObject, "mScoreTaskView", false, typeof(MHUIScoreTaskView)).GetComponent<MHUIScoreTaskView>();
		task.mScoreTaskView.mGetAwardBtn = Label(task.mScoreTaskView.gameObject, "mGetAwardBtn", "领取").gameObject;
		for (int i = 0; i < 3; i++)
		{
			task.mScoreTaskView.mScoreTaskItems.Add(Child(task.mScoreTaskView.gameObject, "mScoreTaskItems" + i, true, typeof(MHUIScoreTaskItem)).GetComponent<MHUIScoreTaskItem>());
			task.mScoreTaskView.mScoreAwardItems.Add(Child(task.mScoreTaskView.gameObject, "mScoreAwardItems" + i, true, typeof(MHUIScoreAwardItem)).GetComponent<MHUIScoreAwardItem>());
		}

		MHUIRunPartyView party = View<MHUIRunPartyView>(ui, "mRunPartyView");
		for (int i = 0; i < 5; i++)
			party.mItems.Add(Child(party.gameObject, "mRunPartyItem" + i, true, typeof(MHUIRunPartyItem)).GetComponent<MHUIRunPartyItem>());
		party.mBox1 = Child(party.gameObject, "Box1", true);
		party.mBox2 = Child(party.gameObject, "Box2", true);
		party.mBox3 = Child(party.gameObject, "Box3", true);
		party.mBlackBox1 = Child(party.gameObject, "BlackBox1", true);
		party.mBlackBox2 = Child(party.gameObject, "BlackBox2", true);
		party.mBlackBox3 = Child(party.gameObject, "BlackBox3", true);
		party.mBox1Bg = Child(party.mBox1, "mBox1Bg", true, typeof(UISprite)).GetComponent<UISprite>();
		party.mBox2Bg = Child(party.mBox2, "mBox2Bg", true, typeof(UISprite)).GetComponent<UISprite>();
		party.mBox3Bg = Child(party.mBox3, "mBox3Bg", true, typeof(UISprite)).GetComponent<UISprite>();

		MHUIActivityView activity = View<MHUIActivityView>(ui, "mActivityView");
		MHUIRunActivityView run = Child(activity.gameObject, "mRunActivityView", true, typeof(MHUIRunActivityView)).GetComponent<MHUIRunActivityView>();
		// The run list is hidden until its tab (showRunList) shows it and fills the rows.
		run.mActivityObj = Child(run.gameObject, "mActivityObj", false);
		for (int i = 0; i < 5; i++)
		{
			MHUIRunActivityItem row = Child(run.mActivityObj, "mRunActivityItem" + i, true, typeof(MHUIRunActivityItem)).GetComponent<MHUIRunActivityItem>();
			row.mGetBtn = Label(row.gameObject, "mGetBtn", "领取").gameObject;
			run.mItems.Add(row);
		}
		MHUIEggFrenzyView egg = Child(activity.gameObject, "mEggFrenzyView", false, typeof(MHUIEggFrenzyView)).GetComponent<MHUIEggFrenzyView>();
		activity.mEggFrenzyView = egg;
		egg.mFreeSp = Sprite(egg.gameObject, "mFreeSp", "free");
		egg.mCostObj = Label(egg.gameObject, "mCostObj", "8000").gameObject;

		turn.mFreeLab = Label(turn.gameObject, "mFreeLab", "免费1次");
		turn.m2RmbSp = Sprite(turn.gameObject, "m2RmbSp", "2rmb");

		MHUILuckdrawDialog draw = View<MHUILuckdrawDialog>(ui, "mLuckdrawDialog");
		for (int i = 0; i < 6; i++)
			draw.mLuckdrawRewardItem.Add(Child(draw.gameObject, "mLuckdrawRewardItem" + i, true, typeof(MHUILuckdrawRewardItem)).GetComponent<MHUILuckdrawRewardItem>());
	}

	// The boss: a skill per MonsterSkillType slot (prefabs it copies), and a model with its animation clips.
	static void Boss(Monster monster)
	{
		foreach (Type t in SkillTypes)
			monster.mMonsterSkill.Add((MonsterSkillBase)Resources.Load("MonsterSkills/" + t.Name, t));
		monster.mMonsterObj = Child(monster.gameObject, "mMonsterObj", true, typeof(Animation));
		monster.mMonsterAnimation = monster.mMonsterObj.GetComponent<Animation>();
		foreach (string clip in new[] { "daiji", "ruchang", "shouji", "siwang", "zhaohuan01", "gunshi", "bingci", "xiaohuoqiu", "luolei" })
			monster.mMonsterAnimation.AddClip(new AnimationClip { name = clip, length = 1.5f }, clip);
	}

	// In MonsterSkillBase.MonsterSkillType order. The bomb skill has no slot of its own: this scene puts it in ICE_WAVE
	// (MonsterSkillIceWave is an empty class), so the conjure attack lays the bombs the runner throws back at the boss.
	static readonly Type[] SkillTypes =
	{
		typeof(MonsterSkillFireball), typeof(MonsterSkillBomb), typeof(MonsterSkillRollingStones), typeof(MonsterSkillThunderbolt),
		typeof(MonsterSkillBearBox), typeof(MonsterSkillBigEye), typeof(MonsterSkillBat), typeof(MonsterSKillDevil),
	};

	// The prefabs whose components the code takes without a check.
	static void Prefabs()
	{
		SkillPrefabs();
		Prefab("UI_Prefabs/MailItem", typeof(MHUIMailSystemItem));
		Prefab("UI_Prefabs/AwardItem", typeof(MHUIMailSystemAwardItem));
		foreach (string effect in new[] { "mh_meiqi_eff_ui007", "mh_meixue_eff_ui006", "mh_beibei_eff_ui008", "mh_xiaolan_eff_ui009", "mh_youle_eff_ui010" })
			Prefab(MHConstant.mEFFECT_PREFAB_PATH + effect, typeof(GameEffectController));
		foreach (string weapon in new[] { "weapon_meiqi", "weapon_meixue", "weapon_beibei", "weapon_xiaolan", "weapon_youle" })
			for (int lv = 0; lv < 5; lv++)
			{
				string path = MHConstant.mWEAPON_SHOW_PREFAB_PATH + weapon + lv;
				Resources.RegisterPrefab(path, () =>
				{
					GameObject go = new GameObject(weapon, typeof(MagicBarRotate));
					Child(go, "WeaponTouch", true, typeof(BoxCollider));
					return go;
				});
			}
	}

	// The skills with what they spawn: obstacles the runner dies on, the bomb it throws back, effects for the rest
	// (named as `hit <name>` finds them).
	static void SkillPrefabs()
	{
		Dictionary<string, string> spawns = new Dictionary<string, string> { { "mDevil", "Devil" }, { "mBear", "Bear" },
			{ "mBigEye", "BigEye" }, { "mRollingStonesPrefab", "RollingStone" }, { "mFireball", "Fireball" }, { "mBombPrefabObj", "Bomb" } };
		foreach (string name in spawns.Values)
		{
			Resources.RegisterPrefab("MonsterSkills/" + name, () =>
			{
				GameObject go = new GameObject(name, typeof(BoxCollider));
				if (name == "Devil") go.AddComponent<DevilLandObstacle>();
				if (name == "Bear") go.AddComponent<BearObstacle>();
				go.tag = name == "Bomb" ? GamePlayer.mTAG_BOMB : GamePlayer.mTAG_OBSTACLE;
				return go;
			});
		}
		Prefab("MonsterSkills/Effect", typeof(GameEffectController));
		foreach (Type type in SkillTypes)
		{
			Resources.RegisterPrefab("MonsterSkills/" + type.Name, () =>
			{
				GameObject go = new GameObject(type.Name, type);
				foreach (System.Reflection.FieldInfo f in type.GetFields())
					if (f.FieldType == typeof(GameObject))
						f.SetValue(go.GetComponent(type), Resources.Load("MonsterSkills/" + (spawns.ContainsKey(f.Name) ? spawns[f.Name] : "Effect")));
				return go;
			});
		}
	}

	// A widget that the scene shows as drawn: a label with its text, a sprite with its name.
	static UILabel Label(GameObject parent, string name, string text)
	{
		UILabel label = Child(parent, name, true, typeof(UILabel)).GetComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(GameObject parent, string name, string sprite)
	{
		UISprite sp = Child(parent, name, true, typeof(UISprite)).GetComponent<UISprite>();
		sp.spriteName = sprite;
		return sp;
	}

	static void Prefab(string path, Type component)
	{
		string name = path.Substring(path.LastIndexOf('/') + 1);
		Resources.RegisterPrefab(path, () => new GameObject(name, component));
	}

	// A view of the UI, hidden until the game shows it.
	static T View<T>(GameObject ui, string name) where T : Component
	{
		return Child(ui, name, false, typeof(T)).GetComponent<T>();
	}

	static GameObject Child(GameObject parent, string name, bool active, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.SetActive(active);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	// Rows named after the list (mTaskList0, ...), each with the children the code finds by path: a sprite
	// where the last part of the path names one, else a label.
	static void Rows(Component view, List<GameObject> list, string field, int count, params string[] paths)
	{
		for (int i = 0; i < count; i++)
		{
			GameObject row = Child(view.gameObject, field + i, true);
			foreach (string path in paths)
			{
				GameObject parent = row;
				string[] parts = path.Split('/');
				for (int p = 0; p < parts.Length - 1; p++)
				{
					Transform t = parent.transform.Find(parts[p]);
					parent = t != null ? t.gameObject : Child(parent, parts[p], true);
				}
				string last = parts[parts.Length - 1];
				Child(parent, last, true, last.StartsWith("Sprite") ? typeof(UISprite) : typeof(UILabel));
			}
			list.Add(row);
		}
	}
}
