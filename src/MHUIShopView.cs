/*
 * Drives the shop panel, which has a gold tab and a prop tab. Opening code picks the tab with
 * showGoldView or showPropView and fills the gold items with InitShowGold. OnEnable refreshes the
 * gold label and restarts the hint animation each time the panel appears. Leaving goes through
 * doBack, which reads MHUIManager's mUISelectState, set by whoever opened the shop, to decide
 * which view to return to; on Android the back key takes the same path from Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MHUIShopView : MHGameObject
{
    public GameObject mGoldView;
    public UICheckbox mGoldBtn;
    public UICheckbox mPropBtn;
    public UILabel mGoldNum;

    public UICheckbox mCheckbox;
    public UICheckbox mCheckBox2;
    public MHUIStorePropView mPropView;
    public GameObject mTipsObj;
    /// <summary>
    /// Gold item widgets, matched by index to the GoldStore rows; there must be at least as many
    /// widgets as rows.
    /// </summary>
    public List<GameObject> mGoldItems = new List<GameObject>();
    private MHUISwfLoad mSwfLoad;

    /// <summary>
    /// Adds the blinking effect child only once, since mSwfLoad is null only before it is first
    /// created.
    /// </summary>
    void Start()
    {
        if (mSwfLoad == null)
        {
            mSwfLoad = MHWidget.addChild<MHUISwfLoad>(this.gameObject);
            mSwfLoad.name = "starblink";
            mSwfLoad.transform.localPosition = new Vector3(48f, 507f, -5);
            mSwfLoad.loadStartblink();
        }
    }

    /// <summary>
    /// The hardware back key on Android reaches the same doBack as the on-screen button.
    /// </summary>
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                back();
            }
        }
    }

    void OnEnable()
    {
        mGoldNum.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;

        //可点的提示动画
        if (mTipsObj != null)
        {
            // Moves the hint 14 units, from y 7 to y -7 and back, each leg over one second,
            // restarting on every enable.
            MHAnimate.moveTo(mTipsObj, null, string.Empty, new Vector3(0, 7, 0), new Vector3(0, -7, 0), 1, UITweener.Method.Linear, UITweener.Style.PingPong);
        }
    }

    void OnDisable()
    {

    }

    /// <summary>
    /// Reads the GoldStore list from the normal store table and hands row i to widget i; a shorter
    /// widget list throws, and a longer one leaves the extra widgets untouched.
    /// </summary>
    public void InitShowGold()
    {
        ArrayList mGoldStoreTable = UIDataControl.getInstance.mStoreInfoNormalTable["GoldStore"] as ArrayList;
        int mGoldLength = mGoldStoreTable.Count;
        for (int i = 0; i < mGoldLength; i++)
        {
            UIInfo.GoldStoreItemNode mGoldStoreItem = new UIInfo.GoldStoreItemNode(mGoldStoreTable[i] as Hashtable);
            mGoldItems[i].GetComponent<GoldConfigurationShow>().InitShowItems(mGoldStoreItem);
        }
    }

    /// <summary>
    /// Tabs switch only when both views are assigned, but the checkbox is set either way.
    /// </summary>
    public void showGoldView()
    {
        if (mGoldView != null && mPropView != null)
        {
            NGUITools.SetActive(mPropView.gameObject, false);
            NGUITools.SetActive(mGoldView, true);
        }

        mCheckbox.isChecked = true;
    }

    /// <summary>
    /// Unlike showGoldView, nothing is null-checked here, and the prop view is initialised again on
    /// every call.
    /// </summary>
    public void showPropView()
    {
        NGUITools.SetActive(mGoldView, false);
        NGUITools.SetActive(mPropView.gameObject, true);
        mPropView.initView();
        mCheckBox2.isChecked = true;
    }

    public void back()
    {
        doBack();
    }

    /// <summary>
    /// Returns to the view that opened the shop. ShopView and unknown states set the state to
    /// LoginView before showing login; UsePropView, SettingView and SettlementView do nothing, so
    /// the shop stays open.
    /// </summary>
    public void doBack()
    {
        switch (MHUIManager.mSharedInstance.mUISelectState)
        {
            case MHUIManager.UISelectState.ActivityView:
                MHUIManager.mSharedInstance.showShopView(false);
                MHUIManager.mSharedInstance.showActivityView(true);
                MHUIManager.mSharedInstance.mActivityView.showTurnoverActivity();
                break;
            case MHUIManager.UISelectState.ChooseView:
                MHUIManager.mSharedInstance.showShopView(false);
                MHUIManager.mSharedInstance.showChooseView(true);
                MHUIManager.mSharedInstance.mChooseView.initView();
                break;
            case MHUIManager.UISelectState.UsePropView:
                break;
            case MHUIManager.UISelectState.IntensifyView:
                MHUIManager.mSharedInstance.showShopView(false);
                MHUIManager.mSharedInstance.showIntensifyView(true);
                // Uses the choose view's current character, not the player's saved characterID.
                MHUIManager.mSharedInstance.mIntensifyView.initView(MHUIManager.mSharedInstance.mChooseView.mCurrentCharacterID);
                break;
            case MHUIManager.UISelectState.LoginView:
                MHUIManager.mSharedInstance.showShopView(false);
                MHUIManager.mSharedInstance.showLoginView(true);
                break;
            case MHUIManager.UISelectState.SettingView:
                break;
            case MHUIManager.UISelectState.SettlementView:
                break;
            case MHUIManager.UISelectState.ShopView:
                MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.LoginView;
                MHUIManager.mSharedInstance.showShopView(false);
                MHUIManager.mSharedInstance.showLoginView(true);
                break;
            // Shows the login view and then opens the sign view over it.
            case MHUIManager.UISelectState.SignView:
                MHUIManager.mSharedInstance.showShopView(false);
                MHUIManager.mSharedInstance.showLoginView(true);
                MHUIManager.mSharedInstance.showSignView(true);
                MHUIManager.mSharedInstance.mSignView.initView();
                break;
            case MHUIManager.UISelectState.TaskView:
                MHUIManager.mSharedInstance.showShopView(false);
                MHUIManager.mSharedInstance.showTaskView(true);
                MHUIManager.mSharedInstance.mTaskView.ShowIntegralTaskView();
                break;
            case MHUIManager.UISelectState.NightSkyKitView:
                MHUIManager.mSharedInstance.showShopView(false);
                MHUIManager.mSharedInstance.showNightSkyKitView(true);
                MHUIManager.mSharedInstance.mNightSkyKitView.init();
                break;
            case MHUIManager.UISelectState.LuckTurnTableView:
                MHUIManager.mSharedInstance.showShopView(false);
                MHUIManager.mSharedInstance.showLuckTurnTableView(true);
                break;
            case MHUIManager.UISelectState.EggFrenzyView:
                MHUIManager.mSharedInstance.showShopView(false);
                MHUIManager.mSharedInstance.showEggFrenzyView(true);
                break;
            default:
                MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.LoginView;
                MHUIManager.mSharedInstance.showShopView(false);
                MHUIManager.mSharedInstance.showLoginView(true);
                break;
        }
    }
}
