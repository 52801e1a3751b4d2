/*
 * Shows and grants a rank reward from local offline configuration, chosen by ranking type and
 * position. init maps the type and rank to a reward table entry, sets the icon and amount, and
 * keeps both inputs for getAward. getAward sends a claim request built from those inputs.
 * receiveFromAward grants the reward locally, rebuilds the player's own rank info from the reply
 * and refreshes the rank view.
 */
using UnityEngine;
using System.Collections;

public class MHUIRankListAwardItem : MHGameObject
{
	public UISprite mAwardIconSp;
	public UILabel mAwardNumberLab;
	public UIInfo.RankAwardNode mRankAwardNode;

	/// <summary>
	/// These defaults are used if getAward runs before init.
	/// </summary>
	private int mRankType = 1;
	private string mRank = "3";

	public void init(int _type, string _rank)
	{
		//本地离线配置,快捷方式给的
		mRankType = _type;
		mRank = _rank;

		// Type 1 picks entries 1401 to 1403, and any other type picks 1404 to 1406. Rank "1" maps
		// to the first entry, "2" to the second, and every other rank string to the third; type 2
		// with rank "7" uses 1406.
		if(_type == 1)
		{
			//周排行榜
			if(_rank.Equals("1"))
			{
				mRankAwardNode = new UIInfo.RankAwardNode(UIDataControl.getInstance.mRankListTable["1401"] as Hashtable);
			}
			else if(_rank.Equals("2"))
			{
				mRankAwardNode = new UIInfo.RankAwardNode(UIDataControl.getInstance.mRankListTable["1402"] as Hashtable);
			}
			else
			{
				mRankAwardNode = new UIInfo.RankAwardNode(UIDataControl.getInstance.mRankListTable["1403"] as Hashtable);
			}
		}
		else
		{
			//总排行榜
			if(_rank.Equals("1"))
			{
				mRankAwardNode = new UIInfo.RankAwardNode(UIDataControl.getInstance.mRankListTable["1404"] as Hashtable);
			}
			else if(_rank.Equals("2"))
			{
				mRankAwardNode = new UIInfo.RankAwardNode(UIDataControl.getInstance.mRankListTable["1405"] as Hashtable);
			}
			else
			{
				mRankAwardNode = new UIInfo.RankAwardNode(UIDataControl.getInstance.mRankListTable["1406"] as Hashtable);
			}
		}

		// An unknown award type falls back to the gold icon, but giveAward adds nothing for it.
		if (mRankAwardNode.AwardType.Equals("GOLD")) 
		{
			mAwardIconSp.spriteName = "gold_icon";
		} 
		else if (mRankAwardNode.AwardType.Equals("FUHUOBI")) 
		{
			mAwardIconSp.spriteName = "revive_icon";
		} 
		else 
		{
			mAwardIconSp.spriteName = "gold_icon";
		}

		// A Number of "50" shows as "x50".
		mAwardNumberLab.text = "x" + mRankAwardNode.Number;
	}

