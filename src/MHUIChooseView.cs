/*
 * Runs the character selection screen. Five character slots slide in when the view is enabled, and
 * showing a slot goes through refreshView. refreshView fills the skill and level labels, offers
 * either the owned-character buttons or a buy button, and uses a two-tap rule before a character
 * is deployed through playGame. Buying, levelling up, the one-key full level (methods ending in 2)
 * and the gold top-up (methods ending in 3) either spend gold or start a platform payment. On the
 * 360 channel the chain is sendTo360Order, receiveFrom360Order, the SDK pay call, then
 * sendToCheck360Order and receiveFromCheck360Order. On iOS the chain is iphonePaySuccess,
 * sendToCheckIOSOrder, then receiveFromCheckIOSOrder. All of these flows share mCurrentCharacterID
 * and mOrder, so only one purchase can be tracked at a time, and each successful path ends in a
 * grant method that books the money and saves the player data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.cysato.game.balala3d.protoc;
using Umeng;

/// <summary>
/// Unity's message methods Start, Update, OnEnable and OnDisable drive this view. All other entry
/// points are public methods called by name, either from tween, cutscene and payment callbacks or
/// from the UI.
/// </summary>
public class MHUIChooseView : MHGameObject {
	/// <summary>
	/// Slot index matches the character ID in order: index 0 is "5000" and index 4 is "5004", as
	/// initView and moveBtn0 to moveBtn4 assume. moveBtn4 indexes [4], so the list needs at least
	/// five entries.
	/// </summary>
	public List<UICheckbox> mCheckBoxList = new List<UICheckbox>();
	public UISprite mCharacterSp;
	public UISprite mNameSp;
	public UILabel mNameLab;
	public UILabel mNormalStateContentLab;
	public UILabel mChangeStateContentLab;
	public GameObject mButtonGroupObj;
	public GameObject mBuyBtnObj;
	public UILabel mBuyNumLab;
	public UILabel mGoldNumLab;
	public UILabel mYoulePieceLab;
	public UILabel mYouleTipsLab;
	/// <summary>
	/// mCurrentCharacterID is the character currently on show. Every purchase, level-up, payment
	/// and verification callback reads it to pick its entry in characterInfo. If it changes between
	/// starting a payment and the callback, the result is booked on the new character.
	/// </summary>
	[HideInInspector]
	public string mCurrentCharacterID = "5000";
	private float mMoveY;
	
	public UISprite mLvUpSp;
	
	/// <summary>
	/// Holds the order or receipt number of the latest 360 or iOS payment. It is the key into
	/// MHUIManager's order tables and the value sent for verification. It is a single field, so a
	/// second payment started before the first returns overwrites it.
	/// </summary>
	private string mOrder = string.Empty;
	
	//是否是沙盒
	private bool mIsSanBox;
	
	/// <summary>
	/// Created lazily in Start, so re-running Start does not add a second star blink child.
	/// </summary>
	private MHUISwfLoad mSwfLoad;
	public GameObject mQuad;
	/// <summary>
	/// The single live effect instance parented under the character sprite. Each show method
	/// destroys the old one before it instantiates the next.
	/// </summary>
	private GameEffectController mCharacterEffect;
	
	/// <summary>
	/// One-time setup. It adds the star blink animation, narrows the quad, caches the level-table
	/// nodes and blanks the one-key gold label on every channel except "7".
	/// </summary>
	private void Start(){
		
		if(mSwfLoad == null){
			mSwfLoad = MHWidget.addChild<MHUISwfLoad>(gameObject);
			mSwfLoad.name = "starblink";
			mSwfLoad.transform.localPosition = new Vector3(48,507,-5f);
			mSwfLoad.loadStartblink();
		}
		
		// Only the x scale is divided by MHSystem.getWHScale(); y and z keep their values. For
		// example, an x scale of 4 with a ratio of 2 becomes 2.
		mQuad.transform.localScale = new Vector3(mQuad.transform.localScale.x / MHSystem.getWHScale(), mQuad.transform.localScale.y, mQuad.transform.localScale.z);
		
		// Key "1001" drives the magnet, shield and shoot percentages, "1004" magic, "1005" score
		// and "1006" the level-up gold cost. updateLvView rebuilds these same four nodes on every
		// call.
		mGamePropNode = new UIInfo.CharacterLevelNode(UIDataControl.getInstance.mCharacterLevelTable["1001"] as Hashtable);
		mMagicNode = new UIInfo.CharacterLevelNode(UIDataControl.getInstance.mCharacterLevelTable["1004"] as Hashtable);
		mScoreNode = new UIInfo.CharacterLevelNode(UIDataControl.getInstance.mCharacterLevelTable["1005"] as Hashtable);
		mGoldNode = new UIInfo.CharacterLevelNode(UIDataControl.getInstance.mCharacterLevelTable["1006"] as Hashtable);
		
		// The channel is compared as a string, so it must match "7" exactly.
		if(!MHConstant.mUMENG_APP_CHANNEL.Equals("7")){
			mOnekeyGoldLab.text = string.Empty;
		}
	}
	
	/// <summary>
	/// On Android the Escape key is the hardware back key. Each press goes straight to back(),
	/// which leaves this view for the login view.
	/// </summary>
	private void Update(){
		if(Application.platform == RuntimePlatform.Android) {
			if(Input.GetKeyDown(KeyCode.Escape)) {
				back();
			}
		}
	}

	/// <summary>
	/// Arrow sprites between the current and next values in the level panel. updateLvView hides
	/// them all at level 30 and shows them below it.
	/// </summary>
	public List<UISprite> mArraws = new List<UISprite>();
	/// <summary>
	/// Each time the view becomes active, the two-tap selection state is cleared. The portrait
	/// starts a 2-second linear ping-pong between y 10 and y -10. All slots are parked at x 400 so
	/// the slide-in chain can start from the same point.
	/// </summary>
	private void OnEnable(){
		mSelectedCount = 0;
		mLastId = string.Empty;
		
		if(mCharacterSp != null){
			MHAnimate.moveTo(mCharacterSp.gameObject, null, string.Empty, new Vector3(160f, 10f, 0f), new Vector3(160f, -10f, 0f), 2f, UITweener.Method.Linear, UITweener.Style.PingPong);
		}
		
		// Every slot is reset to the start of its tween, including any slots beyond index 4, which
		// no moveBtn method moves back.
		for(int i=0, count=mCheckBoxList.Count; i<count; ++i){
			mCheckBoxList[i].gameObject.transform.localPosition = new Vector3(400f,0f,0f);
		}
		// The selected marker stays hidden until the last slot has landed; disableSelectedSp turns
		// it back on.
		mSelectedSp.enabled = false;
		moveBtn0();
		
		// The level panel toggle is reset to closed, so the next showLvUpView call opens it.
		mIsShowLvUp = false;
		mLvUpSp.spriteName = "lvup_label";
		
	}
	
	private void OnDisable(){
		mSelectedCount = 0;
		mLastId = string.Empty;
		mIsShowLvUp = false;
	}
	
	/// <summary>
	/// Each moveBtnN tweens slot N from x 400 to its column in 0.1 s and names the next method on
	/// this object as the callback. The five run one after another and land at -250, -125, 0, 125
	/// and 250, the same x values setSelectObjPos and setSelectedPos use.
	/// </summary>
	public void moveBtn0(){
		MHAnimate.moveTo(mCheckBoxList[0].gameObject, gameObject, "moveBtn1", new Vector3(400f,0f,0f), new Vector3(-250f,0f,0f), 0.1f, UITweener.Method.EaseOut);
	}
	
	/// <summary>
	/// Second link of the chain: slot 1 lands at x -125, then moveBtn2 starts.
	/// </summary>
	public void moveBtn1(){
		MHAnimate.moveTo(mCheckBoxList[1].gameObject, gameObject, "moveBtn2", new Vector3(400f,0f,0f), new Vector3(-125f,0f,0f), 0.1f, UITweener.Method.EaseOut);
	}
	
	/// <summary>
	/// Third link: slot 2 lands at x 0, then moveBtn3 starts.
	/// </summary>
	public void moveBtn2(){
		MHAnimate.moveTo(mCheckBoxList[2].gameObject, gameObject, "moveBtn3", new Vector3(400f,0f,0f), new Vector3(0f,0f,0f), 0.1f, UITweener.Method.EaseOut);
	}
	
	/// <summary>
	/// Fourth link: slot 3 lands at x 125, then moveBtn4 starts.
	/// </summary>
	public void moveBtn3(){
		MHAnimate.moveTo(mCheckBoxList[3].gameObject, gameObject, "moveBtn4", new Vector3(400f,0f,0f), new Vector3(125f,0f,0f), 0.1f, UITweener.Method.EaseOut);
	}
	
	/// <summary>
	/// Last link: slot 4 lands at x 250 and its callback is disableSelectedSp instead of another
	/// move.
	/// </summary>
	public void moveBtn4(){
		MHAnimate.moveTo(mCheckBoxList[4].gameObject, gameObject, "disableSelectedSp", new Vector3(400f,0f,0f), new Vector3(250f,0f,0f), 0.1f, UITweener.Method.EaseOut);
	}
	
	/// <summary>
	/// End of the slide-in chain. It turns the selected marker on at the position setSelectedPos
	/// last gave it.
	/// </summary>
	public void disableSelectedSp(){
		mSelectedSp.enabled = true;
	}
	
	/// <summary>
	/// Shows the deployed character and checks its slot. Any unknown characterID falls back to
	/// "5000" and slot 0. The show methods run refreshView with the deployed ID, so the selected
	/// marker lands under that slot.
	/// </summary>
	public void initView(){
		switch(PlayerInfoData.getInstance.mPlayerInfoNode.characterID){
		case "5000":
			showMeiQi();
			refreshCheckBox(0,true);
			break;
		case "5001":
			showMeixue();
			refreshCheckBox(1,true);
			break;
		case "5002":
			showBeibei();
			refreshCheckBox(2,true);
			break;
		case "5003":
			showXiaolan();
			refreshCheckBox(3,true);
			break;
		case "5004":
			showYoule();
			refreshCheckBox(4,true);
			break;
		default:
			showMeiQi();
			refreshCheckBox(0,true);
			break;
		}
		// The gold label is copied from the stored string, and the level panel is forced closed.
		// mIsShowLvUp is not touched here.
		mGoldNumLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
		NGUITools.SetActive(mLvUpPanel, false);
	}
	
	/// <summary>
	/// _id must be below mCheckBoxList.Count, or the List indexer throws; the null test only guards
	/// against an empty entry. startsChecked follows _isCheck, but isChecked is set to true in
	/// every case.
	/// </summary>
	public void refreshCheckBox(int _id, bool _isCheck){
		if(mCheckBoxList[_id] != null){
			mCheckBoxList[_id].startsChecked = _isCheck;
			mCheckBoxList[_id].isChecked = true;
		}
	}
	
	/// <summary>
	/// Fills the labels for _characterID and makes it current. Then it branches on ownership. For
	/// an owned character that is not deployed, two taps are needed: the first tap moves the
	/// highlight and sets mSelectedCount to 1, and a second tap on the same ID deploys it through
	/// playGame. For example, with 5000 deployed, tapping 5001 highlights it; tapping 5001 again
	/// deploys it; tapping 5002 instead only moves the highlight and mSelectedCount stays 1.
	/// </summary>
	public void refreshView(string _characterID){
		mCurrentCharacterID = _characterID;
		UIInfo.CharacterInfoNode currentCharacterInfoNode = new UIInfo.CharacterInfoNode(UIDataControl.getInstance.mCharacterInfoTable[_characterID] as Hashtable);
		mNormalStateContentLab.text = currentCharacterInfoNode.NormalSkill;
		// characterInfo must hold a Hashtable with a "level" entry for every ID shown, or this
		// line throws. The change skill text gets a red "unlocks at level 8" suffix below level 8;
		// for example, level 7 shows the suffix and level 8 does not.
		int characterLevel = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[mCurrentCharacterID] as Hashtable)["level"].ToString());
		if(characterLevel >= 8){
			mChangeStateContentLab.text = currentCharacterInfoNode.ChangeSkill;
		}else{
			mChangeStateContentLab.text = currentCharacterInfoNode.ChangeSkill + "[ff0000](8级解锁)";
		}
		
		UIInfo.HadCharacterInfoNode temp = new UIInfo.HadCharacterInfoNode(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[_characterID] as Hashtable);
		// Level 30 is detected by exact string comparison and gets a yellow MAX tag.
		if(temp.level.Equals("30")){
			mLvLab.text = "Lv." + temp.level + "[ffff00](MAX)";
		}else{
			mLvLab.text = "Lv." + temp.level;
		}
		
		// The fragment labels are hidden by default and only the price type "0" branch shows them
		// again.
		mYoulePieceLab.enabled = false;
		mYouleTipsLab.enabled = false;
		if(temp.isHad.Equals("1")){//有
			NGUITools.SetActive(mButtonGroupObj.gameObject, true);//两个按钮
			NGUITools.SetActive(mBuyBtnObj, false);
			// The deployed character gets the selected marker and no highlight. mLastId is
			// updated, but mSelectedCount is left as it was.
			if(PlayerInfoData.getInstance.mPlayerInfoNode.characterID.Equals(_characterID)){//是上场的角色
				mLastId = _characterID;
				NGUITools.SetActive(mSelectClickObj, false);
				setSelectedPos(_characterID);
			}else{
				if(mSelectedCount == 1){
					if(mLastId != _characterID){//是下一次选择的角色
						mLastId = _characterID;
						setSelectObjPos(_characterID);
					}else{//选择的角色ID同原角色ID
						  //设置为上场角色
						NGUITools.SetActive(mSelectClickObj, false);
						setSelectedPos(_characterID);
						// Clearing the count before playGame means the next tap on another
						// character starts a fresh two-tap sequence.
						mSelectedCount = 0;
						playGame();
					}
				}else{
					mLastId = _characterID;
					setSelectObjPos(_characterID);
					mSelectedCount++;
				}
			}
			// The step 8 tutorial only continues while character 5000's weaponLv is "0", the
			// stored tutorial index is 8 and 5000 is on show; every other combination closes the
			// tutorial.
			if((PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5000"] as Hashtable)["weaponLv"].ToString().Equals("0")){
				int index = PlayerPrefs.GetInt("bll_tutorial_index", -1);
				if(index == 8){
					if(mCurrentCharacterID.Equals("5000")){
						MHUIManager.mSharedInstance.mTutorialView.init(Tutorial.TutorialStep.Step8, Tutorial.TutorialItemStep.ItemStep1);
					}else{
						MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
					}
				}else{
					MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
				}
			}else{
				MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
			}
			// This check runs after the one above and on its own. At index 11 it can reopen step
			// 11 even when the tutorial was just closed, unless the character is already level 30.
			int index2 = PlayerPrefs.GetInt("bll_tutorial_index", -1);
			if(index2 == 11){
				if(temp.level.Equals("30")){
					MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
				}else{
					MHUIManager.mSharedInstance.mTutorialView.init(Tutorial.TutorialStep.Step11, Tutorial.TutorialItemStep.ItemStep1);
				}
			}
		}else{//没有
			// Not owned: mLastId takes this ID while mSelectedCount is left unchanged. After a
			// purchase, buySuccess calls refreshView again, so a purchase made while the count is
			// 1 lands in the second-tap branch and deploys the character at once.
			mLastId = _characterID;
			NGUITools.SetActive(mSelectClickObj, false);
			NGUITools.SetActive(mButtonGroupObj.gameObject, false);
			NGUITools.SetActive(mBuyBtnObj, true);
			
			// The price type selects the display. "0" hides the buy button and shows the fragment
			// count, "1" shows the price with the 元 unit, and "2" shows the bare number, which
			// buyCharacter treats as gold. Any other type leaves mBuyNumLab with its previous
			// text.
			UIInfo.CharacterPriceNode priceNode = new UIInfo.CharacterPriceNode(currentCharacterInfoNode.Price);
			if(priceNode.Type.Equals("0")){
				NGUITools.SetActive(mBuyBtnObj, false);
				mYoulePieceLab.enabled = true;
				// The fragment target is fixed at 15 in the text, whatever value youleFragment
				// holds.
				mYoulePieceLab.text = "游乐碎片：" + PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment + "/15";
				mYouleTipsLab.enabled = true;
			}else if(priceNode.Type.Equals("1")){
				mBuyNumLab.text = priceNode.Price + "元";
			}else if(priceNode.Type.Equals("2")){
				mBuyNumLab.text = priceNode.Price;
			}
			MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
		}
	}
	
	
	/// <summary>
	/// Turns the highlight on and moves it to y 340 above the slot column. An unknown ID leaves it
	/// active at its last position.
	/// </summary>
	private void setSelectObjPos(string _characterId){
		NGUITools.SetActive(mSelectClickObj, true);
		switch(_characterId){
		case "5000":
			mSelectClickObj.transform.localPosition = new Vector3(-250f, 340f, 0f);
			break;
		case "5001":
			mSelectClickObj.transform.localPosition = new Vector3(-125f, 340f, 0f);
			break;
		case "5002":
			mSelectClickObj.transform.localPosition = new Vector3(0f, 340f, 0f);
			break;
		case "5003":
			mSelectClickObj.transform.localPosition = new Vector3(125f, 340f, 0f);
			break;
		case "5004":
			mSelectClickObj.transform.localPosition = new Vector3(250f, 340f, 0f);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Moves the selected marker to y 130 under the slot column. An unknown ID leaves it where it
	/// was. This method does not change whether the marker is enabled.
	/// </summary>
	private void setSelectedPos(string _characterId){
		switch(_characterId){
		case "5000":
			mSelectedSp.transform.localPosition = new Vector3(-250f, 130f, 0f);
			break;
		case "5001":
			mSelectedSp.transform.localPosition = new Vector3(-125f, 130f, 0f);
			break;
		case "5002":
			mSelectedSp.transform.localPosition = new Vector3(0f, 130f, 0f);
			break;
		case "5003":
			mSelectedSp.transform.localPosition = new Vector3(125f, 130f, 0f);
			break;
		case "5004":
			mSelectedSp.transform.localPosition = new Vector3(250f, 130f, 0f);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Buys the character on show according to its price type. Type "0" can't be bought here, so it
	/// returns. Type "2" is paid from gold. Type "1" starts a real-money payment through the
	/// channel SDK, and success comes back through androidPaySuccess. All three types re-read the
	/// price from the character table rather than from the label.
	/// </summary>
	public void buyCharacter(){
		UIInfo.CharacterInfoNode currentCharacterInfoNode = new UIInfo.CharacterInfoNode(UIDataControl.getInstance.mCharacterInfoTable[mCurrentCharacterID] as Hashtable);
		UIInfo.CharacterPriceNode priceNode = new UIInfo.CharacterPriceNode(currentCharacterInfoNode.Price);
		if(priceNode.Type.Equals("0")){
			return;
		}else if(priceNode.Type.Equals("2")){
			// Gold and the price are stored as strings and parsed on every use, so a non-numeric
			// value throws. For example, gold "5000" and price "3000" leave "2000", and 3000 is
			// added to useGoldNumber.
			if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) >= int.Parse(priceNode.Price)){
				PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) - int.Parse(priceNode.Price));
				mGoldNumLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
				PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber) + int.Parse(priceNode.Price));
				// The Score task "2" gets the running total of gold spent, not this single price.
				TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "2", int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.useGoldNumber));
				GA.Buy(currentCharacterInfoNode.Name, 1, double.Parse(priceNode.Price));
				buySuccess();
			}else{
				//goldtips
				int tempInt = PlayerPrefs.GetInt("newplayergift", -1);
				if(tempInt == -1){
					MHUIManager.mSharedInstance.showNewPlayerDialog(true);
				}else{
					MHUIManager.mSharedInstance.showGameTipsView(true);
					MHUIManager.mSharedInstance.mGameTipsView.init("金币不足！是否前往商城购买？");
				}
			}
		}else if(priceNode.Type.Equals("1")){
			// On channel "0" the payment is booked locally with no SDK call, and the method
			// returns here.
			if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")){
				editorPaySuccess();
				return;
			}
			if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")){
				editorPaySuccess();
			}else if(MHConstant.mUMENG_APP_CHANNEL.Equals("10")){
				// The store item type is the int value of MHStoreList.checkItemTypes for this
				// character ID, sent as a string. This object's name and the method names are
				// passed as the callbacks: androidPaySuccess for the payment, sendTo360Order for
				// the 360 order request.
				string tempStr = ((int)MHStoreList.checkItemTypes(mCurrentCharacterID)).ToString();
				UnityCallAndroid.getInstance().payFor360(tempStr, gameObject.name, "androidPaySuccess", "sendTo360Order");
			}else{
				string tempStr = ((int)MHStoreList.checkItemTypes(mCurrentCharacterID)).ToString();
				UnityCallAndroid.getInstance().pay(tempStr, gameObject.name, "androidPaySuccess");
			}
		}
	}
	
	
	/// <summary>
	/// Runs 30 s after addIOSPayLoading unless iphonePaySuccess* cancels it first. It shows the
	/// failure tip and drops the iOS spinner. CancelInvoke first clears any other pending call with
	/// this name.
	/// </summary>
	public void cancelIOSPay(){
		CancelInvoke("cancelIOSPay");
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买失败！", true, 200);
		// The tip floats from y -10 to y 10 over 2 s at z -30. The label fade (3 s) and the
		// background fade (2 s) both name destory, so destory runs once for each fade.
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0,-10,-30), new Vector3(0,10,-30), 2.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 2f);
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
	}
	
	/// <summary>
	/// Restarts the iOS payment timeout. Any pending timeout and spinner are removed before a new
	/// spinner is added and cancelInvoke is scheduled for 30 s, so repeated calls never stack.
	/// </summary>
	public void addIOSPayLoading(){
		CancelInvoke("cancelIOSPay");
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0f, 0f, -20f));
		Invoke("cancelIOSPay", 30f);
	}
	
	/// <summary>
	/// Books the character's price locally, then grants it through buySuccess. A stored
	/// "sms_payment" of 0 or less is treated as 0 before the price is added. For example, 6 stored
	/// and price "12" gives 18.
	/// </summary>
	public void editorPaySuccess(){
		UIInfo.CharacterInfoNode currentCharacterInfoNode = new UIInfo.CharacterInfoNode(UIDataControl.getInstance.mCharacterInfoTable[mCurrentCharacterID] as Hashtable);
		UIInfo.CharacterPriceNode priceNode = new UIInfo.CharacterPriceNode(currentCharacterInfoNode.Price);
		
		float curTotalMoney = PlayerPrefs.GetFloat("sms_payment", 0f);
		if(curTotalMoney<=0) {
			curTotalMoney = 0;
		}
		float paymoney = curTotalMoney + float.Parse(priceNode.Price);
		PlayerPrefs.SetFloat("sms_payment", paymoney);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		buySuccess();
	}
	
	/// <summary>
	/// Success callback from the Android payment, and the grant step of the 360 flow. It reports
	/// the payment to analytics, adds the price to "sms_payment", sends the total and grants the
	/// character. The channel is parsed with int.Parse, so it must be numeric.
	/// </summary>
	public void androidPaySuccess(){
		UIInfo.CharacterInfoNode currentCharacterInfoNode = new UIInfo.CharacterInfoNode(UIDataControl.getInstance.mCharacterInfoTable[mCurrentCharacterID] as Hashtable);
		UIInfo.CharacterPriceNode priceNode = new UIInfo.CharacterPriceNode(currentCharacterInfoNode.Price);
		
		GA.Pay(double.Parse(priceNode.Price), int.Parse(MHConstant.mUMENG_APP_CHANNEL), currentCharacterInfoNode.Name, 1, 0.0f);
		
		float curTotalMoney = PlayerPrefs.GetFloat("sms_payment", 0f);
		if(curTotalMoney<=0) {
			curTotalMoney = 0;
		}
		// The price is parsed as double, turned back into a string and parsed again as float
		// before it is added to the stored total.
		float paymoney = curTotalMoney + float.Parse(string.Empty + double.Parse(priceNode.Price));
		PlayerPrefs.SetFloat("sms_payment", paymoney);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		buySuccess();
	}
	
	
	//IOS支付成功：[string: _IOSOrderId 订单号]
	public void iphonePaySuccess(string _IOSOrderId){
		// _IOSOrderId must hold at least one '&'. The part before it becomes mOrder, and the next
		// part decides the sandbox flag by looking for "Sandbox". With no '&', tempArray[1]
		// throws. The timeout and spinner are stopped before verification starts.
		CancelInvoke("cancelIOSPay");
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
		bool isSanbox = false;
		string[] tempArray = _IOSOrderId.Split(new char[]{'&'});
		mOrder = tempArray[0];
		if(tempArray[1].Contains("Sandbox")){
			//是沙盒环境
			mIsSanBox = true;
		}else{
			//正式环境
			mIsSanBox = false;
		}
		sendToCheckIOSOrder();
	}
	
	/// <summary>
	/// Grants the character after the server accepts the iOS receipt (code 1000). The booking steps
	/// match androidPaySuccess.
	/// </summary>
	public void iphoneGiveAwards(){
		UIInfo.CharacterInfoNode currentCharacterInfoNode = new UIInfo.CharacterInfoNode(UIDataControl.getInstance.mCharacterInfoTable[mCurrentCharacterID] as Hashtable);
		UIInfo.CharacterPriceNode priceNode = new UIInfo.CharacterPriceNode(currentCharacterInfoNode.Price);
		
		GA.Pay(double.Parse(priceNode.Price), int.Parse(MHConstant.mUMENG_APP_CHANNEL), currentCharacterInfoNode.Name, 1, 0.0f);
		
		float curTotalMoney = PlayerPrefs.GetFloat("sms_payment", 0f);
		if(curTotalMoney<=0) {
			curTotalMoney = 0;
		}
		float paymoney = curTotalMoney + float.Parse(string.Empty + double.Parse(priceNode.Price));
		PlayerPrefs.SetFloat("sms_payment", paymoney);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		buySuccess();
	}
	
	public void buySuccess(){
		(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[mCurrentCharacterID] as Hashtable)["isHad"] = "1";
		// The character has already been marked owned, so this count includes it. For example, two
		// owned characters plus the new one gives 3 for both the achievement task "4" and the
		// score task "4".
		int tempInt = 0;
		foreach(DictionaryEntry de in PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo){
			if((de.Value as Hashtable)["isHad"].ToString().Equals("1")){
				tempInt++;
			}
		}
		
		TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, "4", tempInt);
		TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "4", tempInt);
		
		// The view is refreshed before saving so the owned buttons replace the buy button. See the
		// note in refreshView's not-owned branch for how this refresh can deploy the character.
		refreshView(mCurrentCharacterID);
		PlayerInfoData.getInstance.savePlayerInfo();
		
		// Same float-and-fade tip as the other success paths, at z -20. Its fades end in destory.
		MHUIManager.mSharedInstance.showRewardsTips("[ffff00]购买成功！", true, 250);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0,-10,-20), new Vector3(0,10,-20), 2.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 2f);
	}
	
	/// <summary>
	/// Fade callback. It hides the shared rewards tip, and the empty text clears it.
	/// </summary>
	public void destory(){
		MHUIManager.mSharedInstance.showRewardsTips(string.Empty, false, 320);
	}
	
	/// <summary>
	/// Deploys the character on show. The ID is stored and saved before GameController's player is
	/// reset, so the reset sees the new character.
	/// </summary>
	public void playGame(){
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
		PlayerInfoData.getInstance.mPlayerInfoNode.characterID = mCurrentCharacterID;
		PlayerInfoData.getInstance.savePlayerInfo();
		GameController.SharedInstance.Player.Reset();
		MHUIManager.mSharedInstance.showRewardsTips("[ffff00]已选择上场！", true, 250);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0,-10,-20), new Vector3(0,10,-20), 2.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 2f);
	}
	/// <summary>
	/// Two-tap state, 0 or 1. It is set to 1 by the first tap on an owned character that isn't
	/// deployed, and cleared by deploying, OnEnable and OnDisable.
	/// </summary>
	private int mSelectedCount = 0;
	/// <summary>
	/// ID of the last character tapped. It is compared with the next tap to decide whether to
	/// deploy.
	/// </summary>
	private string mLastId = string.Empty;
	
	/// <summary>
	/// Highlight for a pending choice, placed at y 340 by setSelectObjPos.
	/// </summary>
	public GameObject mSelectClickObj;
	/// <summary>
	/// Marker under the deployed character, placed at y 130 by setSelectedPos.
	/// </summary>
	public UISprite mSelectedSp;
	
	/// <summary>
	/// Each show method follows the same pattern. If both sprites are wired, it sets the portrait
	/// and name sprites, clears the text label and replaces the effect with that character's prefab
	/// at local position (-0.3, -0.2, 0). Then, in every case, it runs refreshView for its ID and
	/// restarts the character's selection sound.
	/// </summary>
	public void showMeiQi(){//角色1
		if(mCharacterSp != null && mNameSp != null){
			mCharacterSp.spriteName = "choose_meiqi";
			mCharacterSp.MakePixelPerfect();
			mNameSp.enabled = true;
			mNameSp.spriteName = "meiqi_name";
			mNameSp.MakePixelPerfect();
			mNameLab.text = string.Empty;
			// Destroying the previous effect keeps one effect under the portrait at any time.
			if(mCharacterEffect != null){
				Destroy(mCharacterEffect.gameObject);
				mCharacterEffect = null;
			}
			mCharacterEffect = MHWidget.Instantiate(MHConstant.mEFFECT_PREFAB_PATH + "mh_meiqi_eff_ui007").GetComponent<GameEffectController>();
			// The null test skips parenting and playing when the instantiated prefab has no
			// GameEffectController.
			if(mCharacterEffect != null){
				MHWidget.addChildWithPrefab(mCharacterSp.gameObject, mCharacterEffect.gameObject);
				mCharacterEffect.play();
				mCharacterEffect.transform.localPosition = new Vector3(-0.3f, -0.2f, 0);
			}
		}
		// Runs even when the sprites are missing, so the labels and buttons still follow the
		// chosen character.
		refreshView("5000");
		if(AudioManager.SharedInstance != null){
			// Stopping the current effects first keeps two selection voices from overlapping.
			AudioManager.SharedInstance.StopFX(true);
		}
		if(AudioManager.SharedInstance != null){
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_select_meiqi,1.0f,1.0f);
		}
	}
	/// <summary>
	/// Same steps as showMeiQi for character 5001, with the extra channel "6" label case.
	/// </summary>
	public void showMeixue(){//角色2
		if(mCharacterSp != null && mNameSp != null){
			mCharacterSp.spriteName = "choose_meixue";
			mNameSp.enabled = true;
			mNameSp.spriteName = "meixue_name";
			mCharacterSp.MakePixelPerfect();
			mNameSp.MakePixelPerfect();
			mNameLab.text = string.Empty;
			// On channel "6" the name sprite is hidden and the name is shown as label text
			// instead.
			if(MHConstant.mUMENG_APP_CHANNEL.Equals("6")){
				mNameSp.enabled = false;
				mNameLab.text = "角色美雪";
			}
			if(mCharacterEffect != null){
				Destroy(mCharacterEffect.gameObject);
				mCharacterEffect = null;
			}
			mCharacterEffect = MHWidget.Instantiate(MHConstant.mEFFECT_PREFAB_PATH + "mh_meixue_eff_ui006").GetComponent<GameEffectController>();
			if(mCharacterEffect != null){
				MHWidget.addChildWithPrefab(mCharacterSp.gameObject, mCharacterEffect.gameObject);
				mCharacterEffect.play();
				mCharacterEffect.transform.localPosition = new Vector3(-0.3f, -0.2f, 0);
			}
		}
		refreshView("5001");
		if(AudioManager.SharedInstance != null){
			AudioManager.SharedInstance.StopFX(true);
		}
		if(AudioManager.SharedInstance != null){
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_select_meixue,1.0f,1.0f);
		}
	}
	/// <summary>
	/// Same steps as showMeiQi for character 5002.
	/// </summary>
	public void showBeibei(){//角色3
		if(mCharacterSp != null && mNameSp != null){
			mCharacterSp.spriteName = "choose_beibei";
			mNameSp.enabled = true;
			mNameSp.spriteName = "beibei_name";
			mCharacterSp.MakePixelPerfect();
			mNameSp.MakePixelPerfect();
			mNameLab.text = string.Empty;
			if(mCharacterEffect != null){
				Destroy(mCharacterEffect.gameObject);
				mCharacterEffect = null;
			}
			mCharacterEffect = MHWidget.Instantiate(MHConstant.mEFFECT_PREFAB_PATH + "mh_beibei_eff_ui008").GetComponent<GameEffectController>();
			if(mCharacterEffect != null){
				MHWidget.addChildWithPrefab(mCharacterSp.gameObject, mCharacterEffect.gameObject);
				mCharacterEffect.play();
				mCharacterEffect.transform.localPosition = new Vector3(-0.3f, -0.2f, 0);
			}
		}
		refreshView("5002");
		if(AudioManager.SharedInstance != null){
			AudioManager.SharedInstance.StopFX(true);
		}
		if(AudioManager.SharedInstance != null){
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_select_beibei,1.0f,1.0f);
		}
	}
	
	/// <summary>
	/// Same steps as showMeiQi for character 5003, with the same channel "6" label case as
	/// showMeixue.
	/// </summary>
	public void showXiaolan(){//角色4
		if(mCharacterSp != null && mNameSp != null){
			mCharacterSp.spriteName = "choose_xiaolan";
			mNameSp.enabled = true;
			mNameSp.spriteName = "xiaolan_name";
			mCharacterSp.MakePixelPerfect();
			mNameSp.MakePixelPerfect();
			mNameLab.text = string.Empty;
			if(MHConstant.mUMENG_APP_CHANNEL.Equals("6")){
				mNameSp.enabled = false;
				mNameLab.text = "角色小蓝";
			}
			if(mCharacterEffect != null){
				Destroy(mCharacterEffect.gameObject);
				mCharacterEffect = null;
			}
			mCharacterEffect = MHWidget.Instantiate(MHConstant.mEFFECT_PREFAB_PATH + "mh_xiaolan_eff_ui009").GetComponent<GameEffectController>();
			if(mCharacterEffect != null){
				MHWidget.addChildWithPrefab(mCharacterSp.gameObject, mCharacterEffect.gameObject);
				mCharacterEffect.play();
				mCharacterEffect.transform.localPosition = new Vector3(-0.3f, -0.2f, 0);
			}
		}
		refreshView("5003");
		if(AudioManager.SharedInstance != null){
			AudioManager.SharedInstance.StopFX(true);
		}
		if(AudioManager.SharedInstance != null){
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_select_xiaolan,1.0f,1.0f);
		}
	}
	
	/// <summary>
	/// Same steps as showMeiQi for character 5004, whose price type may be the fragment-only "0".
	/// </summary>
	public void showYoule(){//角色5
		if(mCharacterSp != null && mNameSp != null){
			mCharacterSp.spriteName = "choose_youle";
			mNameSp.enabled = true;
			mNameSp.spriteName = "youle_name";
			mCharacterSp.MakePixelPerfect();
			mNameSp.MakePixelPerfect();
			mNameLab.text = string.Empty;
			if(mCharacterEffect != null){
				Destroy(mCharacterEffect.gameObject);
				mCharacterEffect = null;
			}
			mCharacterEffect = MHWidget.Instantiate(MHConstant.mEFFECT_PREFAB_PATH + "mh_youle_eff_ui010").GetComponent<GameEffectController>();
			if(mCharacterEffect != null){
				MHWidget.addChildWithPrefab(mCharacterSp.gameObject, mCharacterEffect.gameObject);
				mCharacterEffect.play();
				mCharacterEffect.transform.localPosition = new Vector3(-0.3f, -0.2f, 0);
			}
		}
		refreshView("5004");
		if(AudioManager.SharedInstance != null){
			AudioManager.SharedInstance.StopFX(true);
		}
		if(AudioManager.SharedInstance != null){
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_select_youle,1.0f,1.0f);
		}
	}
	
	/// <summary>
	/// Closes the tutorial and starts a cutscene that names openIntensifyView on this object as its
	/// callback. The view only switches when that callback runs.
	/// </summary>
	public void showIntensifyView(){
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
		MHUIManager.mSharedInstance.showCutscenesView(true,gameObject, "openIntensifyView");
	}
	
	/// <summary>
	/// Cutscene callback. It records the select state, swaps this view for the intensify view,
	/// passes it the character on show and then closes the cutscene.
	/// </summary>
	public void openIntensifyView(){
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.IntensifyView;
		MHUIManager.mSharedInstance.showChooseView(false);
		MHUIManager.mSharedInstance.showIntensifyView(true);
		MHUIManager.mSharedInstance.mIntensifyView.initView(mCurrentCharacterID);
		MHUIManager.mSharedInstance.showCutscenesView(false, null, string.Empty);
	}
	
	/// <summary>
	/// Shared by the UI and the Android back key. It closes the tutorial and leaves for the login
	/// view, recording ChooseView as the select state.
	/// </summary>
	public void back(){
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.ChooseView;
		MHUIManager.mSharedInstance.showChooseView(false);
		MHUIManager.mSharedInstance.showLoginView(true);
	}
	
	/// <summary>
	/// Like showIntensifyView, but the cutscene ends in openShopView.
	/// </summary>
	public void showShopView(){
		MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
		MHUIManager.mSharedInstance.showCutscenesView(true,gameObject, "openShopView");
	}
	
	/// <summary>
	/// Swaps this view for the shop, opens its gold page and then closes the cutscene.
	/// </summary>
	public void openShopView(){
		MHUIManager.mSharedInstance.showChooseView(false);
		MHUIManager.mSharedInstance.showShopView(true);
		MHUIManager.mSharedInstance.mShopView.showGoldView();
		MHUIManager.mSharedInstance.mShopView.InitShowGold();
		MHUIManager.mSharedInstance.showCutscenesView(false, null, string.Empty);
	}
	
	
	public GameObject mBtns;
	public UILabel mCurrentLvLab;
	public UILabel mLvUpCostLab;
	public UILabel mNextLvLab;
	public GameObject mBottomCheckListObj;
	/// <summary>
	/// Level-up panel. It slides in from below in showLvUpView and is hidden by initView.
	/// </summary>
	public GameObject mLvUpPanel;
	/// <summary>
	/// Open or closed state of the level panel. showLvUpView toggles it, and OnEnable and OnDisable
	/// reset it to closed.
	/// </summary>
	private bool mIsShowLvUp;
	
	public UILabel mMagentCurrentAddLab;
	/// <summary>
	/// Its WeightValue divides the level to give the magnet, shield and shoot percentages.
	/// </summary>
	private UIInfo.CharacterLevelNode mGamePropNode;
	public UILabel mMagentNextAddLab;
	
	public UILabel mShieldCurrentAddLab;
	public UILabel mShieldNextAddLab;

	public UILabel mShootCurrentAddLab;
	public UILabel mShootNextAddLab;
	
	public UILabel mMagicCurrentAddLab;
	/// <summary>
	/// Its WeightValue is parsed as int and divides the level with integer division, so the magic
	/// bonus grows in whole steps.
	/// </summary>
	private UIInfo.CharacterLevelNode mMagicNode;
	public UILabel mMagicNextAddLab;
	
	public UILabel mScoreCurrentAddLab;
	/// <summary>
	/// Its WeightValue divides the level to give the score percentage.
	/// </summary>
	private UIInfo.CharacterLevelNode mScoreNode;
	public UILabel mScoreNextAddLab;
	
	public UILabel mLvLab;
	/// <summary>
	/// Its WeightValue and BasicValue are passed to MHTool.lvUpGold to price each level.
	/// </summary>
	private UIInfo.CharacterLevelNode mGoldNode;
	/// <summary>
	/// Blanked in Start on every channel except "7".
	/// </summary>
	public UILabel mOnekeyGoldLab;
	/// <summary>
	/// Toggles the level panel. Opening it closes the tutorial, slides the panel from y -640 to y
	/// -300 in 0.5 s, swaps the button sprite, hides the slot row and fills the panel through
	/// updateLvView. Closing it reverses the sprite, the row and the panel state.
	/// </summary>
	public void showLvUpView(){
		if(!mIsShowLvUp){
			MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
			mIsShowLvUp = true;
			NGUITools.SetActive(mLvUpPanel, true);
			MHAnimate.moveTo(mLvUpPanel, null, string.Empty, new Vector3(0f, -640f, 0f), new Vector3(0f, -300f, 0f), 0.5f);
			mLvUpSp.spriteName = "change_label";
			mBottomCheckListObj.SetActive(false);
			updateLvView();
		}else{
			MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
			mIsShowLvUp = false;
			NGUITools.SetActive(mLvUpPanel, false);
			mLvUpSp.spriteName = "lvup_label";
			mBottomCheckListObj.SetActive(true);
		}
	}
	
	/// <summary>
	/// First step of the 360 purchase flow for a character. The request has only a header: the
	/// stored access key, the 360 pay request code and the channel. This method is passed as the
	/// send event and receiveFrom360Order as the receive event. A spinner keyed by m360_PAY_ID
	/// stays up until the reply arrives.
	/// </summary>
	public void sendTo360Order(){
		string tempAccessKey = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand requestCommand = new RequestCommand();
		Header tempHeader = new Header();
		tempHeader.access_key = tempAccessKey;
		tempHeader.reqCode = SendPro.m360_PAY_ID;
		tempHeader.channel = MHConstant.mUMENG_APP_CHANNEL;
		requestCommand.header = tempHeader;
		// The command is encoded to bytes, and those bytes are decoded into a second command
		// object. The request gets both.
		byte[] temp = MHTool.protobufEncode<RequestCommand>(requestCommand);
		RequestCommand temp2 = MHTool.protobufDecode<RequestCommand>(temp);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseQihooBillNo>(temp, this, new HttpRequest.SendEvent(sendTo360Order), new HttpRequest.ReceiveEvent(receiveFrom360Order), MHConstant.mSERVER_URL, SendPro.m360_PAY_ID, true, temp2));
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_ID, new Vector3(0f, 0f, -20f));
	}
	
	/// <summary>
	/// Handles the order number reply. It stores the bill number in mOrder, saves the access key
	/// from GameController's header as "only_user_id" and removes the spinner. Then it opens the
	/// 360 payment with the character's price and that key as both user fields. sendToCheck360Order
	/// is named as the callback.
	/// </summary>
	public void receiveFrom360Order(object _object){
		ResponseQihooBillNo responseQihooBillNo = _object as ResponseQihooBillNo;
		mOrder = responseQihooBillNo.qihooBillNo;
		Header tempHeader = GameController.SharedInstance.mHeader as Header;
		PlayerPrefs.SetString("only_user_id", tempHeader.access_key);
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);
		string tempStr = PlayerPrefs.GetString("only_user_id", string.Empty);
		
		UIInfo.CharacterInfoNode currentCharacterInfoNode = new UIInfo.CharacterInfoNode(UIDataControl.getInstance.mCharacterInfoTable[mCurrentCharacterID] as Hashtable);
		UIInfo.CharacterPriceNode priceNode = new UIInfo.CharacterPriceNode(currentCharacterInfoNode.Price);
		string tempItemType = ((int)MHStoreList.checkItemTypes(mCurrentCharacterID)).ToString();
		UnityCallAndroid.getInstance().do360Pay("购买角色", tempItemType, priceNode.Price, tempStr, tempStr, mOrder, gameObject.name, "sendToCheck360Order");
	}
	
	/// <summary>
	/// After the 360 payment returns, it records mOrder against the character ID in m360OrderTable
	/// before asking the server for the bill status. The entry is only removed when the status is
	/// "1".
	/// </summary>
	public void sendToCheck360Order(){
		MHUIManager.mSharedInstance.m360OrderTable[mOrder] = mCurrentCharacterID;
		UIInfo.CharacterInfoNode currentCharacterInfoNode = new UIInfo.CharacterInfoNode(UIDataControl.getInstance.mCharacterInfoTable[mCurrentCharacterID] as Hashtable);
		UIInfo.CharacterPriceNode priceNode = new UIInfo.CharacterPriceNode(currentCharacterInfoNode.Price);
		string tempAccessKey = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand requestCommand = new RequestCommand();
		Header tempHeader = new Header();
		tempHeader.access_key = tempAccessKey;
		tempHeader.reqCode = SendPro.m360_PAY_CHECK_ID;
		tempHeader.channel = MHConstant.mUMENG_APP_CHANNEL;
		RequestBillStatus requestBillStatus = new RequestBillStatus();
		requestBillStatus.billNo = mOrder;
		requestCommand.header = tempHeader;
		requestCommand.requestBillStatus = requestBillStatus;
		// Same encode and decode pair as in sendTo360Order. The check request carries the bill
		// number.
		byte[] temp = MHTool.protobufEncode<RequestCommand>(requestCommand);
		RequestCommand temp2 = MHTool.protobufDecode<RequestCommand>(temp);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseBillStatus>(temp, this, new HttpRequest.SendEvent(sendToCheck360Order), new HttpRequest.ReceiveEvent(receiveFromCheck360Order), MHConstant.mSERVER_URL, SendPro.m360_PAY_CHECK_ID, true, temp2));
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_CHECK_ID, new Vector3(0f, 0f, -20f));
	}
	
	/// <summary>
	/// Status "1" removes the order, saves the remaining table as JSON under "360_order" and grants
	/// the character through androidPaySuccess. Every other status keeps the entry in the table.
	/// The spinner is removed in every case.
	/// </summary>
	public void receiveFromCheck360Order(object _object){
		ResponseBillStatus responseBillStatus = _object as ResponseBillStatus;
		switch(responseBillStatus.status){
		case "1":
			MHUIManager.mSharedInstance.m360OrderTable.Remove(mOrder);
			string tempStr2 = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
			PlayerPrefs.SetString("360_order", tempStr2);
			androidPaySuccess();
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
	/// Raises the shown character one level. At tutorial index 11 the level is free: the index
	/// moves to 12 and no gold is taken. Otherwise the next level's cost is compared with gold.
	/// Without enough gold, the channel picks between the shop prompt, a local top-up and a payment
	/// for item "3016", whose success adds gold through the methods ending in 3 and doesn't level
	/// up by itself.
	/// </summary>
	public void levelUp(){
		UIInfo.HadCharacterInfoNode temp = new UIInfo.HadCharacterInfoNode(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[mCurrentCharacterID] as Hashtable);
		int tempInt = int.Parse(temp.level);
		
		int index = PlayerPrefs.GetInt("bll_tutorial_index", -1);
		if(index == 11){
			MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
			PlayerPrefs.SetInt("bll_tutorial_index", 12);
			(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[mCurrentCharacterID] as Hashtable)["level"] = string.Empty + (tempInt + 1);
			PlayerInfoData.getInstance.savePlayerInfo();
			updateLvView();
			
			MHUIManager.mSharedInstance.showRewardsTips("[ffff00]升级成功！", true, 250);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0,-10,-20), new Vector3(0,10,-20), 2.0f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 2f);
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_level_up,1.0f,1.0f);
			return;
		}
		
		// The cost is for the level being reached: level 10 asks lvUpGold for level 11, the same
		// value updateLvView shows in mLvUpCostLab.
		int needMoney = MHTool.lvUpGold(tempInt + 1, float.Parse(mGoldNode.WeightValue), float.Parse(mGoldNode.BasicValue));
		// Equal gold is enough. For example, gold 1000 and cost 800 leave "200", then the new
		// level is saved before the view refreshes.
		if(needMoney <= int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold)){
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) - needMoney);
			(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[mCurrentCharacterID] as Hashtable)["level"] = string.Empty + (tempInt + 1);
			PlayerInfoData.getInstance.savePlayerInfo();
			GA.Buy(mCurrentCharacterID + "_角色升级", 1, needMoney);
			updateLvView();
			
			MHUIManager.mSharedInstance.showRewardsTips("[ffff00]升级成功！", true, 250);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0,-10,-20), new Vector3(0,10,-20), 2.0f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 2f);
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_level_up,1.0f,1.0f);
		}else{
			if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")){
				editorPaySuccess3();
				return;
			}
			if(MHConstant.mUMENG_APP_CHANNEL.Equals("7")){
				MHUIManager.mSharedInstance.showGameTipsView(true);
				MHUIManager.mSharedInstance.mGameTipsView.init("金币不足！是否前往商城购买？");
			}else if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")){
				editorPaySuccess3();
			}else if(MHConstant.mUMENG_APP_CHANNEL.Equals("10")){
				// The top-up uses store item "3016" with androidPaySuccess3 and sendTo360Order3 as
				// callbacks, so the reward is gold rather than a level.
				string tempStr = ((int)MHStoreList.checkItemTypes("3016")).ToString();
				UnityCallAndroid.getInstance().payFor360(tempStr, gameObject.name, "androidPaySuccess3", "sendTo360Order3");
			}else{
				string tempStr = ((int)MHStoreList.checkItemTypes("3016")).ToString();
				UnityCallAndroid.getInstance().pay(tempStr, gameObject.name, "androidPaySuccess3");
			}
		}
	}
	
	/// <summary>
	/// Channel "0" top-up. It books 30 to "sms_payment", adds 180000 gold, saves and refreshes the
	/// panel. For example, gold 500 becomes 180500; the level stays the same until levelUp is
	/// pressed again.
	/// </summary>
	public void editorPaySuccess3(){
		float curTotalMoney = PlayerPrefs.GetFloat("sms_payment", 0f);
		if(curTotalMoney<=0) {
			curTotalMoney = 0;
		}
		float paymoney = curTotalMoney + float.Parse(string.Empty + 30);
		PlayerPrefs.SetFloat("sms_payment", paymoney);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 180000);
		PlayerInfoData.getInstance.savePlayerInfo();
		updateLvView();
	}
	
	/// <summary>
	/// Android and 360 top-up grant. It reports 30 to analytics as "Jinbi6", books 30 to
	/// "sms_payment", adds 180000 gold, saves and refreshes the panel.
	/// </summary>
	public void androidPaySuccess3(){
		GA.Pay(30, int.Parse(MHConstant.mUMENG_APP_CHANNEL), "Jinbi6", 1, 0.0f);
		
		float curTotalMoney = PlayerPrefs.GetFloat("sms_payment", 0f);
		if(curTotalMoney<=0) {
			curTotalMoney = 0;
		}
		float paymoney = curTotalMoney + float.Parse(string.Empty + 30);
		PlayerPrefs.SetFloat("sms_payment", paymoney);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 180000);
		PlayerInfoData.getInstance.savePlayerInfo();
		updateLvView();
	}
	
	/// <summary>
	/// Same receipt parsing as iphonePaySuccess, but verification goes through the top-up chain,
	/// sendToCheckIOSOrder3.
	/// </summary>
	public void iphonePaySuccess3(string _IOSOrderId){
		CancelInvoke("cancelIOSPay");
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
		bool isSanbox = false;
		string[] tempArray = _IOSOrderId.Split(new char[]{'&'});
		mOrder = tempArray[0];
		if(tempArray[1].Contains("Sandbox")){
			//是沙盒环境
			mIsSanBox = true;
		}else{
			//正式环境
			mIsSanBox = false;
		}
		sendToCheckIOSOrder3();
	}
	
	/// <summary>
	/// iOS top-up grant after code 1000. The steps match androidPaySuccess3.
	/// </summary>
	public void iphoneGiveAwards3(){
		GA.Pay(30, int.Parse(MHConstant.mUMENG_APP_CHANNEL), "Jinbi6", 1, 0.0f);
		
		float curTotalMoney = PlayerPrefs.GetFloat("sms_payment", 0f);
		if(curTotalMoney<=0) {
			curTotalMoney = 0;
		}
		float paymoney = curTotalMoney + float.Parse(string.Empty + 30);
		PlayerPrefs.SetFloat("sms_payment", paymoney);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 180000);
		PlayerInfoData.getInstance.savePlayerInfo();
		updateLvView();
	}
	
	/// <summary>
	/// Rebuilds the level panel from the current character's stored level. Percent bonuses are
	/// level divided by weight, times 100, rounded to one decimal away from zero. For example,
	/// level 10 with weight 50 shows "+20%". The magic bonus uses integer division: level 10 with
	/// weight 3 shows "+3".
	/// </summary>
	public void updateLvView(){
		mGamePropNode = new UIInfo.CharacterLevelNode(UIDataControl.getInstance.mCharacterLevelTable["1001"] as Hashtable);
		mMagicNode = new UIInfo.CharacterLevelNode(UIDataControl.getInstance.mCharacterLevelTable["1004"] as Hashtable);
		mScoreNode = new UIInfo.CharacterLevelNode(UIDataControl.getInstance.mCharacterLevelTable["1005"] as Hashtable);
		mGoldNode = new UIInfo.CharacterLevelNode(UIDataControl.getInstance.mCharacterLevelTable["1006"] as Hashtable);
		
		UIInfo.HadCharacterInfoNode temp = new UIInfo.HadCharacterInfoNode(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[mCurrentCharacterID] as Hashtable);
		if(temp.level.Equals("30")){
			mLvLab.text = "Lv." + temp.level + "[ffff00](MAX)";
		}else{
			mLvLab.text = "Lv." + temp.level;
		}
		
		// The gold label is refreshed here so every gold change that ends in this method shows at
		// once.
		mGoldNumLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
		
		int tempInt = int.Parse(temp.level);
		
		// Magnet, shield and shoot all show this same current value.
		string tempAdd =  "+" + System.Math.Round((decimal)(tempInt / double.Parse(mGamePropNode.WeightValue)) * 100, 1, System.MidpointRounding.AwayFromZero) + "%";
		
		// Level 30 is compared as an int here and as a string above. At 30 the panel hides mBtns
		// and the arrows, blanks every next-level label and tags the current level MAX.
		if(tempInt == 30){
			NGUITools.SetActive(mBtns, false);
			mNextLvLab.text = string.Empty;
			mMagentNextAddLab.text = string.Empty;
			mShieldNextAddLab.text = string.Empty;
			mShootNextAddLab.text = string.Empty;
			mMagicNextAddLab.text = string.Empty;
			mScoreNextAddLab.text = string.Empty;
			
			for(int i=0;i<mArraws.Count;i++){
				NGUITools.SetActive(mArraws[i].gameObject, false);
			}
			
			mCurrentLvLab.text = "Lv." + temp.level + "[ffff00](MAX)";
		}else{
			NGUITools.SetActive(mBtns, true);
			for(int i=0;i<mArraws.Count;i++){
				NGUITools.SetActive(mArraws[i].gameObject, true);
			}
			// The cost shown is for reaching the next level, matching the cost levelUp charges.
			mLvUpCostLab.text = string.Empty + MHTool.lvUpGold(tempInt + 1, float.Parse(mGoldNode.WeightValue), float.Parse(mGoldNode.BasicValue));
			
			// At level 29 the next level, 30, is tagged MAX.
			if(tempInt == 29){
				mNextLvLab.text = "Lv." + (tempInt + 1) + "[ffff00](MAX)";
			}else{
				mNextLvLab.text = "Lv." + (tempInt + 1);
			}
			
			// Here the multiply by 100 happens before the cast to decimal, unlike the
			// current-value line, and the result is rounded the same way.
			string tempNextAdd =  "+" + System.Math.Round((decimal)((tempInt + 1) / double.Parse(mGamePropNode.WeightValue) * 100), 1, System.MidpointRounding.AwayFromZero) + "%";
			mMagentNextAddLab.text = tempNextAdd;
			mShieldNextAddLab.text = tempNextAdd;
			mShootNextAddLab.text = tempNextAdd;
			
			// Integer division again. For example, level 5 going to 6 with weight 3 shows "+2".
			string tempMagicNextAdd =  "+" + (tempInt+1)/int.Parse(mMagicNode.WeightValue);
			mMagicNextAddLab.text = tempMagicNextAdd;
			
			string tempScoreNextAdd =  "+" + System.Math.Round((decimal)((tempInt + 1) / double.Parse(mScoreNode.WeightValue)) * 100, 1, System.MidpointRounding.AwayFromZero) + "%";
			mScoreNextAddLab.text = tempScoreNextAdd;
			
			mCurrentLvLab.text = "Lv." + temp.level;
		}
		mMagentCurrentAddLab.text = tempAdd;
		mShieldCurrentAddLab.text = tempAdd;
		mShootCurrentAddLab.text = tempAdd;
		
		string tempMagicAdd =  "+" + tempInt/int.Parse(mMagicNode.WeightValue);
		mMagicCurrentAddLab.text = tempMagicAdd;
		
		// The score weight is parsed as float here, while the next-level line parses it as double.
		string tempScoreAdd =  "+" + System.Math.Round((decimal)(tempInt / float.Parse(mScoreNode.WeightValue)) * 100, 1, System.MidpointRounding.AwayFromZero) + "%";
		mScoreCurrentAddLab.text = tempScoreAdd;
		
		
		// At tutorial index 11 below level 30, step 11's second item is shown and the cost label
		// is replaced with "免费" ("free"), matching levelUp's free path at that index.
		int index = PlayerPrefs.GetInt("bll_tutorial_index", -1);
		if(index == 11){
			if(temp.level.Equals("30")){
				MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
			}else{
				MHUIManager.mSharedInstance.mTutorialView.init(Tutorial.TutorialStep.Step11, Tutorial.TutorialItemStep.ItemStep2);
				mLvUpCostLab.text = "免费";
			}
		}
		
		// The change skill text repeats refreshView's level 8 rule, so a level-up past 7 removes
		// the lock suffix at once.
		UIInfo.CharacterInfoNode currentCharacterInfoNode = new UIInfo.CharacterInfoNode(UIDataControl.getInstance.mCharacterInfoTable[mCurrentCharacterID] as Hashtable);
		int tempint2 = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[mCurrentCharacterID] as Hashtable)["level"].ToString());
		if(tempint2 >= 8){
			mChangeStateContentLab.text = currentCharacterInfoNode.ChangeSkill;
		}else{
			mChangeStateContentLab.text = currentCharacterInfoNode.ChangeSkill + "[ff0000](8级解锁)";
		}
	}
	
	/// <summary>
	/// Sets the character on show to level 30. The tutorial at index 11 is closed and advanced to
	/// 12 first. With the header's giftSwitch at "1" it starts a payment through the methods ending
	/// in 2. Otherwise it costs 180000 gold. A null header or null giftSwitch counts as the gold
	/// path.
	/// </summary>
	public void aKeyFullLevel(){
		int index = PlayerPrefs.GetInt("bll_tutorial_index", -1);
		if(index == 11){
			MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
			PlayerPrefs.SetInt("bll_tutorial_index", 12);
		}
		Header tempHeader = GameController.SharedInstance.mHeader as Header;
		string giftSwitch = string.Empty;
		if(tempHeader != null){
			if(tempHeader.giftSwitch != null){
				giftSwitch = tempHeader.giftSwitch;
			}
		}
		
		if(giftSwitch.Equals("1")){
			if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")){
				editorPaySuccess2();
				return;
			}
			// Item "3016" is paid with androidPaySuccess2 and sendTo360Order2 as callbacks, so
			// success sets level 30 instead of adding gold.
			if(MHConstant.mUMENG_APP_CHANNEL.Equals("0")){
				editorPaySuccess2();
			}else if(MHConstant.mUMENG_APP_CHANNEL.Equals("10")){
				string tempStr = ((int)MHStoreList.checkItemTypes("3016")).ToString();
				UnityCallAndroid.getInstance().payFor360(tempStr, gameObject.name, "androidPaySuccess2", "sendTo360Order2");
			}else{
				string tempStr = ((int)MHStoreList.checkItemTypes("3016")).ToString();
				UnityCallAndroid.getInstance().pay(tempStr, gameObject.name, "androidPaySuccess2");
			}
		}else{
			// Equal gold is enough. For example, 200000 leaves "20000". The deduction is only in
			// memory until fullLevel saves the player info.
			if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) >= 180000){
				PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) - 180000);
				fullLevel();
			}else{
				if(MHConstant.mUMENG_APP_CHANNEL.Equals("7")){
					MHUIManager.mSharedInstance.showGameTipsView(true);
					MHUIManager.mSharedInstance.mGameTipsView.init("金币不足！是否前往商城购买？");
				}else{
					//goldtips
					int tempInt = PlayerPrefs.GetInt("newplayergift", -1);
					if(tempInt == -1){
						MHUIManager.mSharedInstance.showNewPlayerDialog(true);
					}else{
						MHUIManager.mSharedInstance.showGameTipsView(true);
						MHUIManager.mSharedInstance.mGameTipsView.init("金币不足！是否前往商城购买？");
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Channel "0" path of the one-key full level. It books 30 to "sms_payment", sends the total
	/// and finishes through fullLevel.
	/// </summary>
	public void editorPaySuccess2(){
		float curTotalMoney = PlayerPrefs.GetFloat("sms_payment", 0f);
		if(curTotalMoney<=0) {
			curTotalMoney = 0;
		}
		float paymoney = curTotalMoney + 30;
		PlayerPrefs.SetFloat("sms_payment", paymoney);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		fullLevel();
	}
	
	// Level 30 for the shown character: paid, or bought with gold (then no payment is booked).
	public void fullLevel(){
		(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[mCurrentCharacterID] as Hashtable)["level"] = "30";
		// Saved before updateLvView, which reads the level back from characterInfo.
		PlayerInfoData.getInstance.savePlayerInfo();
		updateLvView();
		// updateLvView has already closed the tutorial at index 11 because the level is now 30.
		// This step only moves the index on to 12.
		int index = PlayerPrefs.GetInt("bll_tutorial_index", -1);
		if(index == 11){
			MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
			PlayerPrefs.SetInt("bll_tutorial_index", 12);
		}
		
		MHUIManager.mSharedInstance.showRewardsTips("[ffff00]升级成功！", true, 250);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0,-10,-20), new Vector3(0,10,-20), 2.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 2f);
		AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_level_up,1.0f,1.0f);
	}
	
	/// <summary>
	/// Android and 360 grant for the one-key full level. It reports 30 to analytics, books 30 to
	/// "sms_payment", then does the same level 30, save, refresh and tutorial steps as fullLevel
	/// before showing the tip and sound.
	/// </summary>
	public void androidPaySuccess2(){
		GA.Pay(30, int.Parse(MHConstant.mUMENG_APP_CHANNEL), "一键满级", 1, 0.0f);
		
		float curTotalMoney = PlayerPrefs.GetFloat("sms_payment", 0f);
		if(curTotalMoney<=0) {
			curTotalMoney = 0;
		}
		float paymoney = curTotalMoney + float.Parse(string.Empty + 30);
		PlayerPrefs.SetFloat("sms_payment", paymoney);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[mCurrentCharacterID] as Hashtable)["level"] = "30";
		PlayerInfoData.getInstance.savePlayerInfo();
		updateLvView();
		int index = PlayerPrefs.GetInt("bll_tutorial_index", -1);
		if(index == 11){
			MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
			PlayerPrefs.SetInt("bll_tutorial_index", 12);
		}
		
		MHUIManager.mSharedInstance.showRewardsTips("[ffff00]升级成功！", true, 250);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0,-10,-20), new Vector3(0,10,-20), 2.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 2f);
		AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_level_up,1.0f,1.0f);
	}
	
	/// <summary>
	/// Same receipt parsing as iphonePaySuccess, but verification goes through
	/// sendToCheckIOSOrder2.
	/// </summary>
	public void iphonePaySuccess2(string _IOSOrderId){
		CancelInvoke("cancelIOSPay");
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
		bool isSanbox = false;
		string[] tempArray = _IOSOrderId.Split(new char[]{'&'});
		mOrder = tempArray[0];
		if(tempArray[1].Contains("Sandbox")){
			//是沙盒环境
			mIsSanBox = true;
		}else{
			//正式环境
			mIsSanBox = false;
		}
		sendToCheckIOSOrder2();
	}
	
	/// <summary>
	/// iOS grant for the one-key full level after code 1000. The steps match androidPaySuccess2.
	/// </summary>
	public void iphoneGiveAwards2(){
		GA.Pay(30, int.Parse(MHConstant.mUMENG_APP_CHANNEL), "一键满级", 1, 0.0f);
		
		float curTotalMoney = PlayerPrefs.GetFloat("sms_payment", 0f);
		if(curTotalMoney<=0) {
			curTotalMoney = 0;
		}
		float paymoney = curTotalMoney + float.Parse(string.Empty + 30);
		PlayerPrefs.SetFloat("sms_payment", paymoney);
		MHUIManager.mSharedInstance.sendToSMSPayment();
		(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[mCurrentCharacterID] as Hashtable)["level"] = "30";
		PlayerInfoData.getInstance.savePlayerInfo();
		updateLvView();
		int index = PlayerPrefs.GetInt("bll_tutorial_index", -1);
		if(index == 11){
			MHUIManager.mSharedInstance.mTutorialView.closeTutorial();
			PlayerPrefs.SetInt("bll_tutorial_index", 12);
		}
		
		MHUIManager.mSharedInstance.showRewardsTips("[ffff00]升级成功！", true, 250);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0,-10,-20), new Vector3(0,10,-20), 2.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 3f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 2f);
		AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_level_up,1.0f,1.0f);
	}
	
	
	/// <summary>
	/// First step of the 360 flow for the one-key full level. It matches sendTo360Order except that
	/// the reply goes to receiveFrom360Order2.
	/// </summary>
	public void sendTo360Order2(){
		string tempAccessKey = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand requestCommand = new RequestCommand();
		Header tempHeader = new Header();
		tempHeader.access_key = tempAccessKey;
		tempHeader.reqCode = SendPro.m360_PAY_ID;
		tempHeader.channel = MHConstant.mUMENG_APP_CHANNEL;
		requestCommand.header = tempHeader;
		byte[] temp = MHTool.protobufEncode<RequestCommand>(requestCommand);
		RequestCommand temp2 = MHTool.protobufDecode<RequestCommand>(temp);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseQihooBillNo>(temp, this, new HttpRequest.SendEvent(sendTo360Order2), new HttpRequest.ReceiveEvent(receiveFrom360Order2), MHConstant.mSERVER_URL, SendPro.m360_PAY_ID, true, temp2));
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_ID, new Vector3(0f, 0f, -20f));
	}
	
	/// <summary>
	/// The 360 payment here has a fixed price "30" and item "3016", and its callback is
	/// sendToCheck360Order2. The character's table price is not used.
	/// </summary>
	public void receiveFrom360Order2(object _object){
		ResponseQihooBillNo responseQihooBillNo = _object as ResponseQihooBillNo;
		mOrder = responseQihooBillNo.qihooBillNo;
		Header tempHeader = GameController.SharedInstance.mHeader as Header;
		PlayerPrefs.SetString("only_user_id", tempHeader.access_key);
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);
		string tempStr = PlayerPrefs.GetString("only_user_id", string.Empty);
		string tempItemType = ((int)MHStoreList.checkItemTypes("3016")).ToString();
		UnityCallAndroid.getInstance().do360Pay("一键满级", tempItemType, "30", tempStr, tempStr, mOrder, gameObject.name, "sendToCheck360Order2");
	}
	
	/// <summary>
	/// The order is recorded against "3016" rather than a character ID. The bill status reply goes
	/// to receiveFromCheck360Order2.
	/// </summary>
	public void sendToCheck360Order2(){
		MHUIManager.mSharedInstance.m360OrderTable[mOrder] = "3016";
		string tempAccessKey = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand requestCommand = new RequestCommand();
		Header tempHeader = new Header();
		tempHeader.access_key = tempAccessKey;
		tempHeader.reqCode = SendPro.m360_PAY_CHECK_ID;
		tempHeader.channel = MHConstant.mUMENG_APP_CHANNEL;
		RequestBillStatus requestBillStatus = new RequestBillStatus();
		requestBillStatus.billNo = mOrder;
		requestCommand.header = tempHeader;
		requestCommand.requestBillStatus = requestBillStatus;
		byte[] temp = MHTool.protobufEncode<RequestCommand>(requestCommand);
		RequestCommand temp2 = MHTool.protobufDecode<RequestCommand>(temp);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseBillStatus>(temp, this, new HttpRequest.SendEvent(sendToCheck360Order2), new HttpRequest.ReceiveEvent(receiveFromCheck360Order2), MHConstant.mSERVER_URL, SendPro.m360_PAY_CHECK_ID, true, temp2));
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_CHECK_ID, new Vector3(0f, 0f, -20f));
	}
	
	/// <summary>
	/// Status "1" clears and saves the order table, then sets level 30 through androidPaySuccess2.
	/// Other statuses keep the entry. The spinner is removed in every case.
	/// </summary>
	public void receiveFromCheck360Order2(object _object){
		ResponseBillStatus responseBillStatus = _object as ResponseBillStatus;
		switch(responseBillStatus.status){
		case "1":
			MHUIManager.mSharedInstance.m360OrderTable.Remove(mOrder);
			string tempStr2 = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
			PlayerPrefs.SetString("360_order", tempStr2);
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
	
	/// <summary>
	/// First step of the 360 flow for the gold top-up. The reply goes to receiveFrom360Order3.
	/// </summary>
	public void sendTo360Order3(){
		string tempAccessKey = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand requestCommand = new RequestCommand();
		Header tempHeader = new Header();
		tempHeader.access_key = tempAccessKey;
		tempHeader.reqCode = SendPro.m360_PAY_ID;
		tempHeader.channel = MHConstant.mUMENG_APP_CHANNEL;
		requestCommand.header = tempHeader;
		byte[] temp = MHTool.protobufEncode<RequestCommand>(requestCommand);
		RequestCommand temp2 = MHTool.protobufDecode<RequestCommand>(temp);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseQihooBillNo>(temp, this, new HttpRequest.SendEvent(sendTo360Order3), new HttpRequest.ReceiveEvent(receiveFrom360Order3), MHConstant.mSERVER_URL, SendPro.m360_PAY_ID, true, temp2));
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_ID, new Vector3(0f, 0f, -20f));
	}
	
	/// <summary>
	/// Opens the 360 payment for the top-up at a fixed price "30" with item "3016". Its callback is
	/// sendToCheck360Order3.
	/// </summary>
	public void receiveFrom360Order3(object _object){
		ResponseQihooBillNo responseQihooBillNo = _object as ResponseQihooBillNo;
		mOrder = responseQihooBillNo.qihooBillNo;
		Header tempHeader = GameController.SharedInstance.mHeader as Header;
		PlayerPrefs.SetString("only_user_id", tempHeader.access_key);
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);
		string tempStr = PlayerPrefs.GetString("only_user_id", string.Empty);
		string tempItemType = ((int)MHStoreList.checkItemTypes("3016")).ToString();
		UnityCallAndroid.getInstance().do360Pay("金币", tempItemType, "30", tempStr, tempStr, mOrder, gameObject.name, "sendToCheck360Order3");
	}
	
	/// <summary>
	/// Records the order against "3016" and asks for the bill status. The reply goes to
	/// receiveFromCheck360Order3.
	/// </summary>
	public void sendToCheck360Order3(){
		MHUIManager.mSharedInstance.m360OrderTable[mOrder] = "3016";
		string tempAccessKey = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand requestCommand = new RequestCommand();
		Header tempHeader = new Header();
		tempHeader.access_key = tempAccessKey;
		tempHeader.reqCode = SendPro.m360_PAY_CHECK_ID;
		tempHeader.channel = MHConstant.mUMENG_APP_CHANNEL;
		RequestBillStatus requestBillStatus = new RequestBillStatus();
		requestBillStatus.billNo = mOrder;
		requestCommand.header = tempHeader;
		requestCommand.requestBillStatus = requestBillStatus;
		byte[] temp = MHTool.protobufEncode<RequestCommand>(requestCommand);
		RequestCommand temp2 = MHTool.protobufDecode<RequestCommand>(temp);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseBillStatus>(temp, this, new HttpRequest.SendEvent(sendToCheck360Order3), new HttpRequest.ReceiveEvent(receiveFromCheck360Order3), MHConstant.mSERVER_URL, SendPro.m360_PAY_CHECK_ID, true, temp2));
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_CHECK_ID, new Vector3(0f, 0f, -20f));
	}
	
	/// <summary>
	/// Status "1" clears and saves the order table, then adds the gold through androidPaySuccess3.
	/// Other statuses keep the entry. The spinner is removed in every case.
	/// </summary>
	public void receiveFromCheck360Order3(object _object){
		ResponseBillStatus responseBillStatus = _object as ResponseBillStatus;
		switch(responseBillStatus.status){
		case "1":
			MHUIManager.mSharedInstance.m360OrderTable.Remove(mOrder);
			string tempStr2 = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
			PlayerPrefs.SetString("360_order", tempStr2);
			androidPaySuccess3();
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
	
	
	
	
	
	
	//IOS请求验证：
	
	//验证IOS订单
	public void sendToCheckIOSOrder(){
		// iOS verification for a character purchase. mOrder is recorded against the character ID
		// in mIOSOrderTable before the request. The request sends mOrder as the receipt along with
		// the sandbox flag set by iphonePaySuccess, and the reply goes to
		// receiveFromCheckIOSOrder.
		MHUIManager.mSharedInstance.mIOSOrderTable[mOrder] = mCurrentCharacterID;
		string tempAccessKey = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand requestCommand = new RequestCommand();
		Header tempHeader = new Header();
		tempHeader.access_key = tempAccessKey;
		tempHeader.reqCode = SendPro.mIOS_PAY_ID;
		tempHeader.channel = MHConstant.mUMENG_APP_CHANNEL;
		RequestIosPayCheckCommand requestIosPayCheckCommand = new RequestIosPayCheckCommand();
		requestIosPayCheckCommand.transactionReceipt = mOrder;
		requestIosPayCheckCommand.sanbox_open = mIsSanBox;
		requestCommand.header = tempHeader;
		requestCommand.requestIosPayCheckCommand = requestIosPayCheckCommand;
		byte[] temp = MHTool.protobufEncode<RequestCommand>(requestCommand);
		RequestCommand temp2 = MHTool.protobufDecode<RequestCommand>(temp);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseIosPayCheckCommand>(temp, this, new HttpRequest.SendEvent(sendToCheckIOSOrder), new HttpRequest.ReceiveEvent(receiveFromCheckIOSOrder), MHConstant.mSERVER_URL, SendPro.mIOS_PAY_ID, true, temp2));
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0f, 0f, -20f));
	}
	
	/// <summary>
	/// Code 1000 clears the order, saves the table as JSON under "ios_order" and grants the
	/// character. Code 1001 keeps the order and shows a waiting tip. Code 2001 drops the order from
	/// memory, blanks mOrder and shows a not-found tip. Other codes change nothing, and the spinner
	/// is removed in every case.
	/// </summary>
	public void receiveFromCheckIOSOrder(object _object){
		ResponseIosPayCheckCommand responseIosPayCheckCommand = _object as ResponseIosPayCheckCommand;
		switch(responseIosPayCheckCommand.resultCode.code){
		case 1000:
			MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			string tempStr2 = MHJson.jsonEncode(MHUIManager.mSharedInstance.mIOSOrderTable);
			PlayerPrefs.SetString("ios_order", tempStr2);
			iphoneGiveAwards();
			break;
		case 1001:
			MHUIManager.mSharedInstance.showRewardsTips("[00ff00]等待验证订单！", true, 200);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0,-10,-30), new Vector3(0,10,-30), 2.0f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 2f);
			break;
		case 2001:
			// This removal is not written to "ios_order" here; only the 1000 branch saves the
			// table.
			MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			mOrder = string.Empty;
			MHUIManager.mSharedInstance.showRewardsTips("[00ff00]商品不存在！", true, 200);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0,-10,-30), new Vector3(0,10,-30), 2.0f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 2f);
			break;
		default:
			break;
		}
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
	}
	
	/// <summary>
	/// iOS verification for the gold top-up. The order is recorded against "3016", and the reply
	/// goes to receiveFromCheckIOSOrder3.
	/// </summary>
	public void sendToCheckIOSOrder3(){
		MHUIManager.mSharedInstance.mIOSOrderTable[mOrder] = "3016";
		string tempAccessKey = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand requestCommand = new RequestCommand();
		Header tempHeader = new Header();
		tempHeader.access_key = tempAccessKey;
		tempHeader.reqCode = SendPro.mIOS_PAY_ID;
		tempHeader.channel = MHConstant.mUMENG_APP_CHANNEL;
		RequestIosPayCheckCommand requestIosPayCheckCommand = new RequestIosPayCheckCommand();
		requestIosPayCheckCommand.transactionReceipt = mOrder;
		requestIosPayCheckCommand.sanbox_open = mIsSanBox;
		requestCommand.header = tempHeader;
		requestCommand.requestIosPayCheckCommand = requestIosPayCheckCommand;
		byte[] temp = MHTool.protobufEncode<RequestCommand>(requestCommand);
		RequestCommand temp2 = MHTool.protobufDecode<RequestCommand>(temp);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseIosPayCheckCommand>(temp, this, new HttpRequest.SendEvent(sendToCheckIOSOrder3), new HttpRequest.ReceiveEvent(receiveFromCheckIOSOrder3), MHConstant.mSERVER_URL, SendPro.mIOS_PAY_ID, true, temp2));
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0f, 0f, -20f));
	}
	
	/// <summary>
	/// Same code handling as receiveFromCheckIOSOrder, but code 1000 adds gold through
	/// iphoneGiveAwards3.
	/// </summary>
	public void receiveFromCheckIOSOrder3(object _object){
		ResponseIosPayCheckCommand responseIosPayCheckCommand = _object as ResponseIosPayCheckCommand;
		switch(responseIosPayCheckCommand.resultCode.code){
		case 1000:
			MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			string tempStr2 = MHJson.jsonEncode(MHUIManager.mSharedInstance.mIOSOrderTable);
			PlayerPrefs.SetString("ios_order", tempStr2);
			iphoneGiveAwards3();
			break;
		case 1001:
			MHUIManager.mSharedInstance.showRewardsTips("[00ff00]等待验证订单！", true, 200);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0,-10,-30), new Vector3(0,10,-30), 2.0f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 2f);
			break;
		case 2001:
			MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			mOrder = string.Empty;
			MHUIManager.mSharedInstance.showRewardsTips("[00ff00]商品不存在！", true, 200);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0,-10,-30), new Vector3(0,10,-30), 2.0f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 2f);
			break;
		default:
			break;
		}
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
	}
	
	/// <summary>
	/// iOS verification for the one-key full level. The order is recorded against "10" rather than
	/// "3016", and the reply goes to receiveFromCheckIOSOrder2.
	/// </summary>
	public void sendToCheckIOSOrder2(){
		MHUIManager.mSharedInstance.mIOSOrderTable[mOrder] = "10";
		string tempAccessKey = PlayerPrefs.GetString("only_user_id", string.Empty);
		RequestCommand requestCommand = new RequestCommand();
		Header tempHeader = new Header();
		tempHeader.access_key = tempAccessKey;
		tempHeader.reqCode = SendPro.mIOS_PAY_ID;
		tempHeader.channel = MHConstant.mUMENG_APP_CHANNEL;
		RequestIosPayCheckCommand requestIosPayCheckCommand = new RequestIosPayCheckCommand();
		requestIosPayCheckCommand.transactionReceipt = mOrder;
		requestIosPayCheckCommand.sanbox_open = mIsSanBox;
		requestCommand.header = tempHeader;
		requestCommand.requestIosPayCheckCommand = requestIosPayCheckCommand;
		byte[] temp = MHTool.protobufEncode<RequestCommand>(requestCommand);
		RequestCommand temp2 = MHTool.protobufDecode<RequestCommand>(temp);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseIosPayCheckCommand>(temp, this, new HttpRequest.SendEvent(sendToCheckIOSOrder2), new HttpRequest.ReceiveEvent(receiveFromCheckIOSOrder2), MHConstant.mSERVER_URL, SendPro.mIOS_PAY_ID, true, temp2));
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0f, 0f, -20f));
	}
	
	/// <summary>
	/// Same code handling as receiveFromCheckIOSOrder, but code 1000 sets level 30 through
	/// iphoneGiveAwards2.
	/// </summary>
	public void receiveFromCheckIOSOrder2(object _object){
		ResponseIosPayCheckCommand responseIosPayCheckCommand = _object as ResponseIosPayCheckCommand;
		switch(responseIosPayCheckCommand.resultCode.code){
		case 1000:
			MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			string tempStr2 = MHJson.jsonEncode(MHUIManager.mSharedInstance.mIOSOrderTable);
			PlayerPrefs.SetString("ios_order", tempStr2);
			iphoneGiveAwards2();
			break;
		case 1001:
			MHUIManager.mSharedInstance.showRewardsTips("[00ff00]等待验证订单！", true, 200);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0,-10,-30), new Vector3(0,10,-30), 2.0f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 2f);
			break;
		case 2001:
			MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
			mOrder = string.Empty;
			MHUIManager.mSharedInstance.showRewardsTips("[00ff00]商品不存在！", true, 200);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0,-10,-30), new Vector3(0,10,-30), 2.0f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 3f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1,1,1,1), new Color(1,1,1,0), 2f);
			break;
		default:
			break;
		}
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
	}
	
	
}
