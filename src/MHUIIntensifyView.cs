/*
 * Runs the weapon upgrade screen for one character. initView reads that character's weapon level,
 * a string from "0" to "5", out of the shared player data. It then redraws the price, skill
 * labels, tip text, name sprites and a 3D weapon model. goldBuyUpgrade spends gold to raise the
 * level by one, while the paid path (rmbBuyUpgrade, a platform payment callback, then a server
 * order check) ends in paySuccess, which sets level 5 at once. Both paths write the level back
 * into the character hashtable, update task counters, save, and play an effect whose delayed
 * Invoke redraws the view 2.5 seconds later.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using com.cysato.game.balala3d.protoc;

public class MHUIIntensifyView : MHGameObject{
	public UISprite mMagicSticksSp;
	public UISprite mNameSp;
	public UILabel mSkillTipsLab;
	public UILabel mSkillNameLab;
	public UILabel mUseGoldLab;
	public UILabel mUseRmbLab;
	public UILabel mGoldNumLab;
	/// <summary>
	/// Row for the next weapon level, set only by updateBuyLevelUpPrice while the level is below 5;
	/// goldBuyUpgrade reads its PriceGold, so updateBuyLevelUpPrice must have run first, which
	/// initView ensures.
	/// </summary>
	private UIInfo.WeaponInfoNode mWeaponInfoNode;
	public List<UICheckbox> mCheckboxList = new List<UICheckbox>();
	public List<UILabel> mLabelList = new List<UILabel>();
	public List<UISprite> mStars = new List<UISprite>();
	public List<UISprite> mSkillItems = new List<UISprite>();
	public GameObject mButtons;
	/// <summary>
	/// Character ID as a table key; "5000" is also the only character that takes part in the
	/// tutorial checks.
	/// </summary>
	private string mCurrentCharacterID = "5000";
	/// <summary>
	/// Level kept as a string and parsed with int.Parse wherever arithmetic is needed; "0" means no
	/// upgrade yet and "5" is the top level, at which the buy buttons are hidden.
	/// </summary>
	private string mWeaponLv = "0";
	/// <summary>
	/// The shown model instance; every refresh destroys it and builds a new one, so at most one
	/// exists at a time.
	/// </summary>
	private GameObject mWeaponObj;
	public GameObject mWeaponParentObj;
	public GameEffectController mUI_Effect;
	private MHUISwfLoad mSwfLoad;
	
	/// <summary>
	/// Order id handed from a payment callback to the matching server check, and the key into the
	/// manager's pending order tables.
	/// </summary>
	private string mOrder = string.Empty;
	/// <summary>
	/// Set by iphonePaySuccess and sent to the server as sanbox_open with the receipt.
	/// </summary>
	private bool mIsSanBox;

	void Start(){
		// The null check keeps the star blink child from being added again if Start runs on an
		// object that already has it.
		if(mSwfLoad == null){
			
			mSwfLoad = MHWidget.addChild<MHUISwfLoad>(gameObject);
			
			mSwfLoad.name = "starblink";

			mSwfLoad.transform.localPosition = new Vector3(48f, 507f, -5f);

			mSwfLoad.loadStartblink();

		}
	}

	void Update(){


		// The Android back key takes the same route as the on-screen back button.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			back();
		}

	}

	public void initView(string _characterID){
		// The ID must be stored first, because every update call below reads mCurrentCharacterID
		// and mWeaponLv instead of taking arguments.
		mCurrentCharacterID = _characterID;

		Hashtable _characterInfo = PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[mCurrentCharacterID] as Hashtable;
		mWeaponLv = _characterInfo["weaponLv"].ToString();

		mGoldNumLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
		// Example with weaponLv "2": the price comes from row "Level3", the tips show level 2, the
		// first two skills are lit, and the model uses suffix "1".
		updateBuyLevelUpPrice();
		updateTips(int.Parse(mWeaponLv));
		updateSkillLabel();
		updateNameAndMSSp();
		updateWeaponModel();

		// The tutorial applies only to character "5000" at level 0 with saved tutorial index 8;
		// the "免费" text must be written after updateBuyLevelUpPrice, which has just filled in the
		// gold price.
		if(mCurrentCharacterID.Equals("5000")){

			_characterInfo = PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5000"] as Hashtable;
			if(_characterInfo["weaponLv"].ToString().Equals("0")){
				
				int _tutorialIndex = PlayerPrefs.GetInt("bll_tutorial_index", -1);
				if(_tutorialIndex == 8) {
					MHUIManager.mSharedInstance.mTutorialView.init(Tutorial.TutorialStep.Step8, Tutorial.TutorialItemStep.ItemStep2);
					mUseGoldLab.text = "免费";
				}else{
					MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
				}
				
			}else{
				MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
			}

		}

	}

	/// <summary>
	/// Picks a weapon sprite and a name sprite per character ID; an unknown ID leaves both sprites
	/// as they were. MakePixelPerfect after each swap resizes the widget to the new sprite's native
	/// size.
	/// </summary>
	public void updateNameAndMSSp(){
		
		switch(mCurrentCharacterID){
		case "5000":
			mMagicSticksSp.spriteName = "xingyi_ms";
			mMagicSticksSp.MakePixelPerfect();

			mNameSp.spriteName = "only_meiqi";
			mNameSp.MakePixelPerfect();
			break;
		case "5001":
			mMagicSticksSp.spriteName = "xingyi_ms";
			mMagicSticksSp.MakePixelPerfect();
			
			mNameSp.spriteName = "only_meixue";
			mNameSp.MakePixelPerfect();
			break;
		case "5002":
			mMagicSticksSp.spriteName = "xingwu_ms";
			mMagicSticksSp.MakePixelPerfect();
			
			mNameSp.spriteName = "only_beibei";
			mNameSp.MakePixelPerfect();
			break;
		case "5003":
			mMagicSticksSp.spriteName = "xianyue_ms";
			mMagicSticksSp.MakePixelPerfect();
			
			mNameSp.spriteName = "only_xiaolan";
			mNameSp.MakePixelPerfect();
			break;
		case "5004":
			mMagicSticksSp.spriteName = "light_sword";
			mMagicSticksSp.MakePixelPerfect();
			
			mNameSp.spriteName = "only_youle";
			mNameSp.MakePixelPerfect();
			break;
		default:break;
		}

	}

	public void updateSkillLabel(){
		// Indexes mSkillItems, mStars and mCheckboxList with the same i, so each of them must hold
		// at least as many entries as mLabelList.
		int mLabelNum = mLabelList.Count;
		for(int i = 0; i < mLabelNum; i++){
			// Level "0" greys everything and checks the first box; level "5" lights everything and
			// checks index 4; any other level L lights indices 0 to L-1 and checks index L-1.
			// Example with L = 3: indices 0 to 2 are lit, 3 and 4 are grey, and checkbox 2 is
			// checked.
			if(mWeaponLv.Equals("0")){

				mLabelList[i].color = new Color(0.2f, 0.2f, 0.2f);
				mSkillItems[i].spriteName = "skill_gray_" + (i + 1);
				if(i == 0){
					mCheckboxList[i].startsChecked = true;
					mCheckboxList[i].isChecked = true;
				}
				mStars[i].enabled = false;

			}else if(mWeaponLv.Equals("5")){

				mLabelList[i].color = new Color(0f, 1f, 1f);
				mSkillItems[i].spriteName = "skill_" + (i + 1);
				if(i == 4){
					mCheckboxList[4].startsChecked = true;
					mCheckboxList[4].isChecked = true;
				}
				mStars[i].enabled = true;

			}else{

				if(i < int.Parse(mWeaponLv)){
					mLabelList[i].color = new Color(0f, 1f, 1f);
					mStars[i].enabled = true;
					mSkillItems[i].spriteName = "skill_" + (i + 1);
				}else{
					mLabelList[i].color = new Color(0.2f, 0.2f, 0.2f);
					mStars[i].enabled = false;
					mSkillItems[i].spriteName = "skill_gray_" + (i + 1);
				}
				if(i == (int.Parse(mWeaponLv) - 1)){
					mCheckboxList[i].startsChecked = true;
					mCheckboxList[i].isChecked = true;
				}
			}
		}
	}

	public void updateBuyLevelUpPrice(){

		// At level 5 there is nothing left to buy, so the buttons are hidden and both price labels
		// are cleared.
		if(mWeaponLv.Equals("5")){

			NGUITools.SetActive(mButtons, false);
			mUseGoldLab.text = string.Empty;
			mUseRmbLab.text = string.Empty;

		}else{
			// The next level's row name, for example "2" becomes "Level3". It is looked up under
			// the weapon ID that the character table gives for this character.
			string _lv = "Level" + (int.Parse(mWeaponLv) + 1);
			UIInfo.CharacterInfoNode _characterInfoNode = new UIInfo.CharacterInfoNode(UIDataControl.getInstance.mCharacterInfoTable[mCurrentCharacterID] as Hashtable);
			mWeaponInfoNode = new UIInfo.WeaponInfoNode((UIDataControl.getInstance.mWeaponTable[_characterInfoNode.WeaponID] as Hashtable)[_lv] as Hashtable);
			
			NGUITools.SetActive(mButtons, true);
			mUseGoldLab.text = mWeaponInfoNode.PriceGold;
			// Fixed text; it does not come from the weapon row.
			mUseRmbLab.text = "30元";
		}

	}

	public void updateWeaponModel(){

		// The old model is destroyed first, so the view never shows two models.
		if(mWeaponObj != null){
			Destroy(mWeaponObj);
			mWeaponObj = null;
		}

		if(mWeaponObj == null){
			
			UIInfo.CharacterInfoNode _characterInfoNode = new UIInfo.CharacterInfoNode(UIDataControl.getInstance.mCharacterInfoTable[mCurrentCharacterID] as Hashtable);
			UIInfo.WeaponNode _weaponNode = new UIInfo.WeaponNode(UIDataControl.getInstance.mWeaponTable[_characterInfoNode.WeaponID] as Hashtable);

			// Prefab suffix: level 0 maps to "0" and any other level L maps to L-1, so levels 0
			// and 1 share prefab 0 and level 5 uses prefab 4.
			string _pathEnd = "0";
			if(!mWeaponLv.Equals("0")){
				_pathEnd = string.Empty + (int.Parse(mWeaponLv) - 1);
			}
			
			mWeaponObj = MHWidget.Instantiate(MHConstant.mWEAPON_SHOW_PREFAB_PATH + _weaponNode.Name + _pathEnd);
			mWeaponObj.transform.parent = mWeaponParentObj.gameObject.transform;
			// Gives the model's rotation component the camera that sits on the parent object.
			mWeaponObj.GetComponent<MagicBarRotate>().camera = mWeaponParentObj.GetComponent<Camera>();
			mWeaponObj.transform.localPosition = new Vector3(0, -0.2f, 1.53f);
		}


	}

	public void onCheckboxClick(GameObject _obj){
		// Maps the clicked checkbox's object name to a tip level; any other name shows level 0,
		// whose text matches level 1.
		switch(_obj.name){
		case "Checkbox1":
			updateTips(1);
			break;
		case "Checkbox2":
			updateTips(2);
			break;
		case "Checkbox3":
			updateTips(3);
			break;
		case "Checkbox4":
			updateTips(4);
			break;
		case "Checkbox5":
			updateTips(5);
			break;
		default:
			updateTips(0);
			break;
		}
	}

	public void updateTips(int _level){
		// Levels 0 and 1 show the same text; a value outside 0 to 5 leaves both labels unchanged.
		switch(_level){
		case 0:
			mSkillNameLab.text = "Lv1 超量攻击";
			mSkillTipsLab.text = "减少能量消耗";
			break;
		case 1:
			mSkillNameLab.text = "Lv1 超量攻击";
			mSkillTipsLab.text = "减少能量消耗";
			break;
		case 2:
			mSkillNameLab.text = "Lv2 速射进攻";
			mSkillTipsLab.text = "冷却时间缩短";
			break;
		case 3:
			mSkillNameLab.text = "Lv3 致命打击";
			mSkillTipsLab.text = "减少更多能量消耗";
			break;
		case 4:
			mSkillNameLab.text = "Lv4 能量蓄积";
			mSkillTipsLab.text = "消灭敌人更多MP";
			break;
		case 5:
			mSkillNameLab.text = "Lv5 战斗艺术";
			mSkillTipsLab.text = "消灭敌人更多积分";
			break;
		default:break;
		}
	}

	public void goldBuyUpgrade(){
		
		// Tutorial case: character "5000" at level 0 with tutorial index 8 levels up for free.
		// There is no gold check or deduction, the tutorial index moves to 9, and the method
		// returns before the normal path.
		if(mCurrentCharacterID.Equals("5000")){
			Hashtable _firstCharacterInfo = PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5000"] as Hashtable;
			if(_firstCharacterInfo["weaponLv"].ToString().Equals("0")){
				
				int _tutorialIndex = PlayerPrefs.GetInt("bll_tutorial_index", -1);
				if(_tutorialIndex == 8) {
					if(mWeaponObj != null){
						Destroy(mWeaponObj);
						mWeaponObj = null;
					}
					MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
					PlayerPrefs.SetInt("bll_tutorial_index", 9);
					
					// During the tutorial this always goes from "0" to "1".
					mWeaponLv  = (int.Parse(mWeaponLv) + 1).ToString();
					
					Hashtable _characterInfo2  = PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[mCurrentCharacterID] as Hashtable;
					_characterInfo2["weaponLv"] = mWeaponLv;

					TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, "40", 1);
					if(mWeaponLv.Equals("5")){
						TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, "45", 1);
					}
					
					TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "40", 1);
					
					// Counts every character entry whose level is "5" and passes that total, not
					// an increment, to score task "45".
					int num_45 = 0;
					foreach (DictionaryEntry _dic_item in PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo)
					{
						UIInfo.HadCharacterInfoNode _hadCharacterInfoNode = new UIInfo.HadCharacterInfoNode(_dic_item.Value as Hashtable);
						if(_hadCharacterInfoNode.weaponLv.Equals("5"))
						{
							num_45++;
						}
					}
					
					TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "45", num_45);
					
					TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "40", 1);
					PlayerInfoData.getInstance.savePlayerInfo();
					

					// The trailing updateBuyLevelUpPrice of the normal path is skipped here, so
					// the view is refreshed only by the delayed updateGoldBuy, and only when
					// mUI_Effect is set.
					if(mUI_Effect) {
						NGUITools.SetActive(mUI_Effect.gameObject, true);
						mUI_Effect.play();
						// CancelInvoke with no arguments cancels every pending Invoke on this
						// behaviour, including a pending cancelIOSPay timeout, before scheduling
						// the redraw.
						CancelInvoke();
						Invoke("updateGoldBuy", 2.5f);
					}
					
					if(AudioManager.SharedInstance != null) {
						AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_weaponlv_up);
					}
					
					return;
					
				}else{
					MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
				}
				
			}else{
				MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
			}
		}

		// Gold and price are both strings parsed to int. Example: gold "80" against price "100"
		// stops here with nothing changed. A newplayergift value of -1 (never set) opens the new
		// player dialog; any other value opens the tips view pointing to the shop.
		if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) < int.Parse(mWeaponInfoNode.PriceGold)){

			int _newPlayerGiftState = PlayerPrefs.GetInt("newplayergift", -1);
			if(_newPlayerGiftState == -1){
				
				MHUIManager.mSharedInstance.showNewPlayerDialog(true);
				
			}else{
				
				MHUIManager.mSharedInstance.showGameTipsView(true);
				MHUIManager.mSharedInstance.mGameTipsView.init("金币不足！是否前往商城购买？");
			}
			return;
		}

		// The model is removed now and rebuilt by updateGoldBuy once the effect has played.
		if(mWeaponObj != null){
			Destroy(mWeaponObj);
			mWeaponObj = null;
		}

		// Example: gold "500" minus price "100" is stored back as the string "400", and the label
		// is updated from the stored value.
		PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) - int.Parse(mWeaponInfoNode.PriceGold));
		mGoldNumLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;

		PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber) + int.Parse(mWeaponInfoNode.PriceGold));
		// Score task "2" receives the running total of gold spent, not this purchase alone.
		TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "2", int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber));
		
		// The analytics item uses the level before the increment below, so buying level 3 for
		// character 5001 reports "5001_2".
		Umeng.GA.Buy(mCurrentCharacterID + "_" + mWeaponLv, 1, double.Parse(mWeaponInfoNode.PriceGold));
		
		mWeaponLv  = (int.Parse(mWeaponLv) + 1).ToString();
		
		Hashtable _characterInfo  = PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[mCurrentCharacterID] as Hashtable;
		_characterInfo["weaponLv"] = mWeaponLv;
		
		TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, "40", 1);
		if(mWeaponLv.Equals("5")){
			TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, "45", 1);
		}
		
		TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "40", 1);
		
		int num_5 = 0;
		foreach (DictionaryEntry _dic_item in PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo)
		{
			UIInfo.HadCharacterInfoNode _hadCharacterInfoNode = new UIInfo.HadCharacterInfoNode(_dic_item.Value as Hashtable);
			if(_hadCharacterInfoNode.weaponLv.Equals("5"))
			{
				num_5++;
			}
		}
		
		TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "45", num_5);
		
		TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "40", 1);
		PlayerInfoData.getInstance.savePlayerInfo();
		
		if(mUI_Effect) {
			NGUITools.SetActive(mUI_Effect.gameObject, true);
			mUI_Effect.play();
			CancelInvoke();
			Invoke("updateGoldBuy", 2.5f);
		}
		
		if(AudioManager.SharedInstance != null) {
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_weaponlv_up);
		}
		
		// Refreshes the price at once, so another click is charged at the new level's price;
		// skills, tips and model wait for updateGoldBuy. At level 5 this hides the buttons.
		updateBuyLevelUpPrice();
		
	}

	/// <summary>
	/// Target of the delayed Invoke; it redraws everything from mWeaponLv, with the model rebuilt
	/// last.
	/// </summary>
	public void updateGoldBuy() {
		updateBuyLevelUpPrice();
		updateSkillLabel();
		updateTips(int.Parse(mWeaponLv));
		updateWeaponModel();
	}

	public void rmbBuyUpgrade(){

		// Channel "0" grants the upgrade directly through editorPaySuccess, without any platform
		// payment.
		if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")){
			editorPaySuccess();
			return;
		}


		if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")){
			editorPaySuccess();
		}else if(MHConstant.mUMENG_APP_CHANNEL.Equals("10")){
			// The store list's value for "3" is cast to int and passed as a string to the payment
			// call. The GameObject name and method names are passed as strings so the payment side
			// can call back into this object; renaming them breaks those callbacks.
			int _vip = (int)MHStoreList.checkItemTypes("3");
			UnityCallAndroid.getInstance().payFor360(_vip.ToString(), gameObject.name, "androidPaySuccess", "sendTo360Order");
		}else{
			int _vip = (int)MHStoreList.checkItemTypes("3");
			UnityCallAndroid.getInstance().pay(_vip.ToString(), gameObject.name, "androidPaySuccess");
		}
	}

	public void iphonePaySuccess(string _IOSOrderId) {

		// Stops the 30-second timeout that addIOSPayLoading started, because a result has arrived.
		CancelInvoke("cancelIOSPay");

		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);

		// Expects "order&flag" with at least one '&': the part before it becomes mOrder, and the
		// part after it sets mIsSanBox when it contains "Sandbox".
		string[] _arrChar = _IOSOrderId.Split('&');
		mOrder = _arrChar[0];

		if(_arrChar[1].Contains("Sandbox")) {
			mIsSanBox = true;
		}else{
			mIsSanBox = false;
		}
		
		sendToCheckIOSOrder();
	}

	/// <summary>
	/// Fires 30 seconds after addIOSPayLoading when no result has come. It shows a failure tip that
	/// slides up and fades out, then removes the spinner.
	/// </summary>
	public void cancelIOSPay() {
		CancelInvoke("cancelIOSPay");
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买失败！", true, 200f);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, -10f, -30f), new Vector3(0f, 10f, -30f), 2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
	}

	// The tips' fades call back here by name.
	public void destory(){
		// Both fades name this method, so it runs once for each fade that finishes, and hides the
		// tips.
		MHUIManager.mSharedInstance.showRewardsTips(string.Empty, false, 320f);
	}

	/// <summary>
	/// Removing before adding keeps a single spinner under the key, and cancelling before Invoke
	/// keeps a single 30-second timeout when this is called again.
	/// </summary>
	public void addIOSPayLoading(){
		
		CancelInvoke("cancelIOSPay");
		
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0f, 0f, -20f));
		
		Invoke("cancelIOSPay", 30f);
	}

	public void iphoneGiveAwards() {
		
		// The channel string must be numeric, because int.Parse throws on anything else.
		int _userIdChannel = int.Parse(MHConstant.mUMENG_APP_CHANNEL);
		int _count = 1;
		double _price = 0;
		Umeng.GA.Pay(30, (int)_userIdChannel, mCurrentCharacterID + "_武器满级", _count, _price);
		
		// Adds 30 to the stored payment total, treating a negative stored value as 0. Example: 60
		// becomes 90, which is then synced to the server.
		float _chargeAmount = PlayerPrefs.GetFloat("sms_payment", 0);
		if(_chargeAmount < 0) {
			_chargeAmount = 0;
		}
		float _chargeAmount1 = _chargeAmount + 30;
		PlayerPrefs.SetFloat("sms_payment", _chargeAmount1);
		MHUIManager.mSharedInstance.sendToSMSPayment();// 向服务器同步充值金额

		paySuccess();
		
	}
	
	public void androidPaySuccess() {

		// Same steps as iphoneGiveAwards; it is the callback for Android channels and for the
		// status "1" branch of the channel "10" check.
		int _userIdChannel = int.Parse(MHConstant.mUMENG_APP_CHANNEL);
		int _count = 1;
		double _price = 0;
		Umeng.GA.Pay(30, (int)_userIdChannel, mCurrentCharacterID + "_武器满级", _count, _price);
		
		float _chargeAmount = PlayerPrefs.GetFloat("sms_payment", 0);
		if(_chargeAmount < 0) {
			_chargeAmount = 0;
		}
		float _chargeAmount1 = _chargeAmount + 30;
		PlayerPrefs.SetFloat("sms_payment", _chargeAmount1);
		MHUIManager.mSharedInstance.sendToSMSPayment();// 向服务器同步充值金额

		paySuccess();

	}

	/// <summary>
	/// Same as the platform callbacks but without the analytics Pay event.
	/// </summary>
	public void editorPaySuccess(){
		
		float _chargeAmount = PlayerPrefs.GetFloat("sms_payment", 0);
		if(_chargeAmount < 0) {
			_chargeAmount = 0;
		}
		float _chargeAmount1 = _chargeAmount + 30;
		PlayerPrefs.SetFloat("sms_payment", _chargeAmount1);
		MHUIManager.mSharedInstance.sendToSMSPayment();// 向服务器同步充值金额
		
		paySuccess();
	}

	public void paySuccess() {

		if(mWeaponObj != null){
			Destroy(mWeaponObj);
			mWeaponObj = null;
		}
		
		// Sets the top level directly, whatever the current level is.
		mWeaponLv  = "5";

		//更新武器等级
		Hashtable _characterInfo  = PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[mCurrentCharacterID] as Hashtable;
		_characterInfo["weaponLv"] = mWeaponLv;
		
		TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, "40", 1);
		if(mWeaponLv.Equals("5")) {
			TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, "45", 1);
		}
		
		// Counts every character at level 5, this one included, for score task "45".
		int num_5 = 0;
		foreach (DictionaryEntry _dic_item in PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo)
		{
			UIInfo.HadCharacterInfoNode _hadCharacterInfoNode = new UIInfo.HadCharacterInfoNode(_dic_item.Value as Hashtable);
			if(_hadCharacterInfoNode.weaponLv.Equals("5")) {
				num_5++;
			}
		}
		
		TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "45", num_5);
		TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "40", 1);
		PlayerInfoData.getInstance.savePlayerInfo();
		
		if(mUI_Effect) {
			NGUITools.SetActive(mUI_Effect.gameObject, true);
			mUI_Effect.play();
			CancelInvoke();
			// Schedules updateBuyRmb instead of updateGoldBuy; the two perform the same redraw.
			Invoke("updateBuyRmb", 2.5f);
		}
		
		if(AudioManager.SharedInstance != null) {
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_weaponlv_up);
		}
		
		// A purchase made while tutorial step 8 is active also closes the tutorial and moves its
		// index to 9.
		int _tutorialIndex = PlayerPrefs.GetInt("bll_tutorial_index", -1);
		if(_tutorialIndex == 8) {
			MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
			PlayerPrefs.SetInt("bll_tutorial_index", 9);
		}
		
		// Since the level is now 5, this hides the buy buttons and clears both price labels.
		updateBuyLevelUpPrice();

	}

	public void updateBuyRmb() {
		updateBuyLevelUpPrice();
		updateSkillLabel();
		updateTips(int.Parse(mWeaponLv));
		updateWeaponModel();
	}

	public void back(){
		
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
		// Starts a cutscene and gives it this object and the name "openChooseView", which performs
		// the actual screen swap.
		MHUIManager.mSharedInstance.showCutscenesView(true, gameObject, "openChooseView");
	}

	public void openChooseView() {
		
		// The select state is set before the views change; the cutscene is closed last, once the
		// choose view has been initialised.
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.ChooseView;
		
		MHUIManager.mSharedInstance.showIntensifyView(false);
		MHUIManager.mSharedInstance.showChooseView(true);
		MHUIManager.mSharedInstance.mChooseView.initView();
		
		MHUIManager.mSharedInstance.showCutscenesView(false, null, string.Empty);
		
	}

	public void showShopView() {
		
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
		// Same cutscene hand-off as back, targeting openShopView.
		MHUIManager.mSharedInstance.showCutscenesView(true, gameObject, "openShopView");
		
	}

	public void openShopView() {
		
		MHUIManager.mSharedInstance.showIntensifyView(false);
		MHUIManager.mSharedInstance.showShopView(true);
		// Opens the shop on its gold view.
		MHUIManager.mSharedInstance.mShopView.showGoldView();
		
		MHUIManager.mSharedInstance.mShopView.InitShowGold();
		
		MHUIManager.mSharedInstance.showCutscenesView(false, null, string.Empty);
		
	}


	public void sendTo360Order() {
		// Builds a request that carries only a header: the saved user id, request code and
		// channel. It encodes the request and passes a decoded copy along with the bytes. It
		// registers itself as the send event and receiveFrom360Order as the receive event, under
		// the same ID that keys the spinner.
		string _userId = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand _request = new RequestCommand();
		Header _header = new Header();
		_header.access_key = _userId;
		_header.reqCode = SendPro.m360_PAY_ID;
		_header.channel = MHConstant.mUMENG_APP_CHANNEL;
		_request.header = _header;

		byte[] _byte = MHTool.protobufEncode(_request);
		RequestCommand _tabRequestCommand = MHTool.protobufDecode<RequestCommand>(_byte);

		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand,ResponseQihooBillNo>(_byte, this, new HttpRequest.SendEvent(sendTo360Order), 
		                                                                                                    new HttpRequest.ReceiveEvent(receiveFrom360Order), 
		                                                                                                    MHConstant.mSERVER_URL,
		                                                                                                    SendPro.m360_PAY_ID, true, _tabRequestCommand));

		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_ID, new Vector3(0f, 0f, -20f));
	}
	
	public void receiveFrom360Order(object _object) {
		ResponseQihooBillNo _t = _object as ResponseQihooBillNo;
		// Keeps the returned order number in mOrder, and stores the access_key of the controller's
		// current header as the saved user id.
		mOrder = _t.qihooBillNo;
		Header _header = (GameController.SharedInstance.mHeader as Header);
		PlayerPrefs.SetString("only_user_id", _header.access_key);

		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);

		string _userId = PlayerPrefs.GetString("only_user_id", string.Empty);
		int _vip = (int)MHStoreList.checkItemTypes("3");

		// Starts the payment with the product text, vip value, "30", the user id twice and the
		// order; sendToCheck360Order is named as the callback.
		UnityCallAndroid.getInstance().do360Pay ("武器满级", _vip.ToString(), "30", _userId, _userId, mOrder, gameObject.name, "sendToCheck360Order");
	}

	
	public void sendToCheck360Order() {
		// Marks the order as pending in the manager's table with value "3" before the check is
		// sent; only status "1" removes it.
		MHUIManager.mSharedInstance.m360OrderTable[mOrder] = "3";
		string _userId = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand _request = new RequestCommand();
		Header _header = new Header();
		_header.access_key = _userId;
		_header.reqCode = SendPro.m360_PAY_CHECK_ID;
		_header.channel = MHConstant.mUMENG_APP_CHANNEL;
		_request.header = _header;
		RequestBillStatus _status = new RequestBillStatus();
		_status.billNo = mOrder;
		_request.requestBillStatus = _status;
		
		byte[] _byte = MHTool.protobufEncode(_request);
		RequestCommand _tabRequestCommand = MHTool.protobufDecode<RequestCommand>(_byte);
		
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand,ResponseBillStatus>(_byte, this, new HttpRequest.SendEvent(sendToCheck360Order), 
		                                                                                                    new HttpRequest.ReceiveEvent(receiveFromCheck360Order), 
		                                                                                                    MHConstant.mSERVER_URL,
		                                                                                                    SendPro.m360_PAY_CHECK_ID, true, _tabRequestCommand));

		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_CHECK_ID, new Vector3(0f, 0f, -20f));
	}
	
	/// <summary>
	/// Only status "1" removes the order, saves the table as JSON under "360_order" and grants the
	/// upgrade. Every other status only removes the spinner, and the order stays pending.
	/// </summary>
	public void receiveFromCheck360Order(object _object) {
		ResponseBillStatus _t = _object as ResponseBillStatus;
		switch(_t.status) {
		case "1":
			MHUIManager.mSharedInstance.m360OrderTable.Remove(mOrder);
			string _json1 = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
			PlayerPrefs.SetString("360_order", _json1);
			androidPaySuccess();
			break;
		case "0":
			break;
		case "-1":
			break;
		case "-2":
			break;
		default:break;
		}
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_CHECK_ID);
	}


	public void sendToCheckIOSOrder() {
		// Marks the order as pending, then sends mOrder as the receipt with the sandbox flag.
		// mIOS_PAY_ID serves as both request code and spinner key, the same key that
		// addIOSPayLoading uses.
		MHUIManager.mSharedInstance.mIOSOrderTable[mOrder] = "3";
		string _userId = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand _request = new RequestCommand();
		Header _header = new Header();
		_header.access_key = _userId;
		_header.reqCode = SendPro.mIOS_PAY_ID;
		_header.channel = MHConstant.mUMENG_APP_CHANNEL;
		RequestIosPayCheckCommand _payCheckCommand = new RequestIosPayCheckCommand();
		_payCheckCommand.transactionReceipt = mOrder;
		_payCheckCommand.sanbox_open = mIsSanBox;
		_request.header = _header;
		_request.requestIosPayCheckCommand = _payCheckCommand;
		
		byte[] _byte = MHTool.protobufEncode(_request);
		RequestCommand _tabRequestCommand = MHTool.protobufDecode<RequestCommand>(_byte);
		
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand,ResponseIosPayCheckCommand>(_byte, this, new HttpRequest.SendEvent(sendToCheckIOSOrder), 
		                                                                                                    new HttpRequest.ReceiveEvent(receiveFromCheckIOSOrder), 
		                                                                                                    MHConstant.mSERVER_URL,
		                                                                                                    SendPro.mIOS_PAY_ID, true, _tabRequestCommand));


		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0f, 0f, -20f));
	}
	
	public void receiveFromCheckIOSOrder(object _object) {
		ResponseIosPayCheckCommand _t = _object as ResponseIosPayCheckCommand;
		
		// 1000 removes the order, saves "ios_order" and grants the upgrade. 1001 keeps the order
		// pending and shows a waiting tip. 2001 drops the order from the in-memory table, clears
		// mOrder and shows a tip. Any other code only removes the spinner.
		switch(_t.resultCode.code) {
		case 1000:
			MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			string _json1 = MHJson.jsonEncode(MHUIManager.mSharedInstance.mIOSOrderTable);
			PlayerPrefs.SetString("ios_order", _json1);
			iphoneGiveAwards();
			
			break;
		case 1001:
			MHUIManager.mSharedInstance.showRewardsTips("[00ff00]等待验证订单！", true, 200f);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, -10f, -30f), new Vector3(0f, 10f, -30f), 2f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
			break;
		case 2001:
			MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			mOrder = string.Empty;
			MHUIManager.mSharedInstance.showRewardsTips("[00ff00]商品不存在！", true, 200f);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, -10f, -30f), new Vector3(0f, 10f, -30f), 2f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
			break;
		default:break;
		}
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
	}
}
