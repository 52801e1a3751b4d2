/*
 * Drives the wing exchange screen. The player steps through the entries of UIDataControl's
 * mNightSkyKitArray with arrow buttons and sees each wing's owned state, fragment price, preview
 * model and skill icons, then can trade fragments for the wing, equip it on the current character,
 * or buy more fragments. refresh() is the one redraw point: it rebuilds mNightSkyKitNode and
 * mPlayerWingsNode from mCurrentIndex, and the exchange, equip and payment paths all change
 * PlayerInfoData and then call it. Payments branch on MHConstant.mUMENG_APP_CHANNEL: "0" credits
 * at once, "10" runs a two-request server order flow that carries its bill number in mOrder
 * between callbacks, and other channels hand off to a native pay call. The methods ending in 2
 * repeat the gold flow for the prop store item, which is credited as devil fragments.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.cysato.game.balala3d.protoc;

/// <summary>
/// Native and network code reaches methods such as androidPaySuccess and sendToCheck360Order by
/// their name strings, addressed to gameObject.name, so renaming either one breaks those callbacks.
/// </summary>
public class MHUINightSkyKitView : MHGameObject {
	/// <summary>
	/// Rebuilt from mCurrentIndex on every refresh(). exchange, sendToCheck360Order and
	/// receiveFromCheck360Order read its DuihuanType to choose the angel or devil path, so refresh
	/// must have run before any of them.
	/// </summary>
	public UIInfo.NightSkyKitNode mNightSkyKitNode;
	/// <summary>
	/// The player's record for the wing in view, looked up by mNightSkyKitNode.Id. Have "0" means
	/// not yet exchanged, and BindingId holds the character that wears it or "0".
	/// </summary>
	public UIInfo.PlayerWingsNode mPlayerWingsNode;

	public UISprite mIconSp;
	public UILabel mNeedFragmentLab;
	public UILabel mCurrentFragmentLab;
	public UISprite mWingNameSp;
	public GameObject mExchangeBtn;
	public GameObject mEquipBtn;
	public UILabel mGoldNumLab;
	public GameObject mRemindEquipDialog;
	public UISprite mCurrentPlayerIconSp;
	public MHUINightSkyKitChangeIcon mChangeIcon;
	
	/// <summary>
	/// Index into mNightSkyKitArray. clickArrow wraps it at both ends, and the tutorial branch in
	/// init sets it to 3.
	/// </summary>
	[HideInInspector] public int mCurrentIndex;
	
	/// <summary>
	/// Skill slots, filled in effect order by refresh. Each slot needs children named "Label" and
	/// "Sprite (skill_frame)", and refresh indexes the list by effect position.
	/// </summary>
	public List<GameObject> mSkillList = new List<GameObject>();
	/// <summary>
	/// Created in Start, and only if it is not already set.
	/// </summary>
	private MHUISwfLoad mSwfLoad;

	public GameObject mWingRoot;

	/// <summary>
	/// Row 1 of the GoldStore list. buyGold and the gold pay callbacks read its Id, PriceRMB and
	/// Number.
	/// </summary>
	public UIInfo.GoldStoreItemNode mGoldStoreItemNode;
	/// <summary>
	/// Row 1 of the PropStore list, bought by propLvUpBtn and credited by the methods ending in 2.
	/// giveAngelWings and the gold pay callbacks read row 0 instead.
	/// </summary>
	public UIInfo.PropStoreNode mPropStoreNode;
	
	/// <summary>
	/// Bill number from the most recent bill-number response. The status check and the
	/// m360OrderTable entry are both keyed by it.
	/// </summary>
	private string mOrder = string.Empty;

	/// <summary>
	/// Adds the sparkle child once, then builds the two store nodes. refresh does not read these
	/// nodes; only the payment paths use them.
	/// </summary>
	private void Start () {
		if (mSwfLoad == null) {
			mSwfLoad = MHWidget.addChild<MHUISwfLoad>(gameObject);
			mSwfLoad.name = "starblink";
			mSwfLoad.transform.localPosition = new Vector3(48, 507, -10);
			mSwfLoad.loadStartblink();
		}

		mGoldStoreItemNode = new UIInfo.GoldStoreItemNode((UIDataControl.getInstance.mStoreInfoNormalTable["GoldStore"] as ArrayList)[1] as Hashtable);
		mPropStoreNode = new UIInfo.PropStoreNode((UIDataControl.getInstance.mStoreInfoNormalTable["PropStore"] as ArrayList)[1] as Hashtable);
	}
	
	private void Update () {
		// On Android, Escape is the hardware back key, so it leaves the screen through back().
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				back();
			}
		}
	}
	
	/// <summary>
	/// Entry point when the screen opens. It runs the tutorial hook, redraws, closes both dialogs
	/// and refreshes the gold label.
	/// </summary>
	public void init () {
		// -1 is the default when no tutorial progress is stored. At step 10, once wing "1104" is
		// owned, the step moves to 11 before the tutorial view opens. Because of that, reopening
		// the screen does not repeat this branch.
		int tutorialIndex = PlayerPrefs.GetInt("bll_tutorial_index", -1);
		if (tutorialIndex == 10
		    && (PlayerInfoData.getInstance.mPlayerInfoNode.wings["1104"] as Hashtable)["Have"].ToString().Equals("1")) {
			PlayerPrefs.SetInt("bll_tutorial_index", 11);
			mCurrentIndex = 3;
			MHUIManager.mSharedInstance.mTutorialView.init(Tutorial.TutorialStep.Step10, Tutorial.TutorialItemStep.ItemStep2);
		}

		refresh();
		showRemindEquipDialog(false);
		clickCloseChangeIcon();
		mGoldNumLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
	}
	
	/// <summary>
	/// Looks up the catalogue entry at mCurrentIndex, then the player's wing record with the same
	/// Id. From those it sets the buttons, the owner icon, the fragment labels, the name sprite,
	/// the preview model and the skill slots.
	/// </summary>
	public void refresh () {
		mNightSkyKitNode = new UIInfo.NightSkyKitNode(UIDataControl.getInstance.mNightSkyKitArray[mCurrentIndex] as Hashtable);
		mPlayerWingsNode = new UIInfo.PlayerWingsNode(PlayerInfoData.getInstance.mPlayerInfoNode.wings[mNightSkyKitNode.Id] as Hashtable);
		
		// An unowned wing shows only Exchange. An owned wing shows Equip only when it is bound to
		// a character other than the current one, so a wing already worn by this character shows
		// neither button.
		if (mPlayerWingsNode.Have.Equals("0")) {
			NGUITools.SetActive(mExchangeBtn, true);
			NGUITools.SetActive(mEquipBtn, false);
		} else {
			NGUITools.SetActive(mExchangeBtn, false);
			if (!PlayerInfoData.getInstance.mPlayerInfoNode.characterID.Equals(mPlayerWingsNode.BindingId)) {
				NGUITools.SetActive(mEquipBtn, true);
			} else {
				NGUITools.SetActive(mEquipBtn, false);
			}
		}

		// The icon shows which character wears the wing. BindingId "0" shows the empty frame, and
		// an id not listed here keeps the previous sprite.
		if (mPlayerWingsNode.BindingId.Equals("0")) {
			mIconSp.spriteName = "icon_frame";
		} else if (mPlayerWingsNode.BindingId.Equals("5000")) {
			mIconSp.spriteName = "meiqi_icon";
		} else if (mPlayerWingsNode.BindingId.Equals("5001")) {
			mIconSp.spriteName = "meixue_icon";
		} else if (mPlayerWingsNode.BindingId.Equals("5002")) {
			mIconSp.spriteName = "beibei_icon";
		} else if (mPlayerWingsNode.BindingId.Equals("5003")) {
			mIconSp.spriteName = "xiaolan_icon";
		} else if (mPlayerWingsNode.BindingId.Equals("5004")) {
			mIconSp.spriteName = "youle_icon";
		}
		
		mIconSp.MakePixelPerfect();

		// The fragment type picks the balance shown: the angel type string reads angelWings and
		// every other type reads devilWings. For example, Number "30" with angelWings "12" shows
		// 当前： 12 / 30.
		mNeedFragmentLab.text = mNightSkyKitNode.Number + "个" + mNightSkyKitNode.DuihuanType;
		if (mNightSkyKitNode.DuihuanType.Equals("天使碎片")) {
			mCurrentFragmentLab.text = "当前： " + PlayerInfoData.getInstance.mPlayerInfoNode.angelWings + " / " + mNightSkyKitNode.Number;
		} else {
			mCurrentFragmentLab.text = "当前： " + PlayerInfoData.getInstance.mPlayerInfoNode.devilWings + " / " + mNightSkyKitNode.Number;
		}
		
		// sourceName serves both as the name sprite and as the prefab file name under
		// mWINGS_PREFAB_PATH.
		mWingNameSp.spriteName = mNightSkyKitNode.sourceName;
		mWingNameSp.MakePixelPerfect();

		// Old preview children are destroyed before the new prefab is added. Unity delays Destroy
		// until the end of the frame, so childCount and the indices stay valid during the loop.
		if (mWingRoot) {
			for (int i = 0; i < mWingRoot.transform.childCount; i++) {
				Destroy(mWingRoot.transform.GetChild(i).gameObject);
			}

			GameObject obj = MHWidget.Instantiate(MHConstant.mWINGS_PREFAB_PATH + mNightSkyKitNode.sourceName);
			MHWidget.addChildWithPrefab(mWingRoot, obj);
			
			// Scale and offset adjustments keyed by display name. Wings not listed keep the
			// prefab's own transform.
			if (mNightSkyKitNode.Name.Equals("小天使之翼")
			    || mNightSkyKitNode.Name.Equals("小恶魔之翼")) {
				obj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			}
			if (mNightSkyKitNode.Name.Equals("大天使之翼")
			    || mNightSkyKitNode.Name.Equals("吸血鬼之翼")) {
				obj.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			}
			if (mNightSkyKitNode.Name.Equals("神圣之翼")
			    || mNightSkyKitNode.Name.Equals("死神之翼")) {
				obj.transform.localPosition = new Vector3(0, -0.25f, 0);
			}

			// GetComponentsInChildren includes mWingRoot itself, so the root and every child below
			// it move to layer 8.
			Transform[] transforms = mWingRoot.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in transforms) {
				t.gameObject.layer = 8;
			}
		}
		
		// All slots are hidden first, so a wing with fewer effects than the previous one leaves no
		// old slots showing.
		int tempCount = mSkillList.Count;
		for (int i = 0; i < tempCount; i++) {
			NGUITools.SetActive(mSkillList[i], false);
		}
		
		// Each effect id is looked up in mWingSkillTable. SkillType "1" to "7" selects the icon,
		// and any other type keeps the slot's previous sprite.
		int effectCount = mNightSkyKitNode.Effect.Count;
		for (int i = 0; i < effectCount; i++) {
			NGUITools.SetActive(mSkillList[i], true);
			string effectId = mNightSkyKitNode.Effect[i].ToString();
			UIInfo.WingSkillNode wingSkillNode = new UIInfo.WingSkillNode(UIDataControl.getInstance.mWingSkillTable[effectId] as Hashtable);
			mSkillList[i].transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = wingSkillNode.DisplayName;
			UISprite sp = mSkillList[i].transform.FindChild("Sprite (skill_frame)").gameObject.GetComponent<UISprite>();
			switch (wingSkillNode.SkillType) {
			case "1":
				sp.spriteName = "more_mp";
				break;
			case "2":
				sp.spriteName = "small_poof";
				break;
			case "3":
				sp.spriteName = "undead";
				break;
			case "4":
				sp.spriteName = "more_score";
				break;
			case "5":
				sp.spriteName = "small_vacuum";
				break;
			case "6":
				sp.spriteName = "death_boost";
				break;
			case "7":
				sp.spriteName = "fly_boost";
				break;
			}
			sp.MakePixelPerfect();
		}

		// Set here as well, so every purchase path that ends in refresh also updates the gold
		// shown.
		mGoldNumLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
	}

	/// <summary>
	/// The arrow buttons are identified by GameObject name, and any other name only redraws. With 6
	/// entries, left from 0 goes to 5 and right from 5 goes to 0.
	/// </summary>
	public void clickArrow (GameObject _obj) {
		if (_obj.name.Equals("LeftArrowBtn")) {
			mCurrentIndex--;
			if (mCurrentIndex < 0) {
				mCurrentIndex = UIDataControl.getInstance.mNightSkyKitArray.Count - 1;
			}
		} else if (_obj.name.Equals("RightArrowBtn")) {
			mCurrentIndex++;
			if (mCurrentIndex > UIDataControl.getInstance.mNightSkyKitArray.Count - 1) {
				mCurrentIndex = 0;
			}
		}

		refresh();
	}

	public void back () {
		MHUIManager.mSharedInstance.showNightSkyKitView(false);
		MHUIManager.mSharedInstance.showLoginView(true);
	}

	/// <summary>
	/// Hands this object and the method name "openShopView" to the cutscene view, so the shop opens
	/// behind a transition.
	/// </summary>
	public void showShopView () {
		MHUIManager.mSharedInstance.showCutscenesView(true, gameObject, "openShopView");
	}
	
	/// <summary>
	/// Hides this screen, opens the shop on its gold page, then closes the transition.
	/// </summary>
	public void openShopView () {
		MHUIManager.mSharedInstance.showNightSkyKitView(false);
		MHUIManager.mSharedInstance.showShopView(true);
		MHUIManager.mSharedInstance.mShopView.showGoldView();
		MHUIManager.mSharedInstance.mShopView.InitShowGold();
		MHUIManager.mSharedInstance.showCutscenesView(false, null, string.Empty);
	}
	
	/// <summary>
	/// When the balance of the wing's fragment type covers Number, it subtracts the cost, stores
	/// the result back as a string, sets Have to "1" and saves. It then redraws, so Equip replaces
	/// Exchange, and opens the equip prompt. For example, angelWings "40" and Number "30" leave
	/// "10". When the balance falls short, the tips dialog opens, and mIsAngelOrDevilWings tells it
	/// which fragment to offer.
	/// </summary>
	public void exchange () {
		if (mNightSkyKitNode.DuihuanType.Equals("天使碎片")) {
			if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) >= int.Parse(mNightSkyKitNode.Number)) {
				PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) - int.Parse(mNightSkyKitNode.Number));
				(PlayerInfoData.getInstance.mPlayerInfoNode.wings[mNightSkyKitNode.Id] as Hashtable)["Have"] = "1";
				PlayerInfoData.getInstance.savePlayerInfo();

				refresh();
				showRemindEquipDialog(true);
				// Reports the exchange as one item priced at the fragment count.
				Umeng.GA.Buy(mNightSkyKitNode.Name, 1, int.Parse(mNightSkyKitNode.Number));
			} else {
				MHUIManager.mSharedInstance.showGameTipsView(true);
				MHUIManager.mSharedInstance.mGameTipsView.mIsAngelOrDevilWings = true;
				MHUIManager.mSharedInstance.mGameTipsView.init("天使碎片不足！是否购买碎片？");
			}
		} else {
			if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) >= int.Parse(mNightSkyKitNode.Number)) {
				PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) - int.Parse(mNightSkyKitNode.Number));
				(PlayerInfoData.getInstance.mPlayerInfoNode.wings[mNightSkyKitNode.Id] as Hashtable)["Have"] = "1";
				PlayerInfoData.getInstance.savePlayerInfo();
				
				refresh();
				showRemindEquipDialog(true);
				Umeng.GA.Buy(mNightSkyKitNode.Name, 1, int.Parse(mNightSkyKitNode.Number));
			} else {
				MHUIManager.mSharedInstance.showGameTipsView(true);
				MHUIManager.mSharedInstance.mGameTipsView.mIsAngelOrDevilWings = false;
				MHUIManager.mSharedInstance.mGameTipsView.init("恶魔碎片不足！是否购买碎片？");
			}
		}
	}
	
	/// <summary>
	/// Buys angel fragments with in-game gold, using PropStore row 0. If gold covers Price[0], gold
	/// drops by that price and angelWings rises by Number; otherwise the gold purchase starts. For
	/// example, gold 500 with price 200 and Number 10 leaves gold 300 and adds 10 fragments.
	/// </summary>
	public void giveAngelWings () {
		ArrayList propStoreList = UIDataControl.getInstance.mStoreInfoNormalTable["PropStore"] as ArrayList;
		UIInfo.PropStoreNode propStoreNode = new UIInfo.PropStoreNode(propStoreList[0] as Hashtable);
		if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) >= int.Parse(propStoreNode.Price[0].ToString())) {
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) - int.Parse(propStoreNode.Price[0].ToString()));
			PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(propStoreNode.Number));
			Umeng.GA.Buy(propStoreNode.Name, int.Parse(propStoreNode.Number), double.Parse(propStoreNode.Price[0].ToString()));
			PlayerInfoData.getInstance.savePlayerInfo();
			
			refresh();
		} else {
			buyGold();
		}
	}
	
	/// <summary>
	/// Devil fragments have no gold path here; they go straight to the paid purchase of
	/// mPropStoreNode.
	/// </summary>
	public void giveDevilWings () {
		propLvUpBtn();
	}

	/// <summary>
	/// When shown, the dialog bounces from 0.8 to full scale over 0.5 seconds. The current
	/// character's portrait is set whether the dialog is shown or hidden, and an unlisted character
	/// id keeps the old sprite.
	/// </summary>
	public void showRemindEquipDialog (bool _isShow) {
		if (mRemindEquipDialog != null) {
			NGUITools.SetActive(mRemindEquipDialog, _isShow);
			if (_isShow) {
				MHAnimate.scaleTo(mRemindEquipDialog, null, string.Empty, new Vector3(0.8f, 0.8f, 1), new Vector3(1, 1, 1), 0.5f, UITweener.Method.BounceIn);
			}

			if (PlayerInfoData.getInstance.mPlayerInfoNode.characterID.Equals("5000")) {
				mCurrentPlayerIconSp.spriteName = "select_meiqi";
			} else if (PlayerInfoData.getInstance.mPlayerInfoNode.characterID.Equals("5001")) {
				mCurrentPlayerIconSp.spriteName = "select_meixue";
			} else if (PlayerInfoData.getInstance.mPlayerInfoNode.characterID.Equals("5002")) {
				mCurrentPlayerIconSp.spriteName = "select_beibei";
			} else if (PlayerInfoData.getInstance.mPlayerInfoNode.characterID.Equals("5003")) {
				mCurrentPlayerIconSp.spriteName = "select_xiaolan";
			} else if (PlayerInfoData.getInstance.mPlayerInfoNode.characterID.Equals("5004")) {
				mCurrentPlayerIconSp.spriteName = "select_youle";
			}
		}
	}

	public void clickCloseRemindEquipDialog () {
		showRemindEquipDialog(false);
	}

	/// <summary>
	/// Unbinds any wing the current character wears by setting its BindingId to "0", then binds the
	/// wing in view and saves. On this path a character ends up wearing one wing. The loop only
	/// writes into the inner Hashtables, not the wings table being enumerated, so the enumeration
	/// stays valid.
	/// </summary>
	public void clickConfirmRemindEquipDialog () {
		foreach (DictionaryEntry de in PlayerInfoData.getInstance.mPlayerInfoNode.wings) {
			UIInfo.PlayerWingsNode node = new UIInfo.PlayerWingsNode(de.Value as Hashtable);
			if (node.BindingId.Equals(PlayerInfoData.getInstance.mPlayerInfoNode.characterID)) {
				(PlayerInfoData.getInstance.mPlayerInfoNode.wings[de.Key.ToString()] as Hashtable)["BindingId"] = "0";
			}
		}
		(PlayerInfoData.getInstance.mPlayerInfoNode.wings[mNightSkyKitNode.Id] as Hashtable)["BindingId"] = PlayerInfoData.getInstance.mPlayerInfoNode.characterID;
		PlayerInfoData.getInstance.savePlayerInfo();
		
		// Redraws after saving, so Equip hides and the owner icon shows the current character.
		showRemindEquipDialog(false);
		refresh();
		
		// If the idle player model exists, its wing children are swapped for the prefab of the
		// catalogue entry whose Id matches, so the character in the scene updates at once.
		if (GamePlayer.SharedInstance.mIdlePlayer != null) {
			for (int i = 0; i < GamePlayer.SharedInstance.mIdlePlayer.mWingRoot.transform.childCount; i++) {
				GameObject tempO = GamePlayer.SharedInstance.mIdlePlayer.mWingRoot.transform.GetChild(i).gameObject;
				Destroy(tempO);
			}
			
			for (int i = 0; i < UIDataControl.getInstance.mNightSkyKitArray.Count; i++) {
				UIInfo.NightSkyKitNode nightSkyKitNode = new UIInfo.NightSkyKitNode(UIDataControl.getInstance.mNightSkyKitArray[i] as Hashtable);
				if (nightSkyKitNode.Id.Equals(mNightSkyKitNode.Id)) {
					GameObject obj = MHWidget.Instantiate(MHConstant.mWINGS_PREFAB_PATH + nightSkyKitNode.sourceName);
					MHWidget.addChildWithPrefab(GamePlayer.SharedInstance.mIdlePlayer.mWingRoot, obj);
				} 
			}
		}
	}
	
	public void clickCloseChangeIcon () {
		if (mChangeIcon != null) {
			NGUITools.SetActive(mChangeIcon.gameObject, false);
		}
	}
	
	/// <summary>
	/// For an unowned wing it opens the tips dialog, passing whether the wing costs angel fragments
	/// so the right purchase is offered. For an owned wing it opens the icon changer on the current
	/// wing record.
	/// </summary>
	public void clickOpenChangeIcon () {
		if (mPlayerWingsNode.Have.Equals("0")) {
			MHUIManager.mSharedInstance.showGameTipsView(true);
			MHUIManager.mSharedInstance.mGameTipsView.mIsAngelOrDevilWings = mNightSkyKitNode.DuihuanType.Equals("天使碎片");
			MHUIManager.mSharedInstance.mGameTipsView.init("该翅膀未兑换不可装备！是否前往商城购买碎片？");
		} else {
			if (mChangeIcon != null) {
				NGUITools.SetActive(mChangeIcon.gameObject, true);
				mChangeIcon.mPlayerWingsNode = mPlayerWingsNode;
				mChangeIcon.init();
			}
		}
	}
	
	/// <summary>
	/// Channel "0" credits at once through editorPaySuccess. Channel "10" calls payFor360 with
	/// androidPaySuccess and sendTo360Order as callback names. Any other channel calls pay with
	/// androidPaySuccess. The item type is the gold item's store type, cast to int and sent as
	/// text.
	/// </summary>
	public void buyGold () {
		if (MHConstant.mUMENG_APP_CHANNEL.Equals("0")) {
			editorPaySuccess();
		} else if (MHConstant.mUMENG_APP_CHANNEL.Equals("10")) {
			string itemTypes = ((int)MHStoreList.checkItemTypes(mGoldStoreItemNode.Id)).ToString();
			UnityCallAndroid.getInstance().payFor360(itemTypes, gameObject.name, "androidPaySuccess", "sendTo360Order");
		} else {
			string itemTypes = ((int)MHStoreList.checkItemTypes(mGoldStoreItemNode.Id)).ToString();
			UnityCallAndroid.getInstance().pay(itemTypes, gameObject.name, "androidPaySuccess");
		}
	}
	
	/// <summary>
	/// Adds PriceRMB to the stored sms_payment total, treating a stored value at or below 0 as 0,
	/// and reports the total. It then credits Number gold. If gold now covers PropStore row 0's
	/// Price[0], it spends that price on row 0's Number angel fragments. For example, gold 100 plus
	/// 500 is 600, and with price 200 that leaves 400.
	/// </summary>
	public void editorPaySuccess () {
		float tempPayment = PlayerPrefs.GetFloat("sms_payment", 0);
		if (tempPayment <= 0) {
			tempPayment = 0;
		}
		float finalPayment = tempPayment + float.Parse(mGoldStoreItemNode.PriceRMB);
		PlayerPrefs.SetFloat("sms_payment", finalPayment);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		
		PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(mGoldStoreItemNode.Number));
		ArrayList propStoreList = UIDataControl.getInstance.mStoreInfoNormalTable["PropStore"] as ArrayList;
		UIInfo.PropStoreNode propStoreNode = new UIInfo.PropStoreNode(propStoreList[0] as Hashtable);
		if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) >= int.Parse(propStoreNode.Price[0].ToString())) {
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) - int.Parse(propStoreNode.Price[0].ToString()));
			PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(propStoreNode.Number));
		}
		PlayerInfoData.getInstance.savePlayerInfo();
		// Each completed purchase advances daily task "2" by one.
		TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);
		refresh();
	}
	
	/// <summary>
	/// Same credit sequence as editorPaySuccess, preceded by a Umeng pay event carrying price,
	/// channel and gold amount. receiveFromCheck360Order also calls it once a channel "10" order is
	/// confirmed.
	/// </summary>
	public void androidPaySuccess () {
		Umeng.GA.Pay(double.Parse(mGoldStoreItemNode.PriceRMB), int.Parse(MHConstant.mUMENG_APP_CHANNEL), double.Parse(mGoldStoreItemNode.Number));
		
		float tempPayment = PlayerPrefs.GetFloat("sms_payment", 0);
		if (tempPayment <= 0) {
			tempPayment = 0;
		}
		float finalPayment = tempPayment + float.Parse(mGoldStoreItemNode.PriceRMB);
		PlayerPrefs.SetFloat("sms_payment", finalPayment);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		
		PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(mGoldStoreItemNode.Number));
		ArrayList propStoreList = UIDataControl.getInstance.mStoreInfoNormalTable["PropStore"] as ArrayList;
		UIInfo.PropStoreNode propStoreNode = new UIInfo.PropStoreNode(propStoreList[0] as Hashtable);
		if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) >= int.Parse(propStoreNode.Price[0].ToString())) {
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) - int.Parse(propStoreNode.Price[0].ToString()));
			PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(propStoreNode.Number));
		}
		PlayerInfoData.getInstance.savePlayerInfo();
		TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);
		refresh();
	}
	
	/// <summary>
	/// Only advances the daily task and redraws; it changes no balance.
	/// </summary>
	public void iphonePaySuccess () {
		TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);
		refresh();
	}
	
	/// <summary>
	/// First step of the channel "10" flow: asks the server for a bill number, sending only the
	/// header. The request is encoded and decoded back, then queued with this method and
	/// receiveFrom360Order as callbacks. The spinner keyed by m360_PAY_ID stays until the reply
	/// arrives.
	/// </summary>
	public void sendTo360Order () {
		string accessKey = PlayerPrefs.GetString("only_user_id", string.Empty);
		
		RequestCommand sendProtoBuf = new RequestCommand();
		Header header = new Header {
			access_key = accessKey,
			reqCode = SendPro.m360_PAY_ID,
			channel = MHConstant.mUMENG_APP_CHANNEL
		};
		sendProtoBuf.header = header;
		
		byte[] sendByte = MHTool.protobufEncode(sendProtoBuf);
		RequestCommand requestFromCommand = MHTool.protobufDecode<RequestCommand>(sendByte);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseQihooBillNo>(
			sendByte,
			this, 
			sendTo360Order,
			receiveFrom360Order,
			MHConstant.mSERVER_URL,
			SendPro.m360_PAY_ID,
			true,
			requestFromCommand));
		
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_ID, new Vector3(0, 0, -20));
	}
	
	/// <summary>
	/// Saves the bill number in mOrder and stores GameController's current access key as
	/// only_user_id. It then clears the spinner and starts the native payment for that order,
	/// naming sendToCheck360Order as the callback. The same user id fills two arguments of
	/// do360Pay.
	/// </summary>
	public void receiveFrom360Order (object _object) {
		ResponseQihooBillNo responseFromCommand = _object as ResponseQihooBillNo;
		mOrder = responseFromCommand.qihooBillNo;
		
		Header tempHeader = GameController.SharedInstance.mHeader as Header;
		PlayerPrefs.SetString("only_user_id", tempHeader.access_key);
		
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);
		
		string onlyUserId = PlayerPrefs.GetString("only_user_id", string.Empty);
		string itemTypes = ((int)MHStoreList.checkItemTypes(mGoldStoreItemNode.Id)).ToString();
		UnityCallAndroid.getInstance().do360Pay("金币", itemTypes, mGoldStoreItemNode.PriceRMB, onlyUserId, onlyUserId, mOrder, gameObject.name, "sendToCheck360Order");
	}

	/// <summary>
	/// Files the pending order in m360OrderTable before asking for its status: the gold item Id
	/// when the wing in view costs angel fragments, otherwise the prop Id.
	/// </summary>
	public void sendToCheck360Order () {
		if (mNightSkyKitNode.DuihuanType.Equals("天使碎片")) {
			MHUIManager.mSharedInstance.m360OrderTable[mOrder] = mGoldStoreItemNode.Id;
		} else {
			MHUIManager.mSharedInstance.m360OrderTable[mOrder] = mPropStoreNode.Id;
		}

		string accessKey = PlayerPrefs.GetString("only_user_id", string.Empty);

		RequestCommand sendProtoBuf = new RequestCommand();
		Header header = new Header {
			access_key = accessKey,
			reqCode = SendPro.m360_PAY_CHECK_ID,
			channel = MHConstant.mUMENG_APP_CHANNEL
		};
		RequestBillStatus requestBillStatus = new RequestBillStatus {
			billNo = mOrder
		};
		sendProtoBuf.header = header;
		sendProtoBuf.requestBillStatus = requestBillStatus;

		byte[] sendByte = MHTool.protobufEncode(sendProtoBuf);
		RequestCommand requestFromCommand = MHTool.protobufDecode<RequestCommand>(sendByte);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseBillStatus>(
			sendByte,
			this, 
			sendToCheck360Order,
			receiveFromCheck360Order,
			MHConstant.mSERVER_URL,
			SendPro.m360_PAY_CHECK_ID,
			true,
			requestFromCommand));
		
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_CHECK_ID, new Vector3(0, 0, -20));
	}

	/// <summary>
	/// Only status "1" has an effect. The order is removed from m360OrderTable, the remaining table
	/// is saved as JSON under "360_order", and the credit path matching the wing's fragment type
	/// runs. Any other status only clears the spinner and leaves the order in the table.
	/// </summary>
	public void receiveFromCheck360Order (object _object) {
		ResponseBillStatus responseFromCommand = _object as ResponseBillStatus;
		switch (responseFromCommand.status) {
		case "1":
			MHUIManager.mSharedInstance.m360OrderTable.Remove(mOrder);
			string content = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
			PlayerPrefs.SetString("360_order", content);
			
			if (mNightSkyKitNode.DuihuanType.Equals("天使碎片")) {
				androidPaySuccess();
			} else {
				androidPaySuccess2();
			}
			break;
		case "0":
			break;
		case "-1":
			break;
		case "-2":
			break;
		default:
			break;
		}
		
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_CHECK_ID);
	}
	
	/// <summary>
	/// Same three-way channel split as buyGold, but for mPropStoreNode, with the callback names
	/// ending in 2.
	/// </summary>
	public void propLvUpBtn () {
		if (MHConstant.mUMENG_APP_CHANNEL.Equals("0")) {
			editorPaySuccess2();
		} else if (MHConstant.mUMENG_APP_CHANNEL.Equals("10")) {
			string itemTypes = ((int)MHStoreList.checkItemTypes(mPropStoreNode.Id)).ToString();
			UnityCallAndroid.getInstance().payFor360(itemTypes, gameObject.name, "androidPaySuccess2", "sendTo360Order2");
		} else {
			string itemTypes = ((int)MHStoreList.checkItemTypes(mPropStoreNode.Id)).ToString();
			UnityCallAndroid.getInstance().pay(itemTypes, gameObject.name, "androidPaySuccess2");
		}
	}
	
	/// <summary>
	/// Credits Number devil fragments at once and advances the daily task.
	/// </summary>
	public void editorPaySuccess2 () {
		PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + int.Parse(mPropStoreNode.Number));
		
		TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);
		refresh();
	}
	
	/// <summary>
	/// Uses Price[1] both for the Umeng event and for the sms_payment total. It converts that price
	/// from double to text and then to float before adding it, credits Number devil fragments, then
	/// saves and redraws.
	/// </summary>
	public void androidPaySuccess2 () {
		Umeng.GA.Pay(double.Parse(mPropStoreNode.Price[1].ToString()), int.Parse(MHConstant.mUMENG_APP_CHANNEL), mPropStoreNode.Name, int.Parse(mPropStoreNode.Number), 1);
		
		float tempPayment = PlayerPrefs.GetFloat("sms_payment", 0);
		if (tempPayment <= 0) {
			tempPayment = 0;
		}
		float finalPayment = tempPayment + float.Parse("" + double.Parse(mPropStoreNode.Price[1].ToString()));
		PlayerPrefs.SetFloat("sms_payment", finalPayment);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		
		PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + int.Parse(mPropStoreNode.Number));
		TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);

		PlayerInfoData.getInstance.savePlayerInfo();
		refresh();
	}
	
	/// <summary>
	/// Only advances the daily task and redraws, as iphonePaySuccess does.
	/// </summary>
	public void iphonePaySuccess2 () {
		TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "2", 1);
		refresh();
	}
	
	/// <summary>
	/// Same bill-number request as sendTo360Order, but the reply goes to receiveFrom360Order2.
	/// </summary>
	public void sendTo360Order2 () {
		string accessKey = PlayerPrefs.GetString("only_user_id", string.Empty);
		
		RequestCommand sendProtoBuf = new RequestCommand();
		Header header = new Header {
			access_key = accessKey,
			reqCode = SendPro.m360_PAY_ID,
			channel = MHConstant.mUMENG_APP_CHANNEL
		};
		sendProtoBuf.header = header;
		
		byte[] sendByte = MHTool.protobufEncode(sendProtoBuf);
		RequestCommand requestFromCommand = MHTool.protobufDecode<RequestCommand>(sendByte);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseQihooBillNo>(
			sendByte,
			this, 
			sendTo360Order2,
			receiveFrom360Order2,
			MHConstant.mSERVER_URL,
			SendPro.m360_PAY_ID,
			true,
			requestFromCommand));
		
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_ID, new Vector3(0, 0, -20));
	}
	
	/// <summary>
	/// Unlike the gold flow, this sends the item name and Price[0] as the amount, and names
	/// sendToCheck360Order2 as the callback.
	/// </summary>
	public void receiveFrom360Order2 (object _object) {
		ResponseQihooBillNo responseFromCommand = _object as ResponseQihooBillNo;
		mOrder = responseFromCommand.qihooBillNo;
		
		Header tempHeader = GameController.SharedInstance.mHeader as Header;
		PlayerPrefs.SetString("only_user_id", tempHeader.access_key);
		
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);
		
		string onlyUserId = PlayerPrefs.GetString("only_user_id", string.Empty);
		string itemTypes = ((int)MHStoreList.checkItemTypes(mPropStoreNode.Id)).ToString();
		UnityCallAndroid.getInstance().do360Pay(mPropStoreNode.Name, itemTypes, mPropStoreNode.Price[0].ToString(), onlyUserId, onlyUserId, mOrder, gameObject.name, "sendToCheck360Order2");
	}
	
	/// <summary>
	/// Files the order under the prop Id, whichever wing is in view.
	/// </summary>
	public void sendToCheck360Order2 () {
		MHUIManager.mSharedInstance.m360OrderTable[mOrder] = mPropStoreNode.Id;

		string accessKey = PlayerPrefs.GetString("only_user_id", string.Empty);
		
		RequestCommand sendProtoBuf = new RequestCommand();
		Header header = new Header {
			access_key = accessKey,
			reqCode = SendPro.m360_PAY_CHECK_ID,
			channel = MHConstant.mUMENG_APP_CHANNEL
		};
		RequestBillStatus requestBillStatus = new RequestBillStatus {
			billNo = mOrder
		};
		sendProtoBuf.header = header;
		sendProtoBuf.requestBillStatus = requestBillStatus;
		
		byte[] sendByte = MHTool.protobufEncode(sendProtoBuf);
		RequestCommand requestFromCommand = MHTool.protobufDecode<RequestCommand>(sendByte);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseBillStatus>(
			sendByte,
			this, 
			sendToCheck360Order2,
			receiveFromCheck360Order2,
			MHConstant.mSERVER_URL,
			SendPro.m360_PAY_CHECK_ID,
			true,
			requestFromCommand));
		
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_CHECK_ID, new Vector3(0, 0, -20));
	}
	
	/// <summary>
	/// Status "1" removes and saves the order as in receiveFromCheck360Order, then always credits
	/// devil fragments through androidPaySuccess2.
	/// </summary>
	public void receiveFromCheck360Order2 (object _object) {
		ResponseBillStatus responseFromCommand = _object as ResponseBillStatus;
		switch (responseFromCommand.status) {
		case "1":
			MHUIManager.mSharedInstance.m360OrderTable.Remove(mOrder);
			string content = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
			PlayerPrefs.SetString("360_order", content);
			androidPaySuccess2();
			break;
		case "0":
			break;
		case "-1":
			break;
		case "-2":
			break;
		default:
			break;
		}
		
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_CHECK_ID);
	}
}
