/*
 * Runs the mail window: it switches between the mailbox panel and the exchange panel, and builds
 * one row per mail from the user command data. refreshMails is called by init and, after a claim
 * reply, by each row. Every refresh destroys the existing rows before creating new ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class MHUIMailSystemView : MHGameObject
{
	public MHUIMailSystemContent mMailSystemContent;
	/// <summary>
	/// Tracks the spawned rows so the next refresh can destroy them. It is filled at runtime, so it
	/// is hidden from the Inspector.
	/// </summary>
	[HideInInspector]
	public List<GameObject> mMailItems = new List<GameObject>();
	public MHCenterScrollView mScrollView;
	public Transform mGrid;
	public BoxCollider mScrollViewBoxCollider;
	public GameObject mNoMailInfo;

	public GameObject mMiddlePanel;
	public MHUIMailExchangeView mExchangePanel;

	//按钮
	public UICheckbox mCheckBox1;
	
	/// <summary>
	/// Resets the window to its first state: content panel hidden, first tab checked, mailbox
	/// shown, then the list built.
	/// </summary>
	public void init()
	{
		if (mMailSystemContent != null) 
		{
			NGUITools.SetActive(mMailSystemContent.gameObject,false);
		}

		mCheckBox1.isChecked = true;

		mMiddlePanel.SetActive(true);
		mExchangePanel.gameObject.SetActive(false);

		refreshMails();
	}

	//邮箱
	public void showMail()
	{
		mMiddlePanel.SetActive(true);
		mExchangePanel.gameObject.SetActive(false);
	}

	//兑换码
	public void showEx()
	{
		mMiddlePanel.SetActive(false);
		mExchangePanel.gameObject.SetActive(true);

		// The exchange panel is re-initialised every time it is shown.
		mExchangePanel.init();
	}

	public void refreshMails()
	{
		//初始化调一下初始化
		for (int i = 0, count = mMailItems.Count; i < count; i ++) 
		{
			// DestroyImmediate removes the old rows within this call, so the grid and the scroll
			// view refresh below see only the new rows. Destroy would keep them until the frame
			// ends.
			DestroyImmediate(mMailItems[i]);
			mMailItems [i] = null;
		}
		
		mMailItems.Clear();

		//加载背景
		int mailCount = GameController.SharedInstance.mUserCommand.userEmailInfo.Count;

		// Dragging is enabled only from four mails up: three mails leave the collider off, and
		// four turn it on.
		if (mailCount < 4) 
		{
			mScrollViewBoxCollider.enabled = false;
		} 
		else 
		{
			mScrollViewBoxCollider.enabled = true;
		}

		if (mailCount == 0) 
		{
			//没有邮件啊!
			NGUITools.SetActive(mNoMailInfo,true);
		} 
		else 
		{
			NGUITools.SetActive(mNoMailInfo,false);

			for (int i = 0; i < mailCount; i ++) 
			{
				// The row component may sit on a child of the prefab root. Its existing node
				// receives the mail's fields, and init runs only after the row is parented under
				// the grid.
				GameObject _object = Instantiate(MHResourceCache.getInstance.objects("UI_Prefabs/MailItem")) as GameObject;
				MHUIMailSystemItem mailItem = _object.GetComponentInChildren<MHUIMailSystemItem>();
				
				mailItem.mEmailInfoNode.content = GameController.SharedInstance.mUserCommand.userEmailInfo[i].content;
				mailItem.mEmailInfoNode.email_id = GameController.SharedInstance.mUserCommand.userEmailInfo[i].email_id;
				mailItem.mEmailInfoNode.email_type = GameController.SharedInstance.mUserCommand.userEmailInfo[i].email_type;
				mailItem.mEmailInfoNode.rewardInfo = GameController.SharedInstance.mUserCommand.userEmailInfo[i].rewardInfo;
				mailItem.mEmailInfoNode.title = GameController.SharedInstance.mUserCommand.userEmailInfo[i].title;
				
				MHWidget.addChildWithPrefab(mGrid.gameObject,_object);
				_object.name = _object.name + "_" + i;
				mailItem.init();
				
				mMailItems.Add(_object);		
			}
		}

		// Recentres the scroll view after the rows change, including when the list is empty.
		mScrollView.RefreshCenterScrollView();//刷新下中心调整
	}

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

		// Unlike a row's request, this one sends an empty mail id, and its reply only removes the
		// spinner.
		com.cysato.game.balala3d.protoc.RequestAwardEmail requestAwardEmail = new com.cysato.game.balala3d.protoc.RequestAwardEmail()
		{
			email_id = string.Empty
		};

		requestCommand.header = header;
		requestCommand.requestAwardEmail = requestAwardEmail;
		
		byte[] pData = MHTool.protobufEncode(requestCommand);
		com.cysato.game.balala3d.protoc.RequestCommand _requestCommand = 
			MHTool.protobufDecode<com.cysato.game.balala3d.protoc.RequestCommand>(pData);
		
		GameController.SharedInstance.addHttpRequest(new HttpRequestPro<com.cysato.game.balala3d.protoc.RequestCommand,com.cysato.game.balala3d.protoc.ResponseAwardEmail>(
			pData,this,new HttpRequest.SendEvent(this.sendToMailCommand),
			new HttpRequest.ReceiveEvent(this.receiveFromMailCommand),
			MHConstant.mSERVER_URL,SendPro.mMAIL_COMMAND_ID,false,_requestCommand));
		
		RotateLoadingControl.getInstance.addWithKey(gameObject,SendPro.mMAIL_COMMAND_ID,new Vector3(0,0,0));
	}

	public void receiveFromMailCommand(object _object)
	{
		RotateLoadingControl.getInstance.removeWithKey(SendPro.mMAIL_COMMAND_ID);
	}

	public void close()
	{
		MHUIManager.mSharedInstance.showMailSystemView(false);
	}
}
