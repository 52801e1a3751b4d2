/*
 * Drives a lucky-draw wheel screen: a free or paid single spin, or a paid six-reward spin, turns
 * the wheel with a rotation tween and, when that tween ends, credits rewards to the player data
 * and saves it. Paid spins start in buy2RMBCount or buy6RMBCount, which store mPayId and then
 * either go straight to editorPaySuccess or hand off to a platform payment call that reports back
 * later by method name. On channel "10", an order number is first fetched from the server and its
 * status confirmed before the payout. The flags mIsRun and mIs6Run mark a spin in progress: they
 * speed up the ring of lights, block navigation and new purchases, and tell DesTween which reward
 * routine to run.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using com.cysato.game.balala3d.protoc;

public class MHUILuckTurnTableView : MHGameObject {
	public GameObject mTurnTableObj = null;
	public UILabel mGoldLab = null; //金币

	/// <summary>
	/// Stop offset in degrees for the current single spin, drawn in the same branch as mRewardId;
	/// the tween ends at -720 plus this value, so two full backward turns plus the offset.
	/// </summary>
	private float mNeedRunAngle = 0.0f;
	private bool mIsRun = false; //是否在跑
	private bool mIs6Run = false; //是否再跑（6连抽）
	private float mEulerAngles = 0.0f;
	private float mRunSpeed = 20.0f;
	private float mDefaultSpeedUpAngle = 360.0f;
	private float mDefaultSpeedDownAngle = 180.0f;
	private float mDefaultRunTimes = 2.0f;
	/// <summary>
	/// Reward ID of the current single spin; getReword looks it up in the lucky-wheel table after
	/// the tween ends, so it must be set before the spin starts.
	/// </summary>
	private string mRewardId = "1201";

	public GameObject mLightObj = null; //灯光对象
	/// <summary>
	/// Built once by initView and reused on later shows; FixedUpdate walks this list to recolor the
	/// ring.
	/// </summary>
	private List<UISprite> mLights = new List<UISprite>(); //灯光
	public float mRadius = 280.0f; //半径
	public int mLightCount = 32; //灯总数
	/// <summary>
	/// Shared time accumulator for the light animation; the spin starters reset it to 0 so the
	/// faster cycle begins on a fresh interval.
	/// </summary>
	private float mTimeDelta = 0f;
	private string[] mColors = new string[] { "bule", "yellow", "red", "orange" };
	/// <summary>
	/// One index into mColors per light; FixedUpdate advances each by one and wraps after 3, and
	/// the 32 entries match the default mLightCount.
	/// </summary>
	private int[] mColorIndexs = new int[] {0, 3, 2, 1, 0, 3, 2, 1, 0, 3, 2, 1, 0, 3, 2, 1,
											0, 3, 2, 1, 0, 3, 2, 1, 0, 3, 2, 1, 0, 3, 2, 1,};

	public GameObject mOutTable = null; //外面的图片
	/// <summary>
	/// Six reward IDs of the current multi-draw, filled by draw6Rewards and handed to give6Reward
	/// by DesTween.
	/// </summary>
	private List<string> mIds; //保存奖励ID

	private string mPayId = "1"; //点击的物品1 － 2rmb 2 － 6rmb
	/// <summary>
	/// Bill number set by receiveFrom360Order, reused by the status check and as the key in
	/// m360OrderTable.
	/// </summary>
	private string mOrder = string.Empty; //passport返回的号

	private MHUISwfLoad mSwfLoad = null;

	public GameEffectController mUI_Effect = null; //粒子控制器

	public UISprite m2RmbSp = null;
	public UILabel mFreeLab = null; //免费1次
	public UILabel mFreeCountLab = null; //次数label

	public GameObject m2RMBBtn = null;

	public UISprite m6rmbSp = null;
	public UILabel m6costLab = null; //花费

	/// <summary>
	/// The TweenRotation added for the running spin; DesTween destroys it because every spin adds a
	/// new component to mTurnTableObj.
	/// </summary>
	private TweenRotation mNowTween = null;

	/// <summary>
	/// Start runs once per component, so the sparkle loader is created and the outer image's height
	/// is multiplied by MHSystem.getWHScale() a single time, while OnEnable reinitializes on every
	/// show.
	/// </summary>
	void Start () {
		if (null == mSwfLoad) {
			mSwfLoad = MHWidget.addChild<MHUISwfLoad>(gameObject);
			mSwfLoad.name = "starblink";
			mSwfLoad.transform.localPosition = new Vector3(48f, 507f, -10f);
			mSwfLoad.loadStartblink();
		}

		mOutTable.transform.localScale = new Vector3(mOutTable.transform.localScale.x,
		                                             mOutTable.transform.localScale.y * MHSystem.getWHScale(),
		                                             mOutTable.transform.localScale.z); //承载的图片也随着变化
	}

	/// <summary>
	/// Routes the Android back key to back(), which itself does nothing while a spin runs.
	/// </summary>
	void Update () {
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) {
			back();
		}
	}

	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so mTimeDelta counts
	/// fixed-step time. While idle the colors step every 0.5 s; while either spin flag is set they
	/// step every 0.1 s, five times faster. Each step moves every light to the next color, e.g.
	/// index 3 wraps to 0.
	/// </summary>
	void FixedUpdate() {
		if (false == mIs6Run && false == mIsRun) {
			mTimeDelta += Time.deltaTime;
			if (mTimeDelta >= 0.5f) {
				mTimeDelta = 0f;
				for (int i = 0; i < mLights.Count; i++) {
					mColorIndexs[i] ++;
					if (mColorIndexs[i] > 3) {
						mColorIndexs[i] = 0;
					}
					mLights[i].spriteName = mColors[mColorIndexs[i]];
					mLights[i].MakePixelPerfect();
				}
			}
		} else { //6连抽
			mTimeDelta += Time.deltaTime;
			if (mTimeDelta >= 0.1f) {
				mTimeDelta = 0f;
				for (int i = 0; i < mLights.Count; i++) {
					mColorIndexs[i] ++;
					if (mColorIndexs[i] > 3) {
						mColorIndexs[i] = 0;
					}
					mLights[i].spriteName = mColors[mColorIndexs[i]];
					mLights[i].MakePixelPerfect();
				}
			}
		}
	}
	
	/// <summary>
	/// The first call builds the ring of lights; later calls, made by OnEnable on each show, only
	/// reset the colors to the repeating pattern mColors[i % 4]. The free-count UI is refreshed
	/// here only on that first build.
	/// </summary>
	public void initView() {
		if (mLights.Count > 0) {
			for (int i = 0; i < mLights.Count; i++) {
				int index = i % 4;
				mLights[i].spriteName = mColors[index];
				mLights[i].MakePixelPerfect();
			}
		} else {
			for (int i = 0; i < mLightCount; i++) {
				UISprite light = MHSprite.spriteWithTexture(mLightObj,
				                                            MHConstant.mUI_ATLAS_PREFAB_PATH + "mh_luck_turntable_ui",
				                                            "bule");
				light.name = "light_" + i;
				light.depth = 3;
				// Lights are placed clockwise from the top: angle i * 360 / mLightCount degrees is
				// converted to radians, with x = r sin and y = r cos. With 32 lights and radius
				// 280, light 0 sits at (0, 280) and light 8, at 90 degrees, at (280, 0).
				light.transform.localPosition = new Vector3(mRadius * Mathf.Sin(360f/mLightCount * i * Mathf.PI/180f),
				                                            mRadius * Mathf.Cos(360f/mLightCount * i * Mathf.PI/180f),
				                                            0f);
				mLights.Add(light);
			}

			for (int i = 0; i < mLights.Count; i++) {
				int index = i % 4;
				mLights[i].spriteName = mColors[index];
				mLights[i].MakePixelPerfect();
			}

			updateFreeCount();
		}
	}

	/// <summary>
	/// luckyCount is kept as a string and parsed on each use. With no free spins left, the price
	/// sprite shows, the pulse animation and any TweenScale are removed, and the scale is reset to
	/// 1 so the button is not left mid-pulse. With free spins left, an existing MHButtonAnimate is
	/// reused or a new one added, set to loop.
	/// </summary>
	public void updateFreeCount() {
		if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount) <= 0) {
			m2RmbSp.enabled = true;
			mFreeLab.enabled = false;
			if (null != m2RMBBtn.GetComponent<MHButtonAnimate>()) {
				Destroy(m2RMBBtn.GetComponent<MHButtonAnimate>());
			}
			if (null != m2RMBBtn.GetComponent<TweenScale>()) {
				Destroy(m2RMBBtn.GetComponent<TweenScale>());
			}
			m2RMBBtn.transform.localScale = new Vector3(1f, 1f, 1f);
		} else {
			m2RmbSp.enabled = false;
			mFreeLab.enabled = true;
			MHButtonAnimate buttonAnimate = null;
			if (null != m2RMBBtn.GetComponent<MHButtonAnimate>()) {
				buttonAnimate = m2RMBBtn.GetComponent<MHButtonAnimate>();
			} else {
				buttonAnimate = m2RMBBtn.AddComponent<MHButtonAnimate>();
			}
			buttonAnimate.mInterval = 1f;
			buttonAnimate.mDuration = 0.4f;
			buttonAnimate.mIsLoop = true;
		}

		// The label shows the parsed number, so a stored value of "03" displays as 3.
		mFreeCountLab.text = "免费次数：" + int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount);
		Debug.LogError("luckyCount3:"+PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount);
		// The six-draw button shows its price sprite and hides the cost label, whichever branch
		// ran above.
		m6rmbSp.enabled = true;
		m6costLab.enabled = false;
	}

	public void updateFreeCountLab() {
		mFreeCountLab.text = "免费次数：" + int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount);
	}

	/// <summary>
	/// Runs each time the view is shown: rebuilds or resets the lights and shows the current gold
	/// from player data.
	/// </summary>
	void OnEnable() {
		initView();
		refreshView();

		mGoldLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
	}

	/** 刷新界面（需要时调用） **/
	public void refreshView() {

	}

	/** = one draw =  **/
	public void startTurn() {
		// This entry checks only mIsRun, while the purchase entry points check both flags.
		if (mIsRun) {
			return;
		}
		// Stops the particle effect left over from the previous reward before the new spin.
		if (mUI_Effect) {
			mUI_Effect.stop();
		}

		refreshView();

		// Weighted draw over 0 to 99: 1201 30%, 1202 15%, 1203 10%, 1204 15%, 1205 4%, 1206 3%,
		// 1207 3%, 1208 20%. Each branch also takes the stop offset from that reward's angle band;
		// e.g. a roll of 72 gives 1205 and an offset from the -275 to -310 band.
		int tRandomNum = Random.Range(0, 100);
		if (tRandomNum < 30) {
			mNeedRunAngle = Random.Range(-5, -40);
			mRewardId = "1201";
		} else if (tRandomNum >= 30 && tRandomNum < 45) {
			mNeedRunAngle = Random.Range(-320, -355);
			mRewardId = "1202";
		} else if (tRandomNum >= 45 && tRandomNum < 55) {
			mNeedRunAngle = Random.Range(-95, -130);
			mRewardId = "1203";
		} else if (tRandomNum >= 55 && tRandomNum < 70) {
			mNeedRunAngle = Random.Range(-140, -175);
			mRewardId = "1204";
		} else if (tRandomNum >= 70 && tRandomNum < 74) {
			mNeedRunAngle = Random.Range(-275, -310);
			mRewardId = "1205";
		} else if (tRandomNum >= 74 && tRandomNum < 77) {
			mNeedRunAngle = Random.Range(-185, -220);
			mRewardId = "1206";
		} else if (tRandomNum >= 77 && tRandomNum < 80) {
			mNeedRunAngle = Random.Range(-230, -265);
			mRewardId = "1207";
		} else {
			mNeedRunAngle = Random.Range(-50, -85);
			mRewardId = "1208";
		}
		mRunSpeed = 270f;
		mEulerAngles = 0f;
		mTimeDelta = 0f;

		// Set before the tween starts, so DesTween pays out through getReword and the lights
		// switch to the fast cycle.
		mIsRun = true;
		//tween animate
		TweenRotation tr = mTurnTableObj.GetComponent<TweenRotation>();
		TweenRotation tween = mTurnTableObj.AddComponent<TweenRotation>();
		// The tween starts from the wheel's current z angle, so the wheel does not jump, and ends
		// at an absolute angle, so the resting position depends only on mNeedRunAngle; e.g. an
		// offset of -290 ends at -1010, two turns plus 290 degrees.
		tween.from = new Vector3(0f, 0f, tr.transform.localEulerAngles.z);
		tween.to = new Vector3(0f, 0f, (-720f + mNeedRunAngle));
		tween.duration = 3f;
		// When the 3-second ease-in-out tween finishes it calls DesTween on this object by name,
		// so renaming DesTween stops the payout.
		tween.callWhenFinished = "DesTween";
		tween.eventReceiver = gameObject;
		tween.method = UITweener.Method.EaseInOut;
		tween.Play(true);

		mNowTween = tween;
	}

	/// <summary>
	/// Runs at the end of every spin tween. mIsRun is checked first, so a single spin pays out
	/// through getReword; otherwise a six-draw pays out the list in mIds. Each flag is cleared
	/// before its payout, which frees navigation and returns the lights to the slow cycle.
	/// </summary>
	void DesTween() {
		Destroy(mNowTween);

		if (mIsRun) {
			mIsRun = false;
			getReword();
		} else if (mIs6Run) {
			mIs6Run = false;
			give6Reward(mIds);
		}
	}

	/** = 6 draws = **/   
	public void draw6Rewards() {
		// Five weighted draws: 1201 30%, 1202 15%, 1203 10%, 1204 15%, 1205 4% and 1208 26%, with
		// 1206 and 1207 excluded. The sixth entry is a 50/50 pick between 1206 and 1207, so the
		// list always holds six IDs and ends with one of those two.
		List<string> tRewardIds = new List<string>();
		for (int i = 0; i < 5; i++) {
			int tRandomNum = Random.Range(0, 100);
			if (tRandomNum < 30) {
				tRewardIds.Add("1201");
			} else if (tRandomNum >= 30 && tRandomNum < 45) {
				tRewardIds.Add("1202");
			} else if (tRandomNum >= 45 && tRandomNum < 55) {
				tRewardIds.Add("1203");
			} else if (tRandomNum >= 55 && tRandomNum < 70) {
				tRewardIds.Add("1204");
			} else if (tRandomNum >= 70 && tRandomNum < 74) {
				tRewardIds.Add("1205");
			} else {
				tRewardIds.Add("1208");
			}
		}
		
		int t6RandomNum = Random.Range(0, 100);
		if (t6RandomNum < 50) {
			tRewardIds.Add("1206");
		} else {
			tRewardIds.Add("1207");
		}

		mIds = tRewardIds;
		
		mRunSpeed = 270f;
		mEulerAngles = 0f;
		mTimeDelta = 0f;
		
		mIs6Run = true;

		if (mUI_Effect) {
			mUI_Effect.stop();
		}
		//tween animate
		TweenRotation tr = mTurnTableObj.GetComponent<TweenRotation>();
		TweenRotation tween = mTurnTableObj.AddComponent<TweenRotation>();
		tween.from = new Vector3(0f, 0f, tr.transform.localEulerAngles.z);
		// The stop angle is drawn apart from the six IDs: two backward turns plus an offset from
		// the -180 to -360 band.
		tween.to = new Vector3(0f, 0f, (-720 + Random.Range(-180, -360)));
		tween.duration = 3f;
		tween.callWhenFinished = "DesTween";
		tween.eventReceiver = gameObject;
		tween.method = UITweener.Method.EaseInOut;
		tween.Play(true);

		mNowTween = tween;
	}

	/// <summary>
	/// Credits each ID in turn by looking it up in mLuckTurntableTable and adding its Number to the
	/// matching player field, so a repeated ID is credited once per occurrence. Saving, the result
	/// dialog with all IDs, and the activity counter run once after the loop, not once per reward.
	/// </summary>
	public void give6Reward(List<string> _ids) {
		int idCount = _ids.Count;
		for (int i = 0; i < idCount; i++) {
			UIInfo.LuckTurntableNode node = new UIInfo.LuckTurntableNode(UIDataControl.getInstance.mLuckTurntableTable[_ids[i]] as Hashtable);
			// The Type string from the table selects the field; a type not listed here credits
			// nothing.
			switch (node.Type) {
			case "补签卡":
				PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = string.Empty +
					(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + int.Parse(node.Number));
				break;
			case "金币":
				PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty +
					(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(node.Number));
				mGoldLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
				break;
			case "随机起始道具":
				// For a random starting item, one of the props "1000", "1001" or "1002" is picked
				// with equal chance; its Number, kept as a string inside a Hashtable, is parsed,
				// increased and written back as a string.
				int randomNumber = Random.Range(0, 3);
				if (randomNumber == 0) {
					int number0 = int.Parse(((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"]).ToString());
					(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"] = string.Empty + (number0 + int.Parse(node.Number));
				} else if (randomNumber == 1) {
					int number1 = int.Parse(((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"]).ToString());
					(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"] = string.Empty + (number1 + int.Parse(node.Number));
				} else {
					int number2 = int.Parse(((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"]).ToString());
					(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"] = string.Empty + (number2 + int.Parse(node.Number));
				}
				break;
			case "复活币":
				PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = string.Empty +
					(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + int.Parse(node.Number));
				break;
			case "天使碎片":
				PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty +
					(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(node.Number));
				break;
			case "恶魔碎片":
				PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty +
					(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + int.Parse(node.Number));
				break;
			default:
				break;
			}
		} //end for
		PlayerInfoData.getInstance.savePlayerInfo();
		MHUIManager.mSharedInstance.showLuckdrawDialog(true);
		MHUIManager.mSharedInstance.mLuckdrawDialog.init(_ids);

		// Counts only when the activity list is present and contains activity_id "1006". prop1_new
		// rises by one per payout until it reaches 4, with prop1 raised alongside it; once
		// prop1_new is 4, neither key changes.
		if (null != GameController.SharedInstance.mUserCommand &&
		    null != GameController.SharedInstance.mUserCommand.activityInfo &&
		    null != GameController.SharedInstance.mUserCommand.activityInfo.activityStatus) {
			int tCount = GameController.SharedInstance.mUserCommand.activityInfo.activityStatus.Count;
			bool isAcActice = false;
			for (int i = 0; i < tCount; i++) {
				if (GameController.SharedInstance.mUserCommand.activityInfo.activityStatus[i].activity_id.Equals("1006")) {
					isAcActice = true;
				}
			}

			if (isAcActice) {
				int today3Num = PlayerPrefs.GetInt("prop1_new", 0);
				if (today3Num < 4) {
					PlayerPrefs.SetInt("prop1_new", ++today3Num);
					int totalNum = PlayerPrefs.GetInt("prop1", 0);
					PlayerPrefs.SetInt("prop1", ++totalNum);
				}
			}
		}
	}

	/** 给奖励(one draw) **/
	public void getReword() {
		// Same crediting rules as give6Reward, applied to the single mRewardId, followed by a tip
		// built with NGUI color tags that shows the reward as Type*Number.
		UIInfo.LuckTurntableNode node = new UIInfo.LuckTurntableNode(UIDataControl.getInstance.mLuckTurntableTable[mRewardId] as Hashtable);
		switch (node.Type) {
		case "补签卡":
			PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = string.Empty +
				(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + int.Parse(node.Number));
			break;
		case "金币":
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty +
				(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(node.Number));
			mGoldLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
			break;
		case "随机起始道具":
			int randomNumber = Random.Range(0, 3);
			if (randomNumber == 0) {
				int number0 = int.Parse(((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"]).ToString());
				(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"] = string.Empty + (number0 + int.Parse(node.Number));
			} else if (randomNumber == 1) {
				int number1 = int.Parse(((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"]).ToString());
				(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"] = string.Empty + (number1 + int.Parse(node.Number));
			} else {
				int number2 = int.Parse(((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"]).ToString());
				(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"] = string.Empty + (number2 + int.Parse(node.Number));
			}
			break;
		case "复活币":
			PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = string.Empty +
				(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + int.Parse(node.Number));
			break;
		case "天使碎片":
			PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty +
				(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(node.Number));
			break;
		case "恶魔碎片":
			PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty +
				(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + int.Parse(node.Number));
			break;
		default:
			break;
		}
		PlayerInfoData.getInstance.savePlayerInfo();
		MHUIManager.mSharedInstance.showRewardsTips("[FFFF00]恭喜获得[00ff00]" + node.Type + "*" + node.Number + "[FFFF00]!",
		                                            true,
		                                            320f);
		// The tip moves from y -10 to 10 over 2 s while its label fades over 3 s and its
		// background over 2 s; both fades name destory on this object as their finish callback.
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty,
		                 new Vector3(0f, -10f, -20f), new Vector3(0f, 10f, -20f), 2f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory",
		                 new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);		
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory",
		                 new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);	

		//粒子效果
		if (mUI_Effect) {
			// The particle object is activated before playing, and the fireworks sound plays only
			// when an AudioManager exists.
			NGUITools.SetActive(mUI_Effect.gameObject, true);
			mUI_Effect.play();
		}
		if (AudioManager.SharedInstance != null) {
			AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_fireworks3, 1f, 1f);
		}

		//判断活动是否开启
		if (null != GameController.SharedInstance.mUserCommand &&
		    null != GameController.SharedInstance.mUserCommand.activityInfo &&
		    null != GameController.SharedInstance.mUserCommand.activityInfo.activityStatus) {
			int tCount = GameController.SharedInstance.mUserCommand.activityInfo.activityStatus.Count;
			bool isAcActice = false;
			for (int i = 0; i < tCount; i++) {
				if (GameController.SharedInstance.mUserCommand.activityInfo.activityStatus[i].activity_id.Equals("1006")) {
					isAcActice = true;
				}
			}
			
			if (isAcActice) {
				int today3Num = PlayerPrefs.GetInt("prop1_new", 0);
				if (today3Num < 4) {
					PlayerPrefs.SetInt("prop1_new", ++today3Num);
					int totalNum = PlayerPrefs.GetInt("prop1", 0);
					PlayerPrefs.SetInt("prop1", ++totalNum);
				}
			}
		}
	}

	/// <summary>
	/// Hides the rewards tip; getReword names this method as its fade callback.
	/// </summary>
	public void destory() {

		MHUIManager.mSharedInstance.showRewardsTips(string.Empty, false, 320f);
	}

	//============================================================

	/** = 花钱买1次 = **/
	public void buy2RMBCount() {
		// Ignored while either spin runs, so a second purchase cannot start mid-spin.
		if (mIsRun) {
			return;
		}
		if (mIs6Run) {
			return;
		}
		// Free spins are used first: with luckyCount above 0, one is deducted and saved before the
		// spin, e.g. "3" becomes "2", and the button UI is refreshed.
		if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount) > 0) {
			PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount = string.Empty +
				(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount) - 1);
			PlayerInfoData.getInstance.savePlayerInfo();
			updateFreeCount();
			startTurnFree();
		} else {
			// mPayId "1" marks a single purchase, so the later success callback runs startTurn
			// instead of draw6Rewards.
			mPayId = "1";
			// Channel "0" treats the payment as done at once. Channel "10" passes the method names
			// androidPaySuccess and sendTo360Order, and other channels pass only
			// androidPaySuccess; every callback targets this object by its gameObject name.
			if (MHConstant.mUMENG_APP_CHANNEL.Equals("0")) {
				editorPaySuccess();
			} else if (MHConstant.mUMENG_APP_CHANNEL.Equals("10")) {
				//Send360Order
				string tItemIds = ((int)MHStoreList.checkItemTypes(mPayId)).ToString();
				UnityCallAndroid.getInstance().payFor360(tItemIds,
				                                         this.gameObject.name,
				                                         "androidPaySuccess",
				                                         "sendTo360Order");
			} else {
				string tItemIds = ((int)MHStoreList.checkItemTypes(mPayId)).ToString();
				UnityCallAndroid.getInstance().pay(tItemIds,
				                                   this.gameObject.name, "androidPaySuccess");
			}
		}
	}

	/// <summary>
	/// Free spin with a narrower draw: 1201 33%, 1204 33%, 1205 34%, each using the same angle band
	/// that startTurn uses for that ID.
	/// </summary>
	public void startTurnFree() {
		if (mIsRun) {
			return;
		}
		if (mUI_Effect) {
			mUI_Effect.stop();
		}
		refreshView();

		int tRandomNum = Random.Range(0, 100);
		if (tRandomNum < 33) {
			mNeedRunAngle = Random.Range(-5, -40);
			mRewardId = "1201";
		} else if (tRandomNum >= 33 && tRandomNum < 66) {
			mNeedRunAngle = Random.Range(-140, -175);
			mRewardId = "1204";
		} else {
			mNeedRunAngle = Random.Range(-275, -310);
			mRewardId = "1205";
		}
		
		mRunSpeed = 270f;
		mEulerAngles = 0f;
		mTimeDelta = 0f;
		
		mIsRun = true;
		//tween animate
		TweenRotation tr = mTurnTableObj.GetComponent<TweenRotation>();
		TweenRotation tween = mTurnTableObj.AddComponent<TweenRotation>();
		tween.from = new Vector3(0f, 0f, tr.transform.localEulerAngles.z);
		tween.to = new Vector3(0f, 0f, (-720f + mNeedRunAngle));
		tween.duration = 3f;
		tween.callWhenFinished = "DesTween";
		tween.eventReceiver = gameObject;
		tween.method = UITweener.Method.EaseInOut;
		tween.Play(true);
		
		mNowTween = tween;
	}

	/** = 花钱买6次 = **/
	public void buy6RMBCount() {
		// Same guards as the single purchase: ignored while either spin runs.
		if (mIsRun) {
			return;
		}
		if (mIs6Run) {
			return;
		}
		
		// mPayId "2", or any value other than "1", makes the success callbacks run draw6Rewards.
		mPayId = "2";
		if (MHConstant.mUMENG_APP_CHANNEL.Equals("0")) {
			editorPaySuccess();
		} else if (MHConstant.mUMENG_APP_CHANNEL.Equals("10")) {
			//Send360Order
			string tItemIds = ((int)MHStoreList.checkItemTypes(mPayId)).ToString();
			UnityCallAndroid.getInstance().payFor360(tItemIds,
			                                         this.gameObject.name,
			                                         "androidPaySuccess",
			                                         "sendTo360Order");
		}else {
			string tItemIds = ((int)MHStoreList.checkItemTypes(mPayId)).ToString();
			UnityCallAndroid.getInstance().pay(tItemIds,
			                                   this.gameObject.name, "androidPaySuccess");
		}
	}

	/** = iphone 付费成功 = **/
	public void iphonePaySuccess() {
		// Records the purchase, then spins: reports price 2 or 10 to Umeng analytics, adds the
		// same amount to the float total stored under "sms_payment" (a stored negative total
		// counts as 0, so the result is then 2 or 10), notifies the UI manager, and finally runs
		// startTurn or draw6Rewards according to mPayId.
		if (mPayId.Equals("1")) {
			//umeng sdk
			double tItemPrice = 2.0d;
			int tChannel = int.Parse(MHConstant.mUMENG_APP_CHANNEL);
			string tItemName = "抽奖次数1";
			int tItemNumber = 1;
			double tSource = 0d;
			Umeng.GA.Pay(tItemPrice, tChannel, tItemName, tItemNumber, tSource);
			float tHISTORY_SMS_PURCHASE = PlayerPrefs.GetFloat("sms_payment", 0f);
			if (tHISTORY_SMS_PURCHASE <= 0) {
				tHISTORY_SMS_PURCHASE = 0f;
			}
			float tNOW_SMS_PURCHASE = tHISTORY_SMS_PURCHASE + float.Parse(string.Empty + tItemPrice);
			PlayerPrefs.SetFloat("sms_payment", tNOW_SMS_PURCHASE);
			MHUIManager.mSharedInstance.sendToSMSPayment();
			startTurn();
		} else {
			//umeng sdk
			double tItemPrice = 10.0d;
			int tChannel = int.Parse(MHConstant.mUMENG_APP_CHANNEL);
			string tItemName = "抽奖次数6";
			int tItemNumber = 1;
			double tSource = 0d;
			Umeng.GA.Pay(tItemPrice, tChannel, tItemName, tItemNumber, tSource);
			float tHISTORY_SMS_PURCHASE = PlayerPrefs.GetFloat("sms_payment", 0f);
			if (tHISTORY_SMS_PURCHASE <= 0) {
				tHISTORY_SMS_PURCHASE = 0f;
			}
			float tNOW_SMS_PURCHASE = tHISTORY_SMS_PURCHASE + float.Parse(string.Empty + tItemPrice);
			PlayerPrefs.SetFloat("sms_payment", tNOW_SMS_PURCHASE);
			MHUIManager.mSharedInstance.sendToSMSPayment();
			draw6Rewards();
		}
	}

	/** = android 付费成功 = **/
	public void androidPaySuccess() {
		// Same steps as iphonePaySuccess; it is the success method named in the Android payment
		// calls, and receiveFromCheck360Order also calls it after a confirmed order.
		if (mPayId.Equals("1")) {
			//umeng sdk
			double tItemPrice = 2.0d;
			int tChannel = int.Parse(MHConstant.mUMENG_APP_CHANNEL);
			string tItemName = "抽奖次数1";
			int tItemNumber = 1;
			double tSource = 0d;
			Umeng.GA.Pay(tItemPrice, tChannel, tItemName, tItemNumber, tSource);
			float tHISTORY_SMS_PURCHASE = PlayerPrefs.GetFloat("sms_payment", 0f);
			if (tHISTORY_SMS_PURCHASE <= 0) {
				tHISTORY_SMS_PURCHASE = 0f;
			}
			float tNOW_SMS_PURCHASE = tHISTORY_SMS_PURCHASE + float.Parse(string.Empty + tItemPrice);
			PlayerPrefs.SetFloat("sms_payment", tNOW_SMS_PURCHASE);
			MHUIManager.mSharedInstance.sendToSMSPayment();
			startTurn();
		} else {
			//umeng sdk
			double tItemPrice = 10.0d;
			int tChannel = int.Parse(MHConstant.mUMENG_APP_CHANNEL);
			string tItemName = "抽奖次数6";
			int tItemNumber = 1;
			double tSource = 0d;
			Umeng.GA.Pay(tItemPrice, tChannel, tItemName, tItemNumber, tSource);
			float tHISTORY_SMS_PURCHASE = PlayerPrefs.GetFloat("sms_payment", 0f);
			if (tHISTORY_SMS_PURCHASE <= 0) {
				tHISTORY_SMS_PURCHASE = 0f;
			}
			float tNOW_SMS_PURCHASE = tHISTORY_SMS_PURCHASE + float.Parse(string.Empty + tItemPrice);
			PlayerPrefs.SetFloat("sms_payment", tNOW_SMS_PURCHASE);
			MHUIManager.mSharedInstance.sendToSMSPayment();
			draw6Rewards();
		}
	}

	/// <summary>
	/// Used on channel "0": starts the spin first, then adds 2 or 10 to "sms_payment" without an
	/// analytics report.
	/// </summary>
	public void editorPaySuccess() {
		if (mPayId.Equals("1")) {
			startTurn();
			float tHISTORY_SMS_PURCHASE = PlayerPrefs.GetFloat("sms_payment", 0f);
			if (tHISTORY_SMS_PURCHASE <= 0) {
				tHISTORY_SMS_PURCHASE = 0f;
			}
			float tNOW_SMS_PURCHASE = tHISTORY_SMS_PURCHASE + float.Parse(string.Empty + 2);
			PlayerPrefs.SetFloat("sms_payment", tNOW_SMS_PURCHASE);
			MHUIManager.mSharedInstance.sendToSMSPayment();
		} else {
			draw6Rewards();
			float tHISTORY_SMS_PURCHASE = PlayerPrefs.GetFloat("sms_payment", 0f);
			if (tHISTORY_SMS_PURCHASE <= 0) {
				tHISTORY_SMS_PURCHASE = 0f;
			}
			float tNOW_SMS_PURCHASE = tHISTORY_SMS_PURCHASE + float.Parse(string.Empty + 10);
			PlayerPrefs.SetFloat("sms_payment", tNOW_SMS_PURCHASE);
			MHUIManager.mSharedInstance.sendToSMSPayment();
		}
	}

	/** = 返回主界面 = **/
	public void back() {
		// Ignored while either spin runs; otherwise hides this view and shows the login view.
		if (mIsRun) {
			return;
		}
		if (mIs6Run) {
			return;
		}
		MHUIManager.mSharedInstance.showLuckTurnTableView(false);
		MHUIManager.mSharedInstance.showLoginView(true);
	}

	/** = 到商店界面 = **/
	public void showShopView() {
		// Ignored while a spin runs; otherwise plays a cutscene that calls openShopView on this
		// object by name.
		if (mIsRun) {
			return;
		}
		if (mIs6Run) {
			return;
		}
		MHUIManager.mSharedInstance.showCutscenesView(true, gameObject, "openShopView");
	}

	/// <summary>
	/// Swaps this view for the gold page of the shop, then closes the cutscene.
	/// </summary>
	public void openShopView() {
		MHUIManager.mSharedInstance.showLuckTurnTableView(false);
		MHUIManager.mSharedInstance.showShopView(true);
		MHUIManager.mSharedInstance.mShopView.showGoldView();
		MHUIManager.mSharedInstance.mShopView.InitShowGold();
		MHUIManager.mSharedInstance.showCutscenesView(false, null, string.Empty);
	}

	//360支付
	/** = 发送请求订单号 = **/
	public void sendTo360Order() {
		// Requests an order number with a header carrying the stored only_user_id, the order
		// request code and the channel. The encoded bytes are decoded back into a command object,
		// and both go to the HTTP queue with this method and receiveFrom360Order as callbacks. A
		// loading spinner keyed by the request code stays up until the reply arrives.
		string msg = PlayerPrefs.GetString("only_user_id", string.Empty); //用户名称
		RequestCommand requestCommand = new RequestCommand(); //请求
		Header header = new Header { //请求头
			access_key = msg,
			reqCode = SendPro.m360_PAY_ID,
			channel = MHConstant.mUMENG_APP_CHANNEL
		};
		requestCommand.header = header; //请求头
		
		byte[] bytes = MHTool.protobufEncode<RequestCommand>(requestCommand);
		RequestCommand command = MHTool.protobufDecode<RequestCommand>(bytes);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseQihooBillNo>(bytes,
		                                                                                                     this,
		                                                                                                     sendTo360Order,
		                                                                                                     receiveFrom360Order,
		                                                                                                     MHConstant.mSERVER_URL,
		                                                                                                     SendPro.m360_PAY_ID,
		                                                                                                     true,
		                                                                                                     command));
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_ID, new Vector3(0, 0, -20));
	}
	
	/// <summary>
	/// Keeps the returned bill number in mOrder, stores the header's access_key as only_user_id and
	/// clears the spinner. It then starts the payment at price "2" for mPayId "1" and "10"
	/// otherwise, naming sendToCheck360Order as the callback.
	/// </summary>
	public void receiveFrom360Order(object _object) {
		ResponseQihooBillNo data = _object as ResponseQihooBillNo;
		mOrder = data.qihooBillNo;
		Header header = GameController.SharedInstance.mHeader as Header;
		PlayerPrefs.SetString("only_user_id", header.access_key);
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);
		
		string msg = PlayerPrefs.GetString("only_user_id", string.Empty); //用户名称
		//Send360Order
		string tItemIds = ((int)MHStoreList.checkItemTypes(mPayId)).ToString();
		string tPayPrice = "2";
		if (mPayId.Equals("1")) {
			tPayPrice = "2";
		} else {
			tPayPrice = "10";
		}

		UnityCallAndroid.getInstance().do360Pay("幸运抽奖",
		                                         tItemIds,
		                                         tPayPrice,
		                                         msg,
		                                         msg,
		                                         mOrder,
		                                         this.gameObject.name,
		                                         "sendToCheck360Order");
	}
	
	/** = 发送检查订单号 = **/
	public void sendToCheck360Order() {
		// The order is recorded with its mPayId before the status check, so an order whose check
		// does not succeed stays in the table under its bill number.
		MHUIManager.mSharedInstance.m360OrderTable[mOrder] = mPayId;
		
		string msg = PlayerPrefs.GetString("only_user_id", string.Empty); //用户名称
		RequestCommand requestCommand = new RequestCommand(); //请求
		Header header = new Header { //请求头
			access_key = msg,
			reqCode = SendPro.m360_PAY_CHECK_ID,
			channel = MHConstant.mUMENG_APP_CHANNEL
		};
		RequestBillStatus tRequestBillStatus = new RequestBillStatus {
			billNo = mOrder
		};
		requestCommand.header = header; //请求头
		requestCommand.requestBillStatus = tRequestBillStatus;
		byte[] bytes = MHTool.protobufEncode<RequestCommand>(requestCommand);
		RequestCommand command = MHTool.protobufDecode<RequestCommand>(bytes);
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseBillStatus>(bytes,
		                                                                                                    this,
		                                                                                                    sendToCheck360Order,
		                                                                                                    receiveFromCheck360Order,
		                                                                                                    MHConstant.mSERVER_URL,
		                                                                                                    SendPro.m360_PAY_CHECK_ID,
		                                                                                                    true,
		                                                                                                    command));
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_CHECK_ID, new Vector3(0, 0, -20));
	}
	
	/// <summary>
	/// Only status "1" pays out: the order is removed from m360OrderTable, the remaining table is
	/// saved as JSON under "360_order", and androidPaySuccess runs the spin for mPayId. Statuses
	/// "0", "-1", "-2" and any other value leave the entry in place, and the spinner is removed in
	/// every case.
	/// </summary>
	public void receiveFromCheck360Order(object _object) {
		ResponseBillStatus data = _object as ResponseBillStatus;
		switch (data.status) {
		case "1": //成功
			MHUIManager.mSharedInstance.m360OrderTable.Remove(mOrder);
			string tJsonString = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
			PlayerPrefs.SetString("360_order", tJsonString);
			androidPaySuccess();
			break;
		case "0": //未支付
			break;
		case "-1": //访问出错(查询订单超时/360接口返回错误) -第三方失败
			break;
		case "-2": //传入订单号为空
			break;
		default:
			break;
		}
		RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_CHECK_ID);
	}
}
