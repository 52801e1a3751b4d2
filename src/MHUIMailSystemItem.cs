/*
 * Builds one mail row, asks the server to claim that mail, and adds the mail's rewards to local
 * player data. init fills the title and content labels, shows either the award button or the
 * content button, and spawns one award icon per reward entry. showEmailContent hands this row's
 * mail data to the shared content panel. sendToMailCommand posts a claim request keyed by the mail
 * id and shows a loading spinner. receiveFromMailCommand either runs giveAward or shows an expiry
 * tip, then clears the spinner and rebuilds the whole mail list, which destroys and recreates this
 * row.
 */
using UnityEngine;
using System.Collections;

public class MHUIMailSystemItem : MHGameObject
{
	/// <summary>
	/// The list view must fill this before init runs. Its reward list is the same List object as
	/// the user command's entry, not a copy.
	/// </summary>
	public UIInfo.EmailInfoNode mEmailInfoNode;
	public UILabel mTitleLab;
	public UILabel mContentLab;
	public GameObject mGetAwardBtn;
	public GameObject mCheckContentBtn;

	public void init()
	{
		mTitleLab.text = mEmailInfoNode.title;
		mContentLab.text = mEmailInfoNode.content;

		// Only the exact string "1" shows the award button. Any other type shows the content
		// button.
		if (mEmailInfoNode.email_type.Equals("1")) 
		{
			//发奖励的
			NGUITools.SetActive(mGetAwardBtn,true);
			NGUITools.SetActive(mCheckContentBtn,false);
		} 
		else 
		{
			//看内容的
			NGUITools.SetActive(mGetAwardBtn,false);
			NGUITools.SetActive(mCheckContentBtn,true);	
		}

		for (int i = 0, count = mEmailInfoNode.rewardInfo.Count; i < count; i ++) 
		{
			// Each reward gets its own award icon. The reward fields are copied into the icon's
			// existing node before its init runs, so init sees them.
			GameObject _object = Instantiate(MHResourceCache.getInstance.objects("UI_Prefabs/AwardItem")) as GameObject;
			MHUIMailSystemAwardItem awardItem = _object.GetComponent<MHUIMailSystemAwardItem>();

			awardItem.mEmailRewardInfoNode.reward_type = mEmailInfoNode.rewardInfo[i].reward_type;
			awardItem.mEmailRewardInfoNode.num = mEmailInfoNode.rewardInfo[i].num;

			MHWidget.addChildWithPrefab(gameObject,_object);
			// Icons step leftward 75 units apart starting at x 150: the first sits at 150, the
			// second at 75 and the third at 0. Each icon's y is raised 10 above the prefab's
			// value.
			_object.transform.localPosition = new Vector3(150 - i * 75, _object.transform.localPosition.y + 10, _object.transform.localPosition.z);
			// Appending the index keeps sibling icon names distinct; the third icon gets "_2".
			_object.name = _object.name + "_" + i;
			awardItem.init();
		}
	}

	public void showEmailContent()
	{
		// Does nothing when the view or its content panel is absent. Otherwise the panel is
		// activated before init so it is live when filled, and it then bounces from scale 0.8 to
		// 1.0 over half a second.
		if (MHUIManager.mSharedInstance.mMailSystemView != null && MHUIManager.mSharedInstance.mMailSystemView.mMailSystemContent != null) 
		{
			NGUITools.SetActive(MHUIManager.mSharedInstance.mMailSystemView.mMailSystemContent.gameObject,true);

			MHUIManager.mSharedInstance.mMailSystemView.mMailSystemContent.mEmailInfoNode = mEmailInfoNode;
			MHUIManager.mSharedInstance.mMailSystemView.mMailSystemContent.init();
			MHAnimate.scaleTo(MHUIManager.mSharedInstance.mMailSystemView.mMailSystemContent.gameObject,
				null,string.Empty,new Vector3(0.8f,0.8f,1.0f),new Vector3(1.0f,1.0f,1.0f),0.5f,UITweener.Method.BounceIn);
		}
	}