	/// <summary>
	/// Adds the amount to the gold or revive-coin string field: gold "100" plus "50" gives "150".
	/// Any other type leaves the award text empty but still saves and shows the tip.
	/// </summary>
	public void giveAward()
	{
		//这里什么也不做只是给了奖励
		string award = string.Empty;

		if (mRankAwardNode.AwardType.Equals("GOLD")) 
		{
			award = "金币x" + mRankAwardNode.Number;
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(mRankAwardNode.Number));
		} 
		else if (mRankAwardNode.AwardType.Equals("FUHUOBI")) 
		{
			award = "复活币x" + mRankAwardNode.Number;
			PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + int.Parse(mRankAwardNode.Number));
		} 

		//保存一下
		PlayerInfoData.getInstance.savePlayerInfo();
		// Only the rank view's gold label is updated, even when the reward was revive coins.
		MHUIManager.mSharedInstance.mRankListView.mGoldNumLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
		MHUIManager.mSharedInstance.showRewardsTips("[FFFF00]领取[00ff00]" + award + "[FFFF00]!",true,320);
		// The tip rises over two seconds. The label fades over three and the background over two,
		// and both fades name this item and its destory method as the end callback.
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject,null,string.Empty,new Vector3(0,-10,-20),new Vector3(0,10,-20),2.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject,gameObject,"destory",new Color(1.0f,1.0f,1.0f,1.0f),new Color(1.0f,1.0f,1.0f,0.0f),3.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject,gameObject,"destory",new Color(1.0f,1.0f,1.0f,1.0f),new Color(1.0f,1.0f,1.0f,0.0f),2.0f);
	}

	public void destory()
	{
		MHUIManager.mSharedInstance.showRewardsTips(string.Empty,false,320);
	}

	/// <summary>
	/// characterID and mRank must both parse as integers, or int.Parse throws before any request is
	/// queued.
	/// </summary>
	public void getAward()
	{
		string only_user_id_str = PlayerPrefs.GetString("only_user_id",string.Empty);
		
		com.cysato.game.balala3d.protoc.RequestCommand 
		requestCommand = new com.cysato.game.balala3d.protoc.RequestCommand();
		
		com.cysato.game.balala3d.protoc.Header header = new com.cysato.game.balala3d.protoc.Header()
		{
			access_key = only_user_id_str,
			reqCode = SendPro.mRANK_AWARD_ID,
			role_id = int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.characterID),
			channel = MHConstant.mUMENG_APP_CHANNEL
		};

		com.cysato.game.balala3d.protoc.RequestAward requestAward = new com.cysato.game.balala3d.protoc.RequestAward()
		{
			rank_type = string.Empty + mRankType,
			rank = int.Parse(mRank)
		};

		requestCommand.requestAward = requestAward;
		requestCommand.header = header;
		
		byte[] pData = MHTool.protobufEncode(requestCommand);
		com.cysato.game.balala3d.protoc.RequestCommand _requestCommand = 
			MHTool.protobufDecode<com.cysato.game.balala3d.protoc.RequestCommand>(pData);
		
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<com.cysato.game.balala3d.protoc.RequestCommand,com.cysato.game.balala3d.protoc.ResponseRank>(
			pData,this,new HttpRequest.SendEvent(this.getAward),
			new HttpRequest.ReceiveEvent(this.receiveFromAward),
			MHConstant.mSERVER_URL,SendPro.mRANK_AWARD_ID,false,_requestCommand));
		
		// The spinner is attached to the rank list view, not this item. Its key is the rank award
		// id, which receiveFromAward removes.
		RotateLoadingControl.getInstance.addWithKey(MHUIManager.mSharedInstance.mRankListView.gameObject,
		                                            SendPro.mRANK_AWARD_ID,new Vector3(0,0,0));
	}

	public void receiveFromAward(object _object)
	{
		// The reward is granted first, and only then are the reply's own-rank fields read.
		giveAward();
		//成功之后重新刷新一下自己的排行
		var responseRank = _object as com.cysato.game.balala3d.protoc.ResponseRank;
		
		// All keys are distinct, so Hashtable.Add does not throw. MyRankInfo is built from this
		// table.
		Hashtable table = new Hashtable();
		table.Add("name",responseRank.selfRankInfo.name);
		table.Add("role_id",responseRank.selfRankInfo.role_id);
		table.Add("summary_best_score",responseRank.selfRankInfo.summary_best_score);
		table.Add("summary_rank",responseRank.selfRankInfo.summary_rank);
		table.Add("userid",responseRank.selfRankInfo.userid);
		table.Add("week_best_score",responseRank.selfRankInfo.week_best_score);
		table.Add("week_rank",responseRank.selfRankInfo.week_rank);
		table.Add("mySummaryAward",responseRank.selfRankInfo.mySummaryAward);
		table.Add("myWeekAward",responseRank.selfRankInfo.myWeekAward);
		
		MHUIManager.mSharedInstance.mRankListView.mMyRankInfo = new UIInfo.MyRankInfo(table);
		MHUIManager.mSharedInstance.mRankListView.checkMyView();

		RotateLoadingControl.getInstance.removeWithKey(SendPro.mRANK_AWARD_ID);
	}
}
