/*
 * Grants a weighted random reward, scaled by a count of 1 to 3, and shows a matching sprite. init
 * picks one of the seven Reward entries of activity "1005", multiplies its Number by the count,
 * adds it to the matching player field and saves. close hides this dialog and hands the same
 * reward node to the egg frenzy view with 10.
 */
using System;
using System.Collections;
using UnityEngine;

public class MHUIQRJDialog : MHGameObject
{
	public GameObject mMiddlePanel;

	private UIInfo.EggFrenzyNode mEggFrenzyNode;

	public UISprite mSp;

	public MHUIQRJDialog()
	{
	}

	public void close()
	{
		// Uses the node set by init, so init must run before close.
		MHUIManager.mSharedInstance.showQRJDialog(false, 0);
		MHUIManager.mSharedInstance.showEggFrenzyShow(true);
		MHUIManager.mSharedInstance.mEggFrenzyShow.init(10, this.mEggFrenzyNode);
	}

	public void init(int _xiguaCount)
	{
		// Counts outside 1 to 3 show xigua_1, but the raw count still multiplies the reward below,
		// so 0 grants nothing and 5 grants five times.
		switch (_xiguaCount)
		{
			case 1:
			{
				this.mSp.spriteName = "xigua_1";
				break;
			}
			case 2:
			{
				this.mSp.spriteName = "xigua_2";
				break;
			}
			case 3:
			{
				this.mSp.spriteName = "xigua_3";
				break;
			}
			default:
			{
				this.mSp.spriteName = "xigua_1";
				break;
			}
		}
		this.mSp.MakePixelPerfect();
		ArrayList rewards = (UIDataControl.getInstance.mActivityTable["1005"] as Hashtable)["Reward"] as ArrayList;
		// Chance is a fraction scaled to a percent, so 0.3 becomes 30.
		float chance0 = float.Parse((rewards[0] as Hashtable)["Chance"].ToString()) * 100f;
		float chance1 = float.Parse((rewards[1] as Hashtable)["Chance"].ToString()) * 100f;
		float chance2 = float.Parse((rewards[2] as Hashtable)["Chance"].ToString()) * 100f;
		float chance3 = float.Parse((rewards[3] as Hashtable)["Chance"].ToString()) * 100f;
		float chance4 = float.Parse((rewards[4] as Hashtable)["Chance"].ToString()) * 100f;
		float chance5 = float.Parse((rewards[5] as Hashtable)["Chance"].ToString()) * 100f;
		float chance6 = float.Parse((rewards[6] as Hashtable)["Chance"].ToString()) * 100f;
		// Range(0, 100) yields 0 to 99. Each branch checks a cumulative band; with chances 30 and
		// 20, a roll of 45 falls in 30 to 50 and picks entry 1. Any roll at or above the sum of
		// the first six chances picks entry 6.
		int roll = UnityEngine.Random.Range(0, 100);
		if (roll >= 0 && (float)roll < chance0)
		{
			this.mEggFrenzyNode = new UIInfo.EggFrenzyNode(rewards[0] as Hashtable);
		}
		else if ((float)roll >= chance0 && (float)roll < chance0 + chance1)
		{
			this.mEggFrenzyNode = new UIInfo.EggFrenzyNode(rewards[1] as Hashtable);
		}
		else if ((float)roll >= chance0 + chance1 && (float)roll < (chance0 + chance1) + chance2)
		{
			this.mEggFrenzyNode = new UIInfo.EggFrenzyNode(rewards[2] as Hashtable);
		}
		else if ((float)roll >= (chance0 + chance1) + chance2 && (float)roll < ((chance0 + chance1) + chance2) + chance3)
		{
			this.mEggFrenzyNode = new UIInfo.EggFrenzyNode(rewards[3] as Hashtable);
		}
		else if ((float)roll >= ((chance0 + chance1) + chance2) + chance3 && (float)roll < (((chance0 + chance1) + chance2) + chance3) + chance4)
		{
			this.mEggFrenzyNode = new UIInfo.EggFrenzyNode(rewards[4] as Hashtable);
		}
		else if ((float)roll >= (((chance0 + chance1) + chance2) + chance3) + chance4 && (float)roll < ((((chance0 + chance1) + chance2) + chance3) + chance4) + chance5)
		{
			this.mEggFrenzyNode = new UIInfo.EggFrenzyNode(rewards[5] as Hashtable);
		}
		else
		{
			this.mEggFrenzyNode = new UIInfo.EggFrenzyNode(rewards[6] as Hashtable);
		}
		// Number is kept as a string; "50" with a count of 3 becomes "150".
		this.mEggFrenzyNode.Number = string.Empty + int.Parse(this.mEggFrenzyNode.Number) * _xiguaCount;
		// A type matching no case grants nothing, but the save still runs. The gold case also
		// refreshes the activity view's coin label.
		switch (this.mEggFrenzyNode.Type)
		{
			case "金币":
			{
				PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(this.mEggFrenzyNode.Number));
				MHUIManager.mSharedInstance.mActivityView.mCoinLabel.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
				break;
			}
			case "补签卡":
			{
				PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + int.Parse(this.mEggFrenzyNode.Number));
				break;
			}
			case "随机起始道具":
			{
				// Rolls 0 to 39 give index 0, 40 to 74 give 1, and 75 to 99 give 2, so 40%, 35%
				// and 25%, making prop ids "1000", "1001" or "1002".
				int propRoll = UnityEngine.Random.Range(0, 100);
				int propIndex = 0;
				if (propRoll >= 40)
				{
					if (propRoll < 40 || propRoll >= 75)
					{
						propIndex = 2;
					}
					else
					{
						propIndex = 1;
					}
				}
				else
				{
					propIndex = 0;
				}
				string propId = string.Concat("100", propIndex);
				(PlayerInfoData.getInstance.mPlayerInfoNode.prop[propId] as Hashtable)["Number"] = string.Empty + (int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop[propId] as Hashtable)["Number"].ToString()) + int.Parse(this.mEggFrenzyNode.Number));
				break;
			}
			case "复活币":
			{
				PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + int.Parse(this.mEggFrenzyNode.Number));
				break;
			}
			case "天使碎片":
			{
				PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(this.mEggFrenzyNode.Number));
				break;
			}
			case "恶魔碎片":
			{
				PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + int.Parse(this.mEggFrenzyNode.Number));
				break;
			}
		}
		// The reward is granted and saved here in init, before close displays it.
		PlayerInfoData.getInstance.savePlayerInfo();
	}

	private void OnEnable()
	{
		MHAnimate.scaleTo(this.mMiddlePanel, null, string.Empty, new Vector3(0.8f, 0.8f, 1f), new Vector3(1f, 1f, 1f), 0.5f, UITweener.Method.BounceIn);
	}
}
