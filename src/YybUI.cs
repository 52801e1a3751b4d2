using UnityEngine;

/// <summary>
/// QQ promo panel. Its state is PlayerPrefs "yyb_hasget": "-1" not reached yet (the login sets "2"
/// once the player has logged in on more than one day), "2" reached: the QQ number may be sent
/// through YybDialog, "1" sent.
/// </summary>
public class YybUI : MHGameObject
{
	public YybDialog mYybDialog;

	public GameObject mGetBtn;
	public GameObject mHasGetObj;
	public GameObject mUnReachObj;

	/// <summary>
	/// 初始化界面 (on showing, and by YybDialog after a send): the state's part shows and the dialog closes.
	/// </summary>
	public void init(){
		string hasget = PlayerPrefs.GetString("yyb_hasget", "-1");
		NGUITools.SetActive(mGetBtn, hasget.Equals("2"));
		NGUITools.SetActive(mHasGetObj, hasget.Equals("1"));
		NGUITools.SetActive(mUnReachObj, !hasget.Equals("1") && !hasget.Equals("2"));
		mYybDialog.gameObject.SetActive(false);
	}

	// 领取 (btn): opens the dialog for the QQ number.
	public void showDialog(){
		if(!PlayerPrefs.GetString("yyb_hasget", "-1").Equals("2")){
			return;
		}
		mYybDialog.gameObject.SetActive(true);
	}

	public void close(){
		MHUIManager.mSharedInstance.showYYBUI(false);
	}
}
