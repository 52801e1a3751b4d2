// The game's scenes as its build would hold them, in build-index order: each scene names its root objects,
// and the engine fills their empty inspector fields with placeholders. Where the code indexes a list or looks
// up a child by name, the scene holds as many rows as the data needs, named as the code finds them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameScenes
{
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
		MHUIPauseGameView pause = View<MHUIPauseGameView>(ui, "mPauseGameView");
		Rows(pause, pause.mTaskList, "mTaskList", 5, "Content", "State/Sprite (finish)", "State/Sprite (doing)");
		MHUINightSkyKitView wings = View<MHUINightSkyKitView>(ui, "mNightSkyKitView");
		Rows(wings, wings.mSkillList, "mSkillList", 3, "Label", "Sprite (skill_frame)");
		MHUIInGameView inGame = View<MHUIInGameView>(ui, "mInGameView");
		Rows(inGame, inGame.mSkillItems, "mSkillItems", 5, "Sprite (skill_1)", "Label");
		MHUILuckTurnTableView turn = View<MHUILuckTurnTableView>(ui, "mLuckTurnTableView");
		turn.mTurnTableObj = Child(turn.gameObject, "mTurnTableObj", true, typeof(TweenRotation));
		turn.mTurnTableObj.GetComponent<TweenRotation>().enabled = false;

		b.Add("GameController", true, typeof(GameController));
		b.Add("GamePlayer", true, typeof(GamePlayer));
		b.Add("UIManagerOz", true, typeof(UIManagerOz));
		b.Add("AudioManager", true, typeof(AudioManager));
		b.Add("GameCamera", true, typeof(GameCamera), typeof(Camera));
		b.Add("TrackBuilder", true, typeof(TrackBuilder));
		Boss(b.Add("Monster", false, typeof(Monster)).GetComponent<Monster>());
	}

	// The rows that the views index, sized by the data they show.
	static void ListCounts(SceneBuilder b)
	{
		b.ListCount(typeof(MHUILoginView), "mBtnAni", 3);
		b.ListCount(typeof(MHUIChooseView), "mCheckBoxList", 5);
		foreach (string f in new[] { "mCheckboxList", "mLabelList", "mStars", "mSkillItems" })
			b.ListCount(typeof(MHUIIntensifyView), f, 5);
		b.ListCount(typeof(MHUIStorePropView), "mPropItems", 8);
		b.ListCount(typeof(MHUITaskView), "mDayTaskItems", 5);
		b.ListCount(typeof(MHUITaskView), "mDayAwardItems", 5);
		b.ListCount(typeof(MHUITaskView), "mDayGetAwardBtns", 5);
		b.ListCount(typeof(MHUIScoreTaskView), "mScoreTaskItems", 3);
		b.ListCount(typeof(MHUIScoreTaskView), "mScoreAwardItems", 3);
		b.ListCount(typeof(MHUIRunPartyView), "mItems", 5);
		b.ListCount(typeof(MHUIRunActivityView), "mItems", 5);
		b.ListCount(typeof(MHUINightSkyKitChangeIcon), "mList", 5);
		b.ListCount(typeof(MHUIGradeTipsDialog), "mScoreLabs", 6);
		b.ListCount(typeof(MHUIGradeTipsDialog), "mItems", 6);
		b.ListCount(typeof(MHUIUsePropView), "mPropList", 3);
		b.ListCount(typeof(MHUILuckdrawDialog), "mLuckdrawRewardItem", 6);
		b.ListCount(typeof(MHUIBuyGoldDialog), "mItems", 2);
		b.ListCount(typeof(MHUISignView), "mSignItems", 7);
	}

	// The main menu, shown at load. Its gift-pack buttons are the rows of mLibaoBtns and animate by mBtn2Ani.
	static void LoginView(GameObject ui)
	{
		MHUILoginView login = Child(ui, "mLoginView", true, typeof(MHUILoginView)).GetComponent<MHUILoginView>();
		login.mMoxianLibaoBtn = Child(login.gameObject, "mMoxianLibaoBtn", true, typeof(MHButtonAnimate));
		login.mNewPlayerBtn = Child(login.gameObject, "mNewPlayerBtn", true, typeof(MHButtonAnimate));
		login.mXianshiBtn = Child(login.gameObject, "mXianshiBtn", true, typeof(MHButtonAnimate));
		foreach (GameObject btn in new[] { login.mMoxianLibaoBtn, login.mNewPlayerBtn, login.mXianshiBtn })
		{
			login.mLibaoBtns.Add(btn);
			login.mBtn2Ani.Add(btn.GetComponent<MHButtonAnimate>());
		}
	}

	// The shop: one gold row per GoldStore row.
	static void ShopView(GameObject ui)
	{
		MHUIShopView shop = View<MHUIShopView>(ui, "mShopView");
		for (int i = 0; i < 5; i++)
			shop.mGoldItems.Add(Child(shop.gameObject, "mGoldItems" + i, true, typeof(GoldConfigurationShow)));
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

	// In MonsterSkillBase.MonsterSkillType order.
	static readonly Type[] SkillTypes =
	{
		typeof(MonsterSkillFireball), typeof(MonsterSkillIceWave), typeof(MonsterSkillRollingStones), typeof(MonsterSkillThunderbolt),
		typeof(MonsterSkillBearBox), typeof(MonsterSkillBigEye), typeof(MonsterSkillBat), typeof(MonsterSKillDevil),
	};

	// The prefabs whose components the code takes without a check.
	static void Prefabs()
	{
		foreach (Type t in SkillTypes)
			Prefab("MonsterSkills/" + t.Name, t);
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
