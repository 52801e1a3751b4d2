/*
 * Drives the home-screen activity panel. Start adds a star-blink animation child once. OnEnable
 * refreshes the coin label from the player's stored gold. The Android Escape key or back() swaps
 * this view for the login view. Opening the shop goes through the cutscene view, which is given
 * this object and the method name "openShopView" to call back. That method hides this view, shows
 * the shop's gold page and then dismisses the cutscene.
 */
using UnityEngine;

/// <summary>
/// 首页活动界面
/// </summary>
public class MHUIActivityView : MHGameObject
{
	public MHUIEggFrenzyView mEggFrenzyView;
	
	public UILabel mCoinLabel;
	
	MHUISwfLoad mSwfLoad;
	
	void Start(){
		if(mSwfLoad == null){
			mSwfLoad = MHWidget.addChild<MHUISwfLoad>(gameObject);
			mSwfLoad.name = "starblink";
			mSwfLoad.transform.localPosition = new Vector3(48f,507f,-10f);
			mSwfLoad.loadStartblink();
		}
	}
	
	void Update(){
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			back();
		}
	}
	
	//打开时执行
	void OnEnable(){
		initView();
	}
	
	void OnDisable(){
	}
	
	/// <summary>
	/// 初始化界面
	/// </summary>
	public void initView(){
		mCoinLabel.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
	}
	/// <summary>
	/// 关闭界面
	/// </summary>
	public void back(){
		MHUIManager.mSharedInstance.showActivityView(false);
		MHUIManager.mSharedInstance.showLoginView(true);
	}
	
	//活动1
	public void showTurnoverActivity(){
		if(mEggFrenzyView != null){
			// The selected-view state in the UI manager is set before the egg view is activated,
			// then showActivity runs before init.
			MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.EggFrenzyView;
			NGUITools.SetActive(mEggFrenzyView.gameObject,true);
			mEggFrenzyView.showActivity ();
			mEggFrenzyView.init ();
		}
	}
	
	public void showShopView(){
		MHUIManager.mSharedInstance.showCutscenesView(true,gameObject,"openShopView");
	}
	
	public void openShopView(){
		MHUIManager.mSharedInstance.showActivityView(false);
		MHUIManager.mSharedInstance.showShopView(true);
		MHUIManager.mSharedInstance.mShopView.showGoldView();
		MHUIManager.mSharedInstance.mShopView.InitShowGold();
		// The cutscene is closed last, after the shop is already shown, with no callback target or
		// method.
		MHUIManager.mSharedInstance.showCutscenesView(false,null,string.Empty);
	}
}
