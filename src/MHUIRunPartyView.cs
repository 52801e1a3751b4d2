/*
 * Runs the run-party screen. init sends a command to the server, and the reply handler stores the
 * day and check data, sets the double-coin marker on the login view, then calls updateView.
 * updateView fills the gold label and the item list from UIDataControl and PlayerInfoData, sets
 * the progress bar, and calls updateAwardBox, which shows each of three reward boxes as locked,
 * claimable or opened. getBoxAward handles a tap on a box: it grants the box's rewards once and
 * saves the player data. Award states are strings kept in the shared runPartyAward table, and both
 * box methods read and change them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MHUIRunPartyView : MHGameObject
{
	public UILabel mGoldNumLab;
	public UIFilledSprite mProgressSp;
	
	public GameObject mBoxTips;
	public UILabel mBoxTipsLab;
	
	/// <summary>
	/// Boxes in their reachable look. updateAwardBox turns each one on and its matching mBlackBox
	/// off, or the other way round.
	/// </summary>
	public GameObject mBox1;
	public GameObject mBox2;
	public GameObject mBox3;
	
	public GameObject mBlackBox1;
	public GameObject mBlackBox2;
	public GameObject mBlackBox3;
	
	/// <summary>
	/// Backgrounds whose sprite switches between the closed and opened images.
	/// </summary>
	public UISprite mBox1Bg;
	public UISprite mBox2Bg;
	public UISprite mBox3Bg;

	/// <summary>
	/// Item i is filled from entry i of mRunPartyArray, so that array needs at least as many
	/// entries as this list.
	/// </summary>
	public List<MHUIRunPartyItem> mItems = new List<MHUIRunPartyItem>();


	void Update()
	{
		// The Android back key leaves the screen the same way the back button does.
		if (RuntimePlatform.Android == Application.platform && Input.GetKeyDown (KeyCode.Escape)) 
		{
			back();
		}
	}

	public void init()
	{
		// The view is only filled once the server answers, through receiveFromUserCommand.
		sendToUserCommand();
	}

	public void updateView()
	{
		// Hides any box tip left over from an earlier tap.
		if(mBoxTips != null)
		{
			NGUITools.SetActive(mBoxTips, false);
		}

		mGoldNumLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;

		for(int i=0,imax=mItems.Count;i<imax;i++)
		{
			if(mItems[i] != null)
			{
				mItems[i].mTaskRunNode = new UIInfo.TaskRunNode(UIDataControl.getInstance.mRunPartyArray[i] as Hashtable);
				// Each item's activity state is looked up in the player's activity table by the
				// task's Id.
				mItems[i].mPlayerInfoRunActivityNode = new UIInfo.PlayerInfoRunActivityNode(PlayerInfoData.getInstance.mPlayerInfoNode.activity[mItems[i].mTaskRunNode.Id] as Hashtable);

				mItems[i].init();
				// The fill is overwritten item by item, so the last match in list order wins. 7010
				// resets it to 0 whatever its state, and the other ids set it only when finished.
				// For example, with items in id order where 7011 and 7012 are finished and 7013
				// and 7014 are not, the bar ends at 0.5.
				if(mItems[i].mPlayerInfoRunActivityNode.Id.Equals("7010"))
				{
					mProgressSp.fillAmount = 0;
				}
				else if(mItems[i].mPlayerInfoRunActivityNode.Id.Equals("7011") && !mItems[i].mPlayerInfoRunActivityNode.isFinish.Equals("0"))
				{
					mProgressSp.fillAmount = 0.25f;
				}
				else if(mItems[i].mPlayerInfoRunActivityNode.Id.Equals("7012") && !mItems[i].mPlayerInfoRunActivityNode.isFinish.Equals("0"))
				{
					mProgressSp.fillAmount = 0.5f;
				}
				else if(mItems[i].mPlayerInfoRunActivityNode.Id.Equals("7013") && !mItems[i].mPlayerInfoRunActivityNode.isFinish.Equals("0"))
				{
					mProgressSp.fillAmount = 0.75f;
				}
				else if(mItems[i].mPlayerInfoRunActivityNode.Id.Equals("7014") && !mItems[i].mPlayerInfoRunActivityNode.isFinish.Equals("0"))
				{
					mProgressSp.fillAmount = 1;
				}
			}
		}

		updateAwardBox();
	}

	public void updateAwardBox()
	{
		// Each award entry is paired with the activity whose key equals its AwardId. Activities
		// 7010, 7012 and 7014 drive boxes 1, 2 and 3, whose award states sit under 7101, 7102 and
		// 7103.
		foreach(DictionaryEntry dic in UIDataControl.getInstance.mRunPartyAwardTable)
		{
			UIInfo.RunPartyAwardNode node = new UIInfo.RunPartyAwardNode(dic.Value as Hashtable);
			foreach(DictionaryEntry dic2 in PlayerInfoData.getInstance.mPlayerInfoNode.activity)
			{
				if(node.AwardId.Equals(dic2.Key.ToString()))
				{
					UIInfo.PlayerInfoRunActivityNode runNode = new UIInfo.PlayerInfoRunActivityNode(dic2.Value as Hashtable);
					// The activity is not finished, so the locked box is shown and the normal one
					// hidden.
					if(runNode.isFinish.Equals("0"))
					{
						if(runNode.Id.Equals("7010"))
						{
							if(mBox1 != null)
							{
								NGUITools.SetActive(mBox1, false);
							}
							if(mBlackBox1 != null)
							{
								NGUITools.SetActive(mBlackBox1, true);
							}
						}
						else if(runNode.Id.Equals("7012"))
						{
							if(mBox2 != null)
							{
								NGUITools.SetActive(mBox2, false);
							}
							if(mBlackBox2 != null)
							{
								NGUITools.SetActive(mBlackBox2, true);
							}
						}
						else if(runNode.Id.Equals("7014"))
						{
							if(mBox3 != null)
							{
								NGUITools.SetActive(mBox3, false);
							}
							if(mBlackBox3 != null)
							{
								NGUITools.SetActive(mBlackBox3, true);
							}
						}
					}
					else
					{
						if(runNode.Id.Equals("7010"))
						{
							if(mBox1 != null)
							{
								NGUITools.SetActive(mBox1, true);
							}
							if(mBlackBox1 != null)
							{
								NGUITools.SetActive(mBlackBox1, false);
							}

							// State 0 here means the box has just become reachable. It is moved to
							// 1 in memory only, since nothing is saved in this method, and given
							// the closed sprite and a looping MHButtonAnimate, reusing an existing
							// one if present. On later refreshes the state is 1, so this branch is
							// skipped and the sprite and animation stay as they are.
							if((PlayerInfoData.getInstance.mPlayerInfoNode.runPartyAward["7101"] as Hashtable)["isFinish"].ToString().Equals("0"))
							{
								mBox1Bg.spriteName = "box1";
								mBox1Bg.MakePixelPerfect();

								(PlayerInfoData.getInstance.mPlayerInfoNode.runPartyAward["7101"] as Hashtable)["isFinish"] = "1";
								
								MHButtonAnimate tmpScript = null;
								
								if(mBox1.GetComponent<MHButtonAnimate>() != null)
								{
									tmpScript = mBox1.GetComponent<MHButtonAnimate>();
								}
								else
								{
									tmpScript = mBox1.AddComponent<MHButtonAnimate>();
								}
								
								tmpScript.mInterval = 1.0f;
								tmpScript.mDuration = 0.4f;
								tmpScript.mIsLoop = true;
							}
							else if((PlayerInfoData.getInstance.mPlayerInfoNode.runPartyAward["7101"] as Hashtable)["isFinish"].ToString().Equals("2"))
							{
								mBox1Bg.spriteName = "box1_open";
								mBox1Bg.MakePixelPerfect();
							}
						}
						else if(runNode.Id.Equals("7012"))
						{
							if(mBox2 != null)
							{
								NGUITools.SetActive(mBox2, true);
							}
							if(mBlackBox2 != null)
							{
								NGUITools.SetActive(mBlackBox2, false);
							}
							
							// Same steps as box 1, for award 7102.
							if((PlayerInfoData.getInstance.mPlayerInfoNode.runPartyAward["7102"] as Hashtable)["isFinish"].ToString().Equals("0"))
							{
								mBox2Bg.spriteName = "box2";
								mBox2Bg.MakePixelPerfect();
								
								(PlayerInfoData.getInstance.mPlayerInfoNode.runPartyAward["7102"] as Hashtable)["isFinish"] = "1";
								
								MHButtonAnimate tmpScript = null;
								
								if(mBox2.GetComponent<MHButtonAnimate>() != null)
								{
									tmpScript = mBox2.GetComponent<MHButtonAnimate>();
								}
								else
								{
									tmpScript = mBox2.AddComponent<MHButtonAnimate>();
								}
								
								tmpScript.mInterval = 1.0f;
								tmpScript.mDuration = 0.4f;
								tmpScript.mIsLoop = true;
							}
							else if((PlayerInfoData.getInstance.mPlayerInfoNode.runPartyAward["7102"] as Hashtable)["isFinish"].ToString().Equals("2"))
							{
								mBox2Bg.spriteName = "box2_open";
								mBox2Bg.MakePixelPerfect();
							}
						}
						else if(runNode.Id.Equals("7014"))
						{
							if(mBox3 != null)
							{
								NGUITools.SetActive(mBox3, true);
							}
							if(mBlackBox3 != null)
							{
								NGUITools.SetActive(mBlackBox3, false);
							}
							
							// Same steps as box 1, for award 7103.
							if((PlayerInfoData.getInstance.mPlayerInfoNode.runPartyAward["7103"] as Hashtable)["isFinish"].ToString().Equals("0"))
							{
								mBox3Bg.spriteName = "box3";
								mBox3Bg.MakePixelPerfect();
								
								(PlayerInfoData.getInstance.mPlayerInfoNode.runPartyAward["7103"] as Hashtable)["isFinish"] = "1";
								
								MHButtonAnimate tmpScript = null;
								
								if(mBox3.GetComponent<MHButtonAnimate>() != null)
								{
									tmpScript = mBox3.GetComponent<MHButtonAnimate>();
								}
								else
								{
									tmpScript = mBox3.AddComponent<MHButtonAnimate>();
								}
								
								tmpScript.mInterval = 1.0f;
								tmpScript.mDuration = 0.4f;
								tmpScript.mIsLoop = true;
							}
							else if((PlayerInfoData.getInstance.mPlayerInfoNode.runPartyAward["7103"] as Hashtable)["isFinish"].ToString().Equals("2"))
							{
								mBox3Bg.spriteName = "box3_open";
								mBox3Bg.MakePixelPerfect();
							}
						}
					}
				}
			}
		}
	}

	public void getBoxAward(GameObject _obj)
	{
		// Names other than the six checked below fall back to 7101.
		string tmpId = "7101";
		
		//设置不同的宝箱实例
		if(_obj.name.Equals("BlackBox1") || _obj.name.Equals("Box1"))
		{
			tmpId = "7101";
		}
		else if(_obj.name.Equals("BlackBox2") || _obj.name.Equals("Box2"))
		{
			tmpId = "7102";
		}
		else if(_obj.name.Equals("BlackBox3") || _obj.name.Equals("Box3"))
		{
			tmpId = "7103";
		}
		
		UIInfo.PlayerInfoRunPartyAwardNode boxNode = new UIInfo.PlayerInfoRunPartyAwardNode(PlayerInfoData.getInstance.mPlayerInfoNode.runPartyAward[tmpId] as Hashtable);
		
		//0：未完成，1：未领取，2：已领取
		if(boxNode.isFinish.Equals("0"))
		{
			// Cancelling first restarts the two-second hide timer on repeated taps, so an earlier
			// timer cannot hide the new tip early.
			CancelInvoke("disableBoxTips");
			
			if(mBoxTips != null)
			{
				NGUITools.SetActive(mBoxTips, true);
				// The tip moves to the tapped box's x position and keeps its own y.
				mBoxTips.transform.localPosition = new Vector3(_obj.transform.localPosition.x, mBoxTips.transform.localPosition.y, 0);
				mBoxTipsLab.text = "通过更多关卡方可领取";
			}
			
			Invoke("disableBoxTips", 2);
		}
		else if(boxNode.isFinish.Equals("1"))
		{
			//0：未完成，1：未领取，2：已领取
			(PlayerInfoData.getInstance.mPlayerInfoNode.runPartyAward[tmpId] as Hashtable)["isFinish"] = "2";
			
			// The claim was marked above, before any reward is added. The reward list comes from
			// the award table under the same id.
			UIInfo.RunPartyAwardNode awardNode = new UIInfo.RunPartyAwardNode(UIDataControl.getInstance.mRunPartyAwardTable[tmpId] as Hashtable);
			
			int awardCount = awardNode.Award.Count;
			
			string tips = "领取奖励";
			
			//初始化每个礼品的样式和数量
			for(int i=0;i<awardCount;i++)
			{
				UIInfo.TaskScoreAwardNode tmpAwardNode = new UIInfo.TaskScoreAwardNode(awardNode.Award[i] as Hashtable);
				
				if(tmpAwardNode.Type.Equals("翅膀碎片"))
				{
					// Random.Range with ints excludes the upper bound, so 0 to 99 are drawn, and a
					// value below 50 goes to angelWings half the time.
					int indexNum = Random.Range(0, 100);
					
					if(indexNum < 50)
					{
						// Counts are stored as strings, so each is parsed, added to and stored
						// back. For example, "3" plus a Number of "2" gives "5". int.Parse throws
						// on text that is not a number.
						PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(tmpAwardNode.Number));
						tips = tips + "，[d9d919]天使碎片*"+tmpAwardNode.Number;
					}
					else
					{
						PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + int.Parse(tmpAwardNode.Number));
						tips = tips + "，[d9d919]恶魔碎片*"+tmpAwardNode.Number;
					}
				}
				else if(tmpAwardNode.Type.Equals("随机道具"))
				{
					tips = tips + "，[d9d919]"+tmpAwardNode.Type + "*"+tmpAwardNode.Number;
					
					// Draws 0, 1 or 2, which picks prop 1000, 1001 or 1002 with equal chance. The
					// tip shows the type but not which prop was chosen.
					int randomItem = Random.Range(0,3);
					
					if(randomItem == 0)
					{
						int count = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"].ToString());
						(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"] = string.Empty + (count + int.Parse(tmpAwardNode.Number));
					}
					else if(randomItem == 1)
					{
						int count = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"].ToString());
						(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"] = string.Empty + (count + int.Parse(tmpAwardNode.Number));
					}
					else
					{
						int count = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"].ToString());
						(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"] = string.Empty + (count + int.Parse(tmpAwardNode.Number));
					}
				}
				else if(tmpAwardNode.Type.Equals("补签卡"))
				{
					tips = tips + "，[d9d919]"+tmpAwardNode.Type + "*"+tmpAwardNode.Number;
					PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + int.Parse(tmpAwardNode.Number));
				}
				else if(tmpAwardNode.Type.Equals("复活币"))
				{
					tips = tips + "，[d9d919]"+tmpAwardNode.Type + "*"+tmpAwardNode.Number;
					PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + int.Parse(tmpAwardNode.Number));
				}
			}
			
			// Removes the claimable animation and any scale tween, then resets the scale, because
			// the removed animation may have left the box scaled.
			if(_obj.GetComponent<MHButtonAnimate>() != null)
			{
				Destroy(_obj.GetComponent<MHButtonAnimate>());
			}
			
			if(_obj.GetComponent<TweenScale>() != null)
			{
				Destroy(_obj.GetComponent<TweenScale>());
			}
			
			_obj.transform.localScale = new Vector3(1, 1, 1);

			MHUIManager.mSharedInstance.showRewardsTips ("[00ff00]" + tips + "！", true, 500);
			// The tips rise and fade out. The callback name passed matches the destory method
			// below, which hides the tips.
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, 0, -20), new Vector3(0, 20, -20), 3);
			MHAnimate.fadeTo (MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 4);
			MHAnimate.fadeTo (MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3);

			// Only the Box objects switch sprite here. A BlackBox tap leaves its sprite to the
			// next updateAwardBox.
			if(_obj.name.Equals("Box1"))
			{
				mBox1Bg.spriteName = "box1_open";
				mBox1Bg.MakePixelPerfect();
			}
			else if(_obj.name.Equals("Box2"))
			{
				mBox2Bg.spriteName = "box2_open";
				mBox2Bg.MakePixelPerfect();
			}
			else if(_obj.name.Equals("Box3"))
			{
				mBox3Bg.spriteName = "box3_open";
				mBox3Bg.MakePixelPerfect();
			}
			
			// One save covers both the claimed state and the granted rewards.
			PlayerInfoData.getInstance.savePlayerInfo();
			mGoldNumLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
		}
		else if(boxNode.isFinish.Equals("2"))
		{
			CancelInvoke("disableBoxTips");
			
			if(mBoxTips != null)
			{
				NGUITools.SetActive(mBoxTips, true);
				mBoxTips.transform.localPosition = new Vector3(_obj.transform.localPosition.x, mBoxTips.transform.localPosition.y, 0);
				mBoxTipsLab.text = "已经领取该奖励";
			}
			
			Invoke("disableBoxTips", 2);
		}
	}

	public void destory()
	{
		// Hides the rewards tip. This method's name is the callback string given to fadeTo in
		// getBoxAward.
		MHUIManager.mSharedInstance.showRewardsTips("", false, 320);
	}

	public void disableBoxTips()
	{
		if(mBoxTips != null)
		{
			NGUITools.SetActive(mBoxTips, false);
		}
	}

	public void back()
	{
		// The select state is set before the views are swapped.
		MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.LoginView;
		MHUIManager.mSharedInstance.showRunPartyView(false);
		MHUIManager.mSharedInstance.showLoginView(true);
	}

	public void sendToUserCommand()
	{
		// This is empty on first run. receiveFromUserCommand stores the access key the server
		// returns.
		string account = PlayerPrefs.GetString("only_user_id", string.Empty);
		com.cysato.game.balala3d.protoc.RequestCommand requestCommand = new com.cysato.game.balala3d.protoc.RequestCommand();
		
		// role_id is parsed from characterID, which throws if it is not a number.
		com.cysato.game.balala3d.protoc.Header header = new com.cysato.game.balala3d.protoc.Header{
			access_key = account,
			role_id = int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.characterID),
			channel = MHConstant.mUMENG_APP_CHANNEL
		};
		
		requestCommand.header = header;
		
		byte[] data = MHTool.protobufEncode<com.cysato.game.balala3d.protoc.RequestCommand>(requestCommand);
		
		// The request also receives the message decoded back from the encoded bytes.
		com.cysato.game.balala3d.protoc.RequestCommand requestCommand1 = MHTool.protobufDecode<com.cysato.game.balala3d.protoc.RequestCommand>(data);

		// Queues the HTTP request, with this method and receiveFromUserCommand passed as its
		// handlers.
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<com.cysato.game.balala3d.protoc.RequestCommand, com.cysato.game.balala3d.protoc.ResponseQueryCheck>(data,this,this.sendToUserCommand
		                                                                                                                                                                                  ,this.receiveFromUserCommand
		                                                                                                                                                                                  ,MHConstant.mSERVER_URL
		                                                                                                                                                                                  ,SendPro.mLOGIN_COMMAND_ID
		                                                                                                                                                                                  ,false,requestCommand1));
		
		// The loading spinner is keyed by the command id and removed with the same key in
		// receiveFromUserCommand.
		RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mLOGIN_COMMAND_ID, new Vector3(0, 0, 0));
	}

	public void receiveFromUserCommand(object _object)
	{
		com.cysato.game.balala3d.protoc.ResponseQueryCheck responseQueryCheck = _object as com.cysato.game.balala3d.protoc.ResponseQueryCheck;
		// The check info is kept on MHUIManager for other views.
		MHUIManager.mSharedInstance.mCheckInfo = responseQueryCheck.checkComand.checkInfo;
		
		// The day flag and account key come from the header GameController holds, not from the
		// response object.
		com.cysato.game.balala3d.protoc.Header GHeader = GameController.SharedInstance.mHeader as com.cysato.game.balala3d.protoc.Header;
		
		TaskFactory.getInstance.mIsANewDay = GHeader.is_new_day;
		
		PlayerPrefs.SetString("only_user_id", GHeader.access_key);
		// On a new day the double-coin marker is shown and doubleCoinOnce is set to "2". Later
		// replies the same day then keep the marker visible through the next branch. Two
		// PlayerPrefs flags are also reset to 1.
		if(TaskFactory.getInstance.mIsANewDay)
		{
			NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mDoubelCoinObj, true);
			PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoinOnce = "2";
			PlayerPrefs.SetInt("shouchongdalibao", 1);
			PlayerPrefs.SetInt("everydayTask_luckyCount", 1);
			
			// Tasks are re-initialised before the day's progress updates are applied to them.
			TaskControl.getInstance.init();
			
			TaskControl.getInstance.updateTask(TaskInfo.Category.Activity, "43", 1);
			TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, "49", GameController.SharedInstance.mUserCommand.userInfo.total_days);
			TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "43", GameController.SharedInstance.mUserCommand.userInfo.total_days);
		}
		else if(PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoinOnce.Equals("2"))
		{
			NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mDoubelCoinObj, true);
		}
		else
		{
			NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mDoubelCoinObj, false);
		}
		MHUIManager.mSharedInstance.mLoginView.updateTips();
		
		// updateView runs last, after the spinner is removed and the login view and task data are
		// updated.
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mLOGIN_COMMAND_ID);
		updateView();
	}
}