	public void giveAward()
	{
		// Each amount is added to the matching player field, which is stored as a string: gold
		// "120" plus num "30" becomes "150". Both strings must hold integers, or int.Parse throws
		// and the remaining rewards and the save are skipped.
		for (int i = 0, count = mEmailInfoNode.rewardInfo.Count; i < count; i ++) 
		{
			UIInfo.EmailRewardInfoNode rewardInfoNode = new UIInfo.EmailRewardInfoNode();
			rewardInfoNode.reward_type = mEmailInfoNode.rewardInfo[i].reward_type;
			rewardInfoNode.num = mEmailInfoNode.rewardInfo[i].num;

			switch(rewardInfoNode.reward_type)
			{
			case "1":
				//金币
				PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + int.Parse(rewardInfoNode.num));
				break;
			case "2":
				//优乐碎片
				PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment) + int.Parse(rewardInfoNode.num));
				// The threshold is checked on the running total after the addition, so fragments
				// from earlier mails count: 10 held plus 5 received reaches 15 and sets isHad on
				// entry 5004.
				if(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment) >= 15)
				{
					(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"] as Hashtable)["isHad"] = "1";
				}
				break;
			case "3":
				//恶魔翅膀
				PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + int.Parse(rewardInfoNode.num));
				break;
			case "4":
				//红牌
				PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + int.Parse(rewardInfoNode.num));
				break;
			case "5":
				//天使翅膀
				PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + int.Parse(rewardInfoNode.num));
				break;
			// Types 6, 7 and 8 add to the Number field of prop entries 1000, 1002 and 1001, in
			// that order. Each entry must exist and hold a Hashtable.
			case "6":

				int _count6 = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"].ToString());
				(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"] = string.Empty + (_count6 + int.Parse(rewardInfoNode.num));
				break;
			case "7":
				int _count7 = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"].ToString());
				(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"] = string.Empty + (_count7 + int.Parse(rewardInfoNode.num));
				break;
			case "8":
				int _count8 = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"].ToString());
				(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"] = string.Empty + (_count8 + int.Parse(rewardInfoNode.num));
				break;
			// Unknown reward types are skipped; the save and the tip below still run.
			default:
				break;
			}
		}

		//保存一下
		PlayerInfoData.getInstance.savePlayerInfo();
		// The tip hides itself at the fades' end: this row is gone by then (refreshMails).
		MHUIManager.mSharedInstance.showRewardsTips("[FFFF00]领取成功!",true,270);
		// The tip rises from y -10 to y 10 over one second, while its label and background fade
		// out over two seconds.
		MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject,null,string.Empty,new Vector3(0,-10,-20),new Vector3(0,10,-20),1.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject,MHUIManager.mSharedInstance.mRewardsTips.gameObject,"destory",new Color(1.0f,1.0f,1.0f,1.0f),new Color(1.0f,1.0f,1.0f,0.0f),2.0f);
		MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject,MHUIManager.mSharedInstance.mRewardsTips.gameObject,"destory",new Color(1.0f,1.0f,1.0f,1.0f),new Color(1.0f,1.0f,1.0f,0.0f),2.0f);
		// The analytics event is tagged with the mail title.
		Umeng.Analytics.Event("邮件奖励领取",mEmailInfoNode.title);
	}

	/// <summary>
	/// Clears the tip text and hides it, passing the same 270 that the show calls pass.
	/// </summary>
	public void destory()
	{
		MHUIManager.mSharedInstance.showRewardsTips(string.Empty,false,270);
	}


	/// <summary>
	/// The mail id travels in the award request, and the header carries the stored user id, which
	/// is empty if none was saved. This method is registered as the send callback and
	/// receiveFromMailCommand as the receive callback.
	/// </summary>
	public void sendToMailCommand()
	{
		string only_user_id_str = PlayerPrefs.GetString("only_user_id",string.Empty);

		com.cysato.game.balala3d.protoc.RequestCommand
		requestCommand = new com.cysato.game.balala3d.protoc.RequestCommand();
		
		com.cysato.game.balala3d.protoc.Header header = new com.cysato.game.balala3d.protoc.Header()
		{
			access_key = only_user_id_str,
			channel = MHConstant.mUMENG_APP_CHANNEL
		};
		
		com.cysato.game.balala3d.protoc.RequestAwardEmail requestAwardEmail = new com.cysato.game.balala3d.protoc.RequestAwardEmail()
		{
			email_id = mEmailInfoNode.email_id
		};
		
		requestCommand.header = header;
		requestCommand.requestAwardEmail = requestAwardEmail;
		
		// The command is encoded to bytes and decoded back, and both the bytes and the decoded
		// copy are passed to the request.
		byte[] pData = MHTool.protobufEncode(requestCommand);
		com.cysato.game.balala3d.protoc.RequestCommand _requestCommand = 
			MHTool.protobufDecode<com.cysato.game.balala3d.protoc.RequestCommand>(pData);
		
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<com.cysato.game.balala3d.protoc.RequestCommand,com.cysato.game.balala3d.protoc.ResponseAwardEmail>(
			pData,this,new HttpRequest.SendEvent(this.sendToMailCommand),
			new HttpRequest.ReceiveEvent(this.receiveFromMailCommand),
			MHConstant.mSERVER_URL,SendPro.mMAIL_COMMAND_ID,false,_requestCommand));
		
		// The spinner is keyed by the mail command id, so receiveFromMailCommand can remove it
		// with the same key.
		RotateLoadingControl.getInstance.addWithKey(gameObject,SendPro.mMAIL_COMMAND_ID,new Vector3(0,0,-10));
	}

	public void receiveFromMailCommand(object _object)
	{
		var responseCommand = _object as com.cysato.game.balala3d.protoc.ResponseAwardEmail;
		
		// Code 1000 is the only result that grants rewards. Any other code shows the expiry tip
		// with the same rise and fade.
		if (responseCommand.resultCode.code == 1000) 
		{
			//兑换成功
			giveAward();
		} 
		else 
		{
			//兑换失败
			MHUIManager.mSharedInstance.showRewardsTips("[FFFF00]邮件已过期!",true,270);
			MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject,null,string.Empty,new Vector3(0,-10,-20),new Vector3(0,10,-20),1.0f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject,MHUIManager.mSharedInstance.mRewardsTips.gameObject,"destory",new Color(1.0f,1.0f,1.0f,1.0f),new Color(1.0f,1.0f,1.0f,0.0f),2.0f);
			MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject,MHUIManager.mSharedInstance.mRewardsTips.gameObject,"destory",new Color(1.0f,1.0f,1.0f,1.0f),new Color(1.0f,1.0f,1.0f,0.0f),2.0f);
		}

		RotateLoadingControl.getInstance.removeWithKey(SendPro.mMAIL_COMMAND_ID);

		// The list is rebuilt from the user command data whatever the outcome.
		MHUIManager.mSharedInstance.mMailSystemView.refreshMails();

		//刷下新邮件是不是有
		MHUIManager.mSharedInstance.mLoginView.updateTips();
	}
}
