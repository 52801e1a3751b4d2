/*
 * Runs the daily sign-in screen. MHUISignView fills each MHUISignItem cell from the check list and
 * the JSON reward list that MHUIManager shares, and each cell's status code picks which buttons
 * and tick it shows. Tapping a cell sends a protobuf check request through GameController. The
 * reply replaces the shared check data, adds the reward to PlayerInfoData and redraws every cell.
 * The view also sells sign cards for gold and can refetch check data with a bare user request. On
 * closing it picks one gift dialog from the header's gift switch and PlayerPrefs flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Holoville.PMiniLocalization;
using Umeng;
using com.cysato.game.balala3d.protoc;

//--------------------------------------
//	功能：签到1界面
//--------------------------------------

public class MHUISignItem : MHGameObject
{
	public GameObject mCollectButton;
	public GameObject mSignedButton;
	public UISprite mTickSp;
	public UISprite mItemSp;
	public UILabel mNumberLab;

	/// <summary>
	/// mSignInNode holds this day's reward row, read through its Type and Number entries.
	/// mCheckType is the day's status code, "0" to "3". mDay is the 1-based day, taken from the
	/// cell's position in mSignItems.
	/// </summary>
	public UIInfo.SignIn1Node mSignInNode;
	public string mCheckType;
	public int mDay;

	/// <summary>
	/// Animation child that is created only while the status is "0". It is destroyed once a check
	/// reply arrives.
	/// </summary>
	private MHUISwfLoad mSwfLoad;
	
	public void initView()
	{
		// Both values are kept as strings. Number is parsed as an int, so a non-numeric value
		// throws FormatException.
		string type = mSignInNode.Item["Type"].ToString();
		string number = mSignInNode.Item["Number"].ToString();
		mNumberLab.text = "x"+number;
		
		if(type.Equals("1"))
		{
			// Gold icons scale with the amount. For example, 300 gives small_gold, 600 gives
			// bag_gold and 1000 gives big_bag_gold. A type outside 1 to 8 keeps the sprite already
			// set.
			if(int.Parse(number) <= 500)
			{
				mItemSp.spriteName = "small_gold";
			}
			else if(int.Parse(number) > 500 && int.Parse(number) <= 800)
			{
				mItemSp.spriteName = "bag_gold";
			}
			else if(int.Parse(number) > 800)
			{
				mItemSp.spriteName = "big_bag_gold";
			}
		}
		else if(type.Equals("2"))
		{
			mItemSp.spriteName = "frame_icon";
		}
		else if(type.Equals("3"))
		{
			mItemSp.spriteName = "devil_chip";
		}
		else if(type.Equals("4"))
		{
			mItemSp.spriteName = "car_icon";
		}
		else if(type.Equals("5"))
		{
			mItemSp.spriteName = "revive_icon";
		}
		else if(type.Equals("6"))
		{
			mItemSp.spriteName = "shoot_icon";
		}
		else if(type.Equals("7"))
		{
			mItemSp.spriteName = "pamn_icon";
		}
		else if(type.Equals("8"))
		{
			mItemSp.spriteName = "double_icon";
		}
		// Resizes the widget to the native size of the sprite just chosen.
		mItemSp.MakePixelPerfect();
		
		// "0" shows the collect button, "1" shows only the tick, "2" shows the button whose
		// handler spends a sign card, and "3" hides all three.
		switch(mCheckType)
		{
		case "0":
			NGUITools.SetActive(mCollectButton,true);
			NGUITools.SetActive(mSignedButton,false);
			mTickSp.enabled = false;
			
			// The null check stops repeated initView calls from stacking a second animation child.
			if(mSwfLoad == null)
			{
				mSwfLoad = MHWidget.addChild<MHUISwfLoad>(gameObject);
				mSwfLoad.name = "qiandao";
				mSwfLoad.transform.localPosition = new Vector3(-85f, 83f, -20f);
				mSwfLoad.loadQiandao();
			}
			break;
		case "1":
			NGUITools.SetActive(mCollectButton,false);
			NGUITools.SetActive(mSignedButton,false);
			mTickSp.enabled = true;
			break;
		case "2":
			NGUITools.SetActive(mCollectButton,false);
			NGUITools.SetActive(mSignedButton,true);
			mTickSp.enabled = false;
			break;
		case "3":
			NGUITools.SetActive(mCollectButton,false);
			NGUITools.SetActive(mSignedButton,false);
			mTickSp.enabled = false;
			break;
		default:
			break;
		}
		
		
	}
	
	public void collect()
	{
		// Sends the request with the current status, "0", since this button is shown only for that
		// status.
		sendToCheckCommand();
	}
	
	public void signed()
	{
		// At least one card is needed to send. The card itself is taken off only in
		// receiveFromCheckCommand, after the server replies.
		if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) > 0)
		{
			sendToCheckCommand();
		}
		else
		{
			MHUIManager.mSharedInstance.mSignView.showRetroactiveCardDialog();
		}
	}
	
	public void giveReward()
	{	
		// Type selects which PlayerInfoData counter grows by Number. The counters are stored as
		// strings, so each one is parsed, added to and written back as text.
		string type = mSignInNode.Item["Type"].ToString();
		string number = mSignInNode.Item["Number"].ToString();
		
		string rewardStr = string.Empty;
		
		switch(type)
		{
			case "1":
				rewardStr = "金币*"+number;
				PlayerInfoData.getInstance.mPlayerInfoNode.gold = 
					string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(number));
				break;
			case "2":
				rewardStr = "游乐碎片*"+number;
				PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment = 
					string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment) + int.Parse(number));
					
				// Reaching 15 fragments marks character 5004 as owned. For example, 12 plus 5
				// gives 17, so isHad becomes "1".
				if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment) >= 15)
				{
					(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"] as Hashtable)["isHad"] = "1";
				}
				break;
			case "3":
				rewardStr = "恶魔碎片*"+number;
				PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = 
					string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + int.Parse(number));
				break;
			case "4":
				rewardStr = "补签卡*"+number;
				PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = 
					string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + int.Parse(number));
				break;
			case "5":
				rewardStr = "复活币*"+number;
				PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = 
					string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + int.Parse(number));
				break;
			case "6":
				// Types 6, 7 and 8 add to the Number entry of prop entries 1000, 1002 and 1001,
				// held as nested Hashtables.
				int prop6Num = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"].ToString());
				(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"] = string.Empty + (prop6Num + int.Parse(number));
				rewardStr = "超级冲刺*"+number;
				break;
			case "7":
				int prop7Num = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"].ToString());
				(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"] = string.Empty + (prop7Num + int.Parse(number));
				rewardStr = "魔法药水*"+number;
				break;
			case "8":
				int prop8Num = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"].ToString());
				(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"] = string.Empty + (prop8Num + int.Parse(number));
				rewardStr = "双倍积分*"+number;
				break;				
			default:
				break;
		}
		
		// Saves the updated totals before the analytics calls and the tip animation run.
		PlayerInfoData.getInstance.savePlayerInfo();
		Umeng.GA.Bonus(mSignInNode.Name, 1, 0,Umeng.GA.BonusSource.玩家赠送);
		
		// The day number is appended to the event name. For day 3 this gives "签到记录3".
		Analytics.Event("签到记录"+mDay);
		MHUIManager.mSharedInstance.showRewardsTips("[FFFF00]领取[00ff00]" + rewardStr + "[FFFF00]!",true,270f);
		// The tip rises 20 units over one second. Each fade ends by calling destory on this cell,
		// which hides the tip again.
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty,
                        new Vector3(0f, -10f, -20f), new Vector3(0f, 10f, -20f), 1f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, this.gameObject, "destory",
                        Color.white, new Color(1f, 1f, 1f, 0f), 2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, this.gameObject, "destory",
                        Color.white, new Color(1f, 1f, 1f, 0f), 2f);
						
						
						
		//活动任务
		if(GameController.SharedInstance.mUserCommand != null
				&& GameController.SharedInstance.mUserCommand.activityInfo != null
				&& GameController.SharedInstance.mUserCommand.activityInfo.activityStatus != null)
		{
			// If any activity status has id "1006", prop1 and prop1_new in PlayerPrefs both go up
			// by one. prop1_new caps this at four grants: at 3 it becomes 4, and later sign-ins
			// skip the grant.
			int activityStatusLength = GameController.SharedInstance.mUserCommand.activityInfo.activityStatus.Count;
			bool isFirst = false;
			for(int i = 0;i < activityStatusLength; i++)
			{
				if(GameController.SharedInstance.mUserCommand.activityInfo.activityStatus[i].activity_id.Equals("1006"))
				{
					isFirst = true;
				}
			}
			if(isFirst)
			{
				int prop1_new = PlayerPrefs.GetInt("prop1_new",0);
				if(prop1_new<4)
				{
					PlayerPrefs.SetInt("prop1_new",++prop1_new);
					int prop1 = PlayerPrefs.GetInt("prop1",0);
					PlayerPrefs.SetInt("prop1",++prop1);
				}
			}
		}
	}
	
	public void destory()
	{
		// Hides the shared reward tip by clearing its text.
		MHUIManager.mSharedInstance.showRewardsTips(string.Empty,false,270f);
	}
	
	public void sendToCheckCommand()
	{	
		// The stored access key is empty until a reply has saved one at the end of a receive
		// handler.
		string only_user_id = PlayerPrefs.GetString("only_user_id", string.Empty);
		string youle = (PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"] as Hashtable)["isHad"].ToString();
		// The header's youle field is "1" while character 5004 is not owned (isHad "0"), and "2"
		// otherwise.
		if(youle.Equals("0"))
		{
			youle = "1";
		}else{
			youle = "2";
		}		
		
		RequestCommand command = new RequestCommand();
			
		Header header = new Header
		{
			access_key = only_user_id,
			channel = MHConstant.mUMENG_APP_CHANNEL,
			youle = youle,
		};
		
		RequestQueryCheck requestQueryCheck = new RequestQueryCheck()
		{
			checkInfo = new CheckInfo()
			{
				check_day_num = mDay,
				check_day_status = mCheckType,
			},
		};
		
		command.header = header;
		command.requestQueryCheck = requestQueryCheck;
		
		// The bytes are decoded back into a second RequestCommand. Both the bytes and that copy go
		// to HttpRequestPro, along with this method and receiveFromCheckCommand as callbacks.
		byte[] result = MHTool.protobufEncode<RequestCommand>(command);
		
		RequestCommand deCom = MHTool.protobufDecode<RequestCommand>(result);
		
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand,ResponseQueryCheck>(
	                result,
	                this,
	                sendToCheckCommand,
	                receiveFromCheckCommand,
	                MHConstant.mSERVER_URL,
		            SendPro.mCHECK_COMMAND_ID,false,deCom));
		// The spinner is attached to the parent object under the command id.
		// receiveFromCheckCommand removes it by that same key.
		RotateLoadingControl.getInstance.addWithKey(transform.parent.gameObject,SendPro.mCHECK_COMMAND_ID, new Vector3(0f,0f,0f));
	}
	
	public void receiveFromCheckCommand(System.Object _object)
	{
		// The cast yields null for any other type, and the next lines would then throw.
		ResponseQueryCheck response = _object as ResponseQueryCheck;
			
		// The old list object is emptied before its reference is replaced by the reply's list.
		MHUIManager.mSharedInstance.mCheckInfo.Clear();
		MHUIManager.mSharedInstance.mCheckInfo = response.checkComand.checkInfo;
		MHUIManager.mSharedInstance.mCheckAwardInfo = response.checkComand.rewardJsonInfo;
			
		Header header = GameController.SharedInstance.mHeader as Header;
		PlayerPrefs.SetString("only_user_id", header.access_key);
			
		// mCheckType still holds the status sent with the request. A "2" day therefore costs one
		// card, e.g. 3 cards become 2.
		if(mCheckType.Equals("2"))
		{
			PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = 
					string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) - 1);
		}
			
		// giveReward must run before initView, because initView overwrites mSignInNode and
		// mCheckType on every cell, this one included.
		giveReward();
		MHUIManager.mSharedInstance.mSignView.initView();
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mCHECK_COMMAND_ID);
		
		if(mSwfLoad != null)
		{
			Destroy(mSwfLoad.gameObject);
			mSwfLoad = null;
		}
			
		
		// The result is true only for a non-empty list with no "0" or "2" status. For example,
		// [1,3,1] closes the view, while [1,2,1] keeps it open.
		bool isAllSigned = false;
		
		if(MHUIManager.mSharedInstance.mCheckInfo.Count > 0)
		{
			for(int i = 0,length = MHUIManager.mSharedInstance.mCheckInfo.Count;i<length;i++)
			{
				string state = MHUIManager.mSharedInstance.mCheckInfo[i].check_day_status;
				if(state.Equals("0")||state.Equals("2"))
				{	
					isAllSigned = false;
					break;
				}
				isAllSigned = true;
			}
			
		}
		
		if(isAllSigned)
		{
			MHUIManager.mSharedInstance.mSignView.back();
			MHUIManager.mSharedInstance.mLoginView.updateTips();
				 
		}
		
	}
	

	
}


public class MHUISignView : MHGameObject
{
	[HideInInspector]
	public bool mIsShowSignIn2;
	public UILabel mCanBuqianDaysLable;    
	public UILabel mSurplusBuqianCardsLable;
	public UILabel mGoldNumLab;
	
	public GameObject mMiddlePanelObj;

	/// <summary>
	/// Set while the middle panel slides in. back, the card dialog handlers and buySignCard return
	/// early while it is true.
	/// </summary>
	private bool mIsDoAnimate = false;
	
	public GameObject mItemsObj;
	public GameObject mNetWorkObj;
	
	/// <summary>
	/// Cells are in day order, and cell i pairs with check entry i and reward entry i.
	/// </summary>
	public List<MHUISignItem> mSignItems = new List<MHUISignItem>();
	
	private MHUISwfLoad mSwfLoad;
	
	void Start()
	{
		// The starblink child is created once and survives later enables.
		if (mSwfLoad == null)
		{
			mSwfLoad = MHWidget.addChild<MHUISwfLoad>(this.gameObject);
			mSwfLoad.name = "starblink";
			mSwfLoad.transform.localPosition = new Vector3(48f, 507f, -5f);
			mSwfLoad.loadStartblink();
		} 
	}
	
	void Update()
	{
		
	}
	
	/// <summary>
	/// Runs the slide-in each time the view becomes active.
	/// </summary>
	void OnEnable()
	{
		doMiddlePanelAnimate();
	}
	
	void OnDisable()
	{
		
	}
	
	public void initView()
	{
		int canBuqianDaysNum = 0;
		// An empty check list shows the network object instead of the cells, and the day count
		// stays 0.
		if(MHUIManager.mSharedInstance.mCheckInfo.Count > 0)
		{
			NGUITools.SetActive(mNetWorkObj,false);
			NGUITools.SetActive(mItemsObj,true);
			
			if(!MHUIManager.mSharedInstance.mCheckAwardInfo.Equals(string.Empty))
			{
				// The loop indexes awardInfoArr and mCheckInfo up to mSignItems.Count. Both lists
				// need at least that many entries, or indexing throws.
				ArrayList awardInfoArr = MHTool.jsonDecode(MHUIManager.mSharedInstance.mCheckAwardInfo) as ArrayList;
				for(int i=0,length = mSignItems.Count;i<length;i++)
				{	
					mSignItems[i].mSignInNode = new UIInfo.SignIn1Node(awardInfoArr[i] as Hashtable);
					mSignItems[i].mCheckType = MHUIManager.mSharedInstance.mCheckInfo[i].check_day_status;
					mSignItems[i].mDay = i+1;
					mSignItems[i].initView();
			
					if(mSignItems[i].mCheckType.Equals("2"))
					{
						// Counts "2" days for the label. Two such days show "2天".
						canBuqianDaysNum++;
					}
				}
			}
		}
		else
		{
			NGUITools.SetActive(mItemsObj,false);
			NGUITools.SetActive(mNetWorkObj,true);
		}
		
		mCanBuqianDaysLable.text = canBuqianDaysNum+"天";
		mSurplusBuqianCardsLable.text = PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount+"张";
		mGoldNumLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
	}
	
	private void doMiddlePanelAnimate()
	{
		if(!mIsDoAnimate)
		{
			mIsDoAnimate = true;
			// Moves the panel from y 960 to 0 over 0.5 seconds. doAnimateEnd then clears the flag.
			MHAnimate.moveTo(mMiddlePanelObj, this.gameObject, "doAnimateEnd",  new Vector3(0f, 960f, -3f), new Vector3(0f, 0f, -3f), 0.5f);
		}
		
	}
	
	public void doAnimateEnd()
	{
		mIsDoAnimate = false;
	}
	
	public void back()
	{
		if(mIsDoAnimate){
			return;
		}
		
		MHUIManager.mSharedInstance.showSignView(false);
		
		
		// Puts the panel back at its off-screen start, where the next slide-in begins.
		this.mMiddlePanelObj.transform.localPosition = new Vector3(0f, 960f, -3f);
		
		// With no header or no gift switch, the value stays empty and no dialog opens.
		Header header = GameController.SharedInstance.mHeader as Header;
		string giftSwitch = string.Empty;
		if(header != null && header.giftSwitch != null)
		{
			giftSwitch = header.giftSwitch;
		}
		// A PlayerPrefs value of -1 means the key was never set. Switches "1" and "3" show the
		// first unset of xianshigift and moxianlibao, and otherwise the first-charge dialog.
		// Switch "2" checks newplayergift before those.
		if(giftSwitch.Equals("1")||giftSwitch.Equals("3"))
		{
			int xianshigift = PlayerPrefs.GetInt("xianshigift",-1);
			if(xianshigift == -1)
			{
				MHUIManager.mSharedInstance.showXianshiDialog(true);
			}
			else
			{
				int moxianlibao = PlayerPrefs.GetInt("moxianlibao",-1);
				if(moxianlibao == -1)
				{
					MHUIManager.mSharedInstance.showMoxianLibaoDialog(true);
				}
				else
				{
					MHUIManager.mSharedInstance.showFirstChargeDialog(true);
				}
			}
		}
		else if(giftSwitch.Equals("2"))
		{
			int newplayergift = PlayerPrefs.GetInt("newplayergift",-1);
			if(newplayergift == -1)
			{
				MHUIManager.mSharedInstance.showNewPlayerDialog(true);
			}
			else
			{
				int xianshigift = PlayerPrefs.GetInt("xianshigift",-1);
				if(xianshigift == -1)
				{
					MHUIManager.mSharedInstance.showXianshiDialog(true);
				}
				else
				{
					int moxianlibao = PlayerPrefs.GetInt("moxianlibao",-1);
					if(moxianlibao == -1)
					{
						MHUIManager.mSharedInstance.showMoxianLibaoDialog(true);
					}
					else
					{
						MHUIManager.mSharedInstance.showFirstChargeDialog(true);
					}
				}
			}
		}
	}
	
	public void showRetroactiveCardDialog()
	{
		if(mIsDoAnimate){
			return;
		}
		MHUIManager.mSharedInstance.showRetroactiveCardDialog(true);
	}
	
	public void closeRetroactiveCardDialog()
	{
		if(mIsDoAnimate){
			return;
		}
		MHUIManager.mSharedInstance.showRetroactiveCardDialog(false);
	}
	
	public void buySignCard(GameObject _obj)
	{
		if(mIsDoAnimate){
			return;
		}
		
		switch(_obj.name)
		{
			case "Buy1Btn":
				// One card costs 500 gold and ten cost 4500. With 4000 gold, buying ten fails,
				// while buying one leaves 3500 gold and adds a card.
				if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) < 500)
				{
					// Without enough gold, the new-player dialog opens if its key was never set.
					// Otherwise a tip asks whether to open the shop.
					int newplayergift = PlayerPrefs.GetInt("newplayergift",-1);
					if(newplayergift == -1)
					{
						MHUIManager.mSharedInstance.showNewPlayerDialog(true);
					}
					else
					{
						MHUIManager.mSharedInstance.showGameTipsView(true);
						MHUIManager.mSharedInstance.mGameTipsView.init("金币不足！是否前往商城购买？");
					}
					return;
				}
				PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) - 500);
				PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + 1);
				
				PlayerInfoData.getInstance.savePlayerInfo();
				
				mSurplusBuqianCardsLable.text = PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount + "张";
				
				GA.Buy("补签卡", 1, 500);
				break;
			case "Buy10Btn":
				if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) < 4500)
				{
					int newplayergift = PlayerPrefs.GetInt("newplayergift",-1);
					if(newplayergift == -1)
					{
						MHUIManager.mSharedInstance.showNewPlayerDialog(true);
					}
					else
					{
						MHUIManager.mSharedInstance.showGameTipsView(true);
						MHUIManager.mSharedInstance.mGameTipsView.init("金币不足！是否前往商城购买？");
					}
					return;
				}
				PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) - 4500);
				PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + 10);
				
				PlayerInfoData.getInstance.savePlayerInfo();
				
				mSurplusBuqianCardsLable.text = PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount + "张";
				
				GA.Buy("补签卡", 10, 4500);
				break;
			default:
				break;
		}
		
		// Refreshes the gold label and shows the success tip. The tip fades out and calls destory
		// to hide it, just like a reward.
		mGoldNumLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
		
		MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！",true,270f);
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty,
                        new Vector3(0f, -10f, -20f), new Vector3(0f, 10f, -20f), 1f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, this.gameObject, "destory",
                        Color.white, new Color(1f, 1f, 1f, 0f), 2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, this.gameObject, "destory",
                        Color.white, new Color(1f, 1f, 1f, 0f), 2f);
		
	}
	
	public void destory()
	{
		MHUIManager.mSharedInstance.showRewardsTips(string.Empty,false,270f);
	}
	
	public void showShopView()
	{
	}
	
	/// <summary>
	/// Sends the same header as the check request but no check body, under the login command id.
	/// The reply refills the shared check data.
	/// </summary>
	public void sendToUserCommand()
	{	
		string only_user_id = PlayerPrefs.GetString("only_user_id", string.Empty);
		string youle = (PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"] as Hashtable)["isHad"].ToString();
		if(youle.Equals("0"))
		{
			youle = "1";
		}else{
			youle = "2";
		}		
		
		RequestCommand command = new RequestCommand();
			
		Header header = new Header
		{
			access_key = only_user_id,
			channel = MHConstant.mUMENG_APP_CHANNEL,
			youle = youle,
		};
		
		
		
		command.header = header;
		
		byte[] result = MHTool.protobufEncode<RequestCommand>(command);
		
		RequestCommand deCom = MHTool.protobufDecode<RequestCommand>(result);
		
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand,ResponseQueryCheck>(
	                result,
	                this,
	                sendToUserCommand,
	                receiveFromUserCommand,
	                MHConstant.mSERVER_URL,
		            SendPro.mLOGIN_COMMAND_ID,false,deCom));
		RotateLoadingControl.getInstance.addWithKey(this.gameObject,SendPro.mLOGIN_COMMAND_ID, new Vector3(0f,0f,-20f));
	}
	
	public void receiveFromUserCommand(System.Object _object)
	{
		ResponseQueryCheck response = _object as ResponseQueryCheck;
			
		// Unlike receiveFromCheckCommand, the old list is not cleared before its reference is
		// replaced.
		MHUIManager.mSharedInstance.mCheckInfo = response.checkComand.checkInfo;
		MHUIManager.mSharedInstance.mCheckAwardInfo = response.checkComand.rewardJsonInfo;
		
		Header header = GameController.SharedInstance.mHeader as Header;
		PlayerPrefs.SetString("only_user_id", header.access_key);
			
		initView();
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mLOGIN_COMMAND_ID);
	}
	
	
	
}
