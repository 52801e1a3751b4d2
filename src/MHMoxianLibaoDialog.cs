/*
 * Runs a gift-pack purchase dialog. While the dialog is open it shows a countdown and a pulsing
 * buy button. When a payment is confirmed it grants a fixed bundle of rewards, records the
 * purchase in PlayerPrefs and closes. buyFirstCharge picks the payment route by channel: channel
 * "0" grants at once, channel "10" first asks the server for a bill number and then checks that
 * bill after native payment, and every other channel calls the native pay with androidPaySuccess
 * as the callback. The iOS route goes through addIOSPayLoading, then iphonePaySuccess, then
 * sendToCheckIOSOrder and receiveFromCheckIOSOrder before iphoneGiveAwards runs. The order id is
 * shared between these steps in mOrder. The PlayerPrefs key "moxianlibao" (-1 when absent, 1 once
 * bought) decides whether the login view keeps its button for this pack.
 */
using System.Collections;
using UnityEngine;
using com.cysato.game.balala3d.protoc;

/// <summary>
/// Several handlers are named to native code as strings, together with this object's GameObject
/// name ("androidPaySuccess", "sendTo360Order", "sendToCheck360Order"). Renaming those methods or
/// the GameObject breaks those callbacks without a compile error.
/// </summary>
public class MHMoxianLibaoDialog : MHGameObject
{
    /// <summary>
    /// Order id for the purchase in progress. It is set from the iOS receipt string or from the
    /// server bill number. It is also the key for the order tables on MHUIManager.
    /// </summary>
    private string mOrder = string.Empty;

    public GameObject mMiddlePanel;

    public MHButtonAnimate mBuyBtnAni;

    /// <summary>
    /// True when the part of the iOS callback string after '&amp;' contains "Sandbox". It is sent
    /// to the server as sanbox_open.
    /// </summary>
    private bool mIsSanBox;

    /// <summary>
    /// Repeating 2-second task that pulses the buy button. It exists only between OnEnable and
    /// OnDisable.
    /// </summary>
    private TimerTask mTimerTask;

    public UILabel mTimeLab;

    /// <summary>
    /// Repeating 1-second countdown task. It is created only while the pack is unbought, and
    /// removed when the remaining time reaches zero or a purchase is granted.
    /// </summary>
    public TimerTask mDaojishiTask;

    public GameObject mCloseBtn;

    public GameObject mClose2Btn;

    public GameObject mClose3Btn;

    /// <summary>
    /// Reset to 0 by init.
    /// </summary>
    public int mClickCount;

    public UILabel mPriceLab;

    public UISprite mBtnSp;

    private void Start()
    {
        // A missing key returns the -1 default, which means not yet bought. Every grant path
        // writes 1 here.
        int state = PlayerPrefs.GetInt("moxianlibao", -1);
        if (state == -1 && null == this.mDaojishiTask)
        {
            // Countdown drives mTimeLab once per second for as long as the task stays registered.
            this.mDaojishiTask = new TimerTask(base.gameObject, new TimerTask.ReceiveEvent(this.Countdown), 1f, -1, null);
            TimerController.getInstance.addTimerTask(this.mDaojishiTask);
        }
        // Channels "6" and "7" get a white price label at scale 30; channel "7" also swaps the
        // buy-button sprite below. Channel "5" gets the same label style, but in init instead.
        if (MHConstant.mUMENG_APP_CHANNEL.Equals("6"))
        {
            this.mPriceLab.color = new Color(1f, 1f, 1f);
            this.mPriceLab.transform.localScale = new Vector3(30f, 30f, 1f);
        }
        else if (MHConstant.mUMENG_APP_CHANNEL.Equals("7"))
        {
            this.mPriceLab.color = new Color(1f, 1f, 1f);
            this.mPriceLab.transform.localScale = new Vector3(30f, 30f, 1f);
        }
        if (MHConstant.mUMENG_APP_CHANNEL.Equals("7"))
        {
            this.mBtnSp.spriteName = "buy_btn_3";
        }
    }

    /// <summary>
    /// Timer callback. It reads the remaining time from the login view rather than keeping its own
    /// clock, so it stays in step with that view.
    /// </summary>
    public void Countdown(object _obj)
    {
        // At zero the task unregisters itself and returns without updating the label, so the label
        // keeps its last text.
        if (MHUIManager.mSharedInstance.mLoginView.mLastTime == 0L)
        {
            if (null != this.mDaojishiTask)
            {
                TimerController.getInstance.removeTimerTask(this.mDaojishiTask);
                this.mDaojishiTask = null;
            }
            return;
        }
        // The value is multiplied by 1000 before formatting; for example, a mLastTime of 90
        // reaches remainTime as 90000.
        this.mTimeLab.text = MHTool.remainTime(MHUIManager.mSharedInstance.mLoginView.mLastTime * 1000L);
    }

    /// <summary>
    /// Shows exactly one of the three close buttons, chosen by the server header's giftSwitch: "1"
    /// shows only mClose2Btn, "2" shows only mClose3Btn, and any other value shows only mCloseBtn.
    /// A missing header or a null switch counts as any other value. Each button is null-checked, so
    /// a dialog without some of them still works.
    /// </summary>
    public void init()
    {
        Header header = GameController.SharedInstance.mHeader as Header;
        // Defaulting to an empty string lets the Equals checks below run without a null test when
        // the header or its giftSwitch is absent.
        string giftSwitch = string.Empty;
        if (header != null && null != header.giftSwitch)
        {
            giftSwitch = header.giftSwitch;
        }
        if (giftSwitch.Equals("1"))
        {
            if (this.mCloseBtn != null)
            {
                NGUITools.SetActive(this.mCloseBtn, false);
            }
            if (null != this.mClose2Btn)
            {
                NGUITools.SetActive(this.mClose2Btn, true);
            }
            if (null != this.mClose3Btn)
            {
                NGUITools.SetActive(this.mClose3Btn, false);
            }
        }
        else if (giftSwitch.Equals("2"))
        {
            if (this.mCloseBtn != null)
            {
                NGUITools.SetActive(this.mCloseBtn, false);
            }
            if (null != this.mClose2Btn)
            {
                NGUITools.SetActive(this.mClose2Btn, false);
            }
            if (null != this.mClose3Btn)
            {
                NGUITools.SetActive(this.mClose3Btn, true);
            }
        }
        else
        {
            if (this.mCloseBtn != null)
            {
                NGUITools.SetActive(this.mCloseBtn, true);
            }
            if (null != this.mClose2Btn)
            {
                NGUITools.SetActive(this.mClose2Btn, false);
            }
            if (null != this.mClose3Btn)
            {
                NGUITools.SetActive(this.mClose3Btn, false);
            }
            // The channel "5" label styling is applied only in the default close-button case.
            if (MHConstant.mUMENG_APP_CHANNEL.Equals("5"))
            {
                this.mPriceLab.color = new Color(1f, 1f, 1f);
                this.mPriceLab.transform.localScale = new Vector3(30f, 30f, 1f);
            }
        }
        this.mClickCount = 0;
    }

    /// <summary>
    /// Runs each time the dialog is shown. The middle panel bounces from 0.8 to full scale over
    /// 0.5s, and the button pulse task starts.
    /// </summary>
    private void OnEnable()
    {
        global::MHAnimate.scaleTo(this.mMiddlePanel, null, string.Empty, new Vector3(0.8f, 0.8f, 1f), new Vector3(1f, 1f, 1f), 0.5f, UITweener.Method.BounceIn);
        // The null check keeps repeated enables from registering a second pulse task. OnDisable
        // clears the field, so the next enable creates a fresh task.
        if (null == this.mTimerTask)
        {
            this.mTimerTask = new TimerTask(base.gameObject, new TimerTask.ReceiveEvent(this.updateBtnAni), 2f, -1, null);
            TimerController.getInstance.addTimerTask(this.mTimerTask);
        }
    }

    private void OnDisable()
    {
        // Unregistering here stops updateBtnAni from firing while the dialog is hidden.
        if (null != this.mTimerTask)
        {
            TimerController.getInstance.removeTimerTask(this.mTimerTask);
            this.mTimerTask = null;
        }
    }

    /// <summary>
    /// Pulse callback. It does nothing when no button animator is assigned.
    /// </summary>
    public void updateBtnAni(object _obj)
    {
        if (null != this.mBuyBtnAni)
        {
            this.mBuyBtnAni.begin();
        }
    }

    /// <summary>
    /// Buy-button handler. Channel "0" grants the rewards directly with no payment. Channel "10"
    /// goes through the bill-number flow. Every other channel uses the plain native pay call.
    /// </summary>
    public void buyFirstCharge()
    {
        if (MHConstant.mUMENG_APP_CHANNEL.Equals("0"))
        {
            this.editorPaySuccess();
            return;
        }
        if (MHConstant.mUMENG_APP_CHANNEL.Equals("10"))
        {
            // The item type comes from MHStoreList.checkItemTypes("6") cast to int. The same "6"
            // is stored as the value in the order tables when an order is checked.
            string itemType = ((int)MHStoreList.checkItemTypes("6")).ToString();
            // Two callback names are passed: sendTo360Order is called first to fetch a bill
            // number, and androidPaySuccess is the success callback.
            UnityCallAndroid.getInstance().payFor360(itemType, this.gameObject.name, "androidPaySuccess", "sendTo360Order");
        }
        else
        {
            string itemType = ((int)MHStoreList.checkItemTypes("6")).ToString();
            UnityCallAndroid.getInstance().pay(itemType, this.gameObject.name, "androidPaySuccess");
        }
    }

    /// <summary>
    /// Grants the pack without a real payment. It runs the same grant steps as androidPaySuccess,
    /// but skips the analytics call and adds a fixed 30 to the total.
    /// </summary>
    public void editorPaySuccess()
    {
        // A missing or non-positive stored total is treated as 0 before adding. A stored 12
        // becomes 42; a stored -5 becomes 30.
        float paid = PlayerPrefs.GetFloat("sms_payment", 0f);
        if (paid <= 0f)
        {
            paid = 0f;
        }
        float value = paid + 30f;
        PlayerPrefs.SetFloat("sms_payment", value);
        MHUIManager.mSharedInstance.sendToSMSPayment();
        // These lookups need the entries "5001" and "1101" to exist. A missing entry casts to
        // null, and the assignment then throws.
        Hashtable character = PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5001"] as Hashtable;
        character["isHad"] = "1";
        Hashtable wing = PlayerInfoData.getInstance.mPlayerInfoNode.wings["1101"] as Hashtable;
        wing["Have"] = "1";
        // Gold and luckyCount are stored as strings, so each is parsed, incremented and turned
        // back into a string. For example, gold "250" becomes "10250". A non-numeric value makes
        // int.Parse throw before anything is saved.
        PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 10000);
        PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount) + 2);
        // The integer Range excludes its upper bound, so 0, 1 and 2 are equally likely. Exactly
        // one of props "1000", "1001" or "1002" gains 2.
        int rewardIndex = UnityEngine.Random.Range(0, 3);
        if (rewardIndex == 0)
        {
            int count = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"] = string.Empty + (count + 2);
        }
        else if (rewardIndex == 1)
        {
            int count = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"] = string.Empty + (count + 2);
        }
        else
        {
            int count = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"] = string.Empty + (count + 2);
        }
        // Saving comes after every change, so one save persists the whole grant.
        PlayerInfoData.getInstance.savePlayerInfo();
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200f);
        // The tip slides from y -10 to y 10 over 2s. Its text fades over 3s and its background
        // over 2s, and both fades name destory on this object to be called, which hides the tip.
        global::MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, -10f, -20f), new Vector3(0f, 10f, -20f), 2f);
        global::MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, base.gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
        global::MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, base.gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
        // The flag is written and then read straight back, so the else branch runs and the
        // login-view button is hidden.
        PlayerPrefs.SetInt("moxianlibao", 1);
        int state = PlayerPrefs.GetInt("moxianlibao", -1);
        if (state == -1)
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn, true);
        }
        else
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn, false);
        }
        // Once bought, the countdown is no longer needed.
        if (null != this.mDaojishiTask)
        {
            TimerController.getInstance.removeTimerTask(this.mDaojishiTask);
            this.mDaojishiTask = null;
        }
        MHUIManager.mSharedInstance.mRankListView.mRankListMyView.updateBtn();
        // close runs after the flag is set, so it takes the path that removes the pack button and
        // re-lays the others.
        this.close();
    }

    /// <summary>
    /// Called by name from the tip fade animations. It hides the rewards tip by passing empty text
    /// with the flag off.
    /// </summary>
    public void destory()
    {
        MHUIManager.mSharedInstance.showRewardsTips(string.Empty, false, 320f);
    }

    /// <summary>
    /// Native success callback, also reached from receiveFromCheck360Order. It reports a payment of
    /// 30.0 for one unit to Umeng.GA.Pay, then grants the same bundle as editorPaySuccess. The
    /// channel string must parse as an int, or int.Parse throws before any reward is granted.
    /// </summary>
    public void androidPaySuccess()
    {
        double cash = 30.0;
        int channelId = int.Parse(MHConstant.mUMENG_APP_CHANNEL);
        string goodsId = "魔仙礼包";
        int quantity = 1;
        double price = 30.0;
        Umeng.GA.Pay(cash, channelId, goodsId, quantity, price);
        float paid = PlayerPrefs.GetFloat("sms_payment", 0f);
        if (paid <= 0f)
        {
            paid = 0f;
        }
        // cash goes from double to string to float, so 30.0 adds 30f to the stored total.
        float value = paid + float.Parse(string.Empty + cash);
        PlayerPrefs.SetFloat("sms_payment", value);
        MHUIManager.mSharedInstance.sendToSMSPayment();
        Hashtable character = PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5001"] as Hashtable;
        character["isHad"] = "1";
        Hashtable wing = PlayerInfoData.getInstance.mPlayerInfoNode.wings["1101"] as Hashtable;
        wing["Have"] = "1";
        PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 10000);
        PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount) + 2);
        int rewardIndex = UnityEngine.Random.Range(0, 3);
        if (rewardIndex == 0)
        {
            int count = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"] = string.Empty + (count + 2);
        }
        else if (rewardIndex == 1)
        {
            int count = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"] = string.Empty + (count + 2);
        }
        else
        {
            int count = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"] = string.Empty + (count + 2);
        }
        PlayerInfoData.getInstance.savePlayerInfo();
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200f);
        global::MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, -10f, -20f), new Vector3(0f, 10f, -20f), 2f);
        global::MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, base.gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
        global::MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, base.gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
        PlayerPrefs.SetInt("moxianlibao", 1);
        int state = PlayerPrefs.GetInt("moxianlibao", -1);
        if (state == -1)
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn, true);
        }
        else
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn, false);
        }
        if (null != this.mDaojishiTask)
        {
            TimerController.getInstance.removeTimerTask(this.mDaojishiTask);
            this.mDaojishiTask = null;
        }
        MHUIManager.mSharedInstance.mRankListView.mRankListMyView.updateBtn();
        this.close();
    }

    /// <summary>
    /// Native iOS success callback. It expects a string of the form "order&amp;environment". It
    /// cancels the pending 30s timeout, clears the spinner, and splits on '&amp;'. For
    /// "abc&amp;Sandbox", mOrder is "abc" and mIsSanBox is true. A string without '&amp;' has no
    /// array[1], and indexing it throws.
    /// </summary>
    public void iphonePaySuccess(string _IOSOrderId)
    {
        base.CancelInvoke("cancelIOSPay");
        RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
        string[] array = _IOSOrderId.Split(new char[]
        {
            '&'
        });
        this.mOrder = array[0];
        if (array[1].Contains("Sandbox"))
        {
            this.mIsSanBox = true;
        }
        else
        {
            this.mIsSanBox = false;
        }
        // The purchase is granted only after the server confirms the receipt in
        // receiveFromCheckIOSOrder.
        this.sendToCheckIOSOrder();
    }

    /// <summary>
    /// Timeout started by addIOSPayLoading. If no iOS result arrives within 30s, it shows the
    /// failure tip and removes the spinner. It uses z -30 where the success tip uses -20.
    /// </summary>
    public void cancelIOSPay()
    {
        base.CancelInvoke("cancelIOSPay");
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买失败！", true, 200f);
        global::MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, -10f, -30f), new Vector3(0f, 10f, -30f), 2f);
        global::MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, base.gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
        global::MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, base.gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
        RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
    }

    /// <summary>
    /// Removes any earlier timeout and spinner before adding new ones. Repeated calls therefore
    /// leave one spinner and one pending cancelIOSPay.
    /// </summary>
    public void addIOSPayLoading()
    {
        base.CancelInvoke("cancelIOSPay");
        RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
        RotateLoadingControl.getInstance.addWithKey(base.gameObject, SendPro.mIOS_PAY_ID, new Vector3(0f, 0f, -20f));
        base.Invoke("cancelIOSPay", 30f);
    }

    /// <summary>
    /// Grant step for the iOS route, reached only from the server-confirmed result. It performs the
    /// same analytics call, totals and rewards as androidPaySuccess.
    /// </summary>
    public void iphoneGiveAwards()
    {
        double cash = 30.0;
        int channelId = int.Parse(MHConstant.mUMENG_APP_CHANNEL);
        string goodsId = "魔仙礼包";
        int quantity = 1;
        double price = 30.0;
        Umeng.GA.Pay(cash, channelId, goodsId, quantity, price);
        float paid = PlayerPrefs.GetFloat("sms_payment", 0f);
        if (paid <= 0f)
        {
            paid = 0f;
        }
        float value = paid + float.Parse(string.Empty + cash);
        PlayerPrefs.SetFloat("sms_payment", value);
        MHUIManager.mSharedInstance.sendToSMSPayment();
        Hashtable character = PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5001"] as Hashtable;
        character["isHad"] = "1";
        Hashtable wing = PlayerInfoData.getInstance.mPlayerInfoNode.wings["1101"] as Hashtable;
        wing["Have"] = "1";
        PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 10000);
        PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount) + 2);
        int rewardIndex = UnityEngine.Random.Range(0, 3);
        if (rewardIndex == 0)
        {
            int count = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"] = string.Empty + (count + 2);
        }
        else if (rewardIndex == 1)
        {
            int count = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"] = string.Empty + (count + 2);
        }
        else
        {
            int count = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"] = string.Empty + (count + 2);
        }
        PlayerInfoData.getInstance.savePlayerInfo();
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200f);
        global::MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, -10f, -20f), new Vector3(0f, 10f, -20f), 2f);
        global::MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, base.gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
        global::MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, base.gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
        PlayerPrefs.SetInt("moxianlibao", 1);
        int state = PlayerPrefs.GetInt("moxianlibao", -1);
        if (state == -1)
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn, true);
        }
        else
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn, false);
        }
        if (null != this.mDaojishiTask)
        {
            TimerController.getInstance.removeTimerTask(this.mDaojishiTask);
            this.mDaojishiTask = null;
        }
        MHUIManager.mSharedInstance.mRankListView.mRankListMyView.updateBtn();
        this.close();
    }

    /// <summary>
    /// Hides the dialog. While the pack is unbought (flag -1) it leaves the login-view button
    /// visible and stops there. Once bought, it hides the button, removes it from mLibaoBtns and
    /// mBtn2Ani, and re-lays the remaining pack buttons.
    /// </summary>
    public void close()
    {
        MHUIManager.mSharedInstance.showMoxianLibaoDialog(false);
        int state = PlayerPrefs.GetInt("moxianlibao", -1);
        if (state == -1)
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn, true);
            return;
        }
        NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn, false);
        if (null != MHUIManager.mSharedInstance.mLoginView.mLibaoBtns)
        {
            MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Remove(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn);
        }
        if (null != MHUIManager.mSharedInstance.mLoginView.mBtn2Ani)
        {
            MHUIManager.mSharedInstance.mLoginView.mBtn2Ani.Remove(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn.GetComponent<MHButtonAnimate>());
        }
        int count = MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Count;
        for (int i = 0; i < count; i++)
        {
            // The remaining buttons are stacked at x 240, starting at y 200 and stepping down 100
            // per index; three buttons end at y 200, 100 and 0.
            MHUIManager.mSharedInstance.mLoginView.mLibaoBtns[i].transform.localPosition = new Vector3(240f, (float)(200 - i * 100), 0f);
        }
    }

    /// <summary>
    /// Handler for the alternate close button shown by init. It does the same steps as close.
    /// </summary>
    public void close2()
    {
        MHUIManager.mSharedInstance.showMoxianLibaoDialog(false);
        int state = PlayerPrefs.GetInt("moxianlibao", -1);
        if (state == -1)
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn, true);
            return;
        }
        NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn, false);
        if (null != MHUIManager.mSharedInstance.mLoginView.mLibaoBtns)
        {
            MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Remove(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn);
        }
        if (null != MHUIManager.mSharedInstance.mLoginView.mBtn2Ani)
        {
            MHUIManager.mSharedInstance.mLoginView.mBtn2Ani.Remove(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn.GetComponent<MHButtonAnimate>());
        }
        int count = MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Count;
        for (int i = 0; i < count; i++)
        {
            MHUIManager.mSharedInstance.mLoginView.mLibaoBtns[i].transform.localPosition = new Vector3(240f, (float)(200 - i * 100), 0f);
        }
    }

    /// <summary>
    /// Asks the server for a bill number. The request carries only a header whose access_key comes
    /// from "only_user_id", empty if never stored. It passes itself as the send event and
    /// receiveFrom360Order as the receive event. The spinner added under m360_PAY_ID is removed in
    /// receiveFrom360Order.
    /// </summary>
    public void sendTo360Order()
    {
        string userId = PlayerPrefs.GetString("only_user_id", string.Empty);
        RequestCommand requestCommand = new RequestCommand();
        Header header = new Header
        {
            access_key = userId,
            reqCode = SendPro.m360_PAY_ID,
            channel = MHConstant.mUMENG_APP_CHANNEL
        };
        requestCommand.header = header;
        byte[] buffer = MHTool.protobufEncode<RequestCommand>(requestCommand);
        // The encoded bytes are decoded again, and that copy is handed to the request alongside
        // the buffer.
        RequestCommand jsonObj = MHTool.protobufDecode<RequestCommand>(buffer);
        GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseQihooBillNo>(buffer, this, new HttpRequest.SendEvent(this.sendTo360Order), new HttpRequest.ReceiveEvent(this.receiveFrom360Order), MHConstant.mSERVER_URL, SendPro.m360_PAY_ID, true, jsonObj));
        RotateLoadingControl.getInstance.addWithKey(base.gameObject, SendPro.m360_PAY_ID, new Vector3(0f, 0f, -20f));
    }

    /// <summary>
    /// Stores the returned bill number as mOrder, then refreshes "only_user_id" from the current
    /// header's access_key. It then starts the native payment with price "30" and names
    /// sendToCheck360Order as the callback that follows payment.
    /// </summary>
    public void receiveFrom360Order(object _object)
    {
        ResponseQihooBillNo responseQihooBillNo = _object as ResponseQihooBillNo;
        this.mOrder = responseQihooBillNo.qihooBillNo;
        Header headerDef = GameController.SharedInstance.mHeader as Header;
        PlayerPrefs.SetString("only_user_id", headerDef.access_key);
        RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);
        string userId = PlayerPrefs.GetString("only_user_id", string.Empty);
        string itemType = ((int)MHStoreList.checkItemTypes("6")).ToString();
        UnityCallAndroid.getInstance().do360Pay("魔仙礼包", itemType, "30", userId, userId, this.mOrder, base.gameObject.name, "sendToCheck360Order");
    }

    /// <summary>
    /// The order is recorded in m360OrderTable with the value "6" before the status request is
    /// sent. The entry stays there until the server reports status "1".
    /// </summary>
    public void sendToCheck360Order()
    {
        MHUIManager.mSharedInstance.m360OrderTable[this.mOrder] = "6";
        string userId = PlayerPrefs.GetString("only_user_id", string.Empty);
        RequestCommand requestCommand = new RequestCommand();
        Header header = new Header
        {
            access_key = userId,
            reqCode = SendPro.m360_PAY_CHECK_ID,
            channel = MHConstant.mUMENG_APP_CHANNEL
        };
        RequestBillStatus requestBillStatus = new RequestBillStatus
        {
            billNo = this.mOrder
        };
        requestCommand.header = header;
        requestCommand.requestBillStatus = requestBillStatus;
        byte[] buffer = MHTool.protobufEncode<RequestCommand>(requestCommand);
        RequestCommand jsonObj = MHTool.protobufDecode<RequestCommand>(buffer);
        GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseBillStatus>(buffer, this, new HttpRequest.SendEvent(this.sendToCheck360Order), new HttpRequest.ReceiveEvent(this.receiveFromCheck360Order), MHConstant.mSERVER_URL, SendPro.m360_PAY_CHECK_ID, true, jsonObj));
        RotateLoadingControl.getInstance.addWithKey(base.gameObject, SendPro.m360_PAY_CHECK_ID, new Vector3(0f, 0f, -20f));
    }

    /// <summary>
    /// Only status "1" completes the purchase: it drops the order, writes the remaining table as
    /// JSON to "360_order", and grants via androidPaySuccess. Any other status keeps the entry and
    /// only clears the spinner.
    /// </summary>
    public void receiveFromCheck360Order(object _object)
    {
        ResponseBillStatus responseBillStatus = _object as ResponseBillStatus;
        switch (responseBillStatus.status)
        {
            case "1":
                {
                    MHUIManager.mSharedInstance.m360OrderTable.Remove(this.mOrder);
                    string value = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
                    PlayerPrefs.SetString("360_order", value);
                    this.androidPaySuccess();
                    break;
                }
            default:
                break;
        }
        // The spinner is removed on every path, including the grant path, which closes the dialog
        // first.
        RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_CHECK_ID);
    }

    /// <summary>
    /// Records the order in mIOSOrderTable with "6", then sends the receipt and the sandbox flag
    /// for verification. The spinner shares the mIOS_PAY_ID key with addIOSPayLoading, so one
    /// removal clears either.
    /// </summary>
    public void sendToCheckIOSOrder()
    {
        MHUIManager.mSharedInstance.mIOSOrderTable[this.mOrder] = "6";
        string userId = PlayerPrefs.GetString("only_user_id", string.Empty);
        RequestCommand requestCommand = new RequestCommand();
        Header header = new Header
        {
            access_key = userId,
            reqCode = SendPro.mIOS_PAY_ID,
            channel = MHConstant.mUMENG_APP_CHANNEL
        };
        RequestIosPayCheckCommand requestIosPayCheckCommand = new RequestIosPayCheckCommand
        {
            transactionReceipt = this.mOrder,
            sanbox_open = this.mIsSanBox
        };
        requestCommand.header = header;
        requestCommand.requestIosPayCheckCommand = requestIosPayCheckCommand;
        byte[] buffer = MHTool.protobufEncode<RequestCommand>(requestCommand);
        RequestCommand jsonObj = MHTool.protobufDecode<RequestCommand>(buffer);
        GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseIosPayCheckCommand>(buffer, this, new HttpRequest.SendEvent(this.sendToCheckIOSOrder), new HttpRequest.ReceiveEvent(this.receiveFromCheckIOSOrder), MHConstant.mSERVER_URL, SendPro.mIOS_PAY_ID, true, jsonObj));
        RotateLoadingControl.getInstance.addWithKey(base.gameObject, SendPro.mIOS_PAY_ID, new Vector3(0f, 0f, -20f));
    }

    /// <summary>
    /// Code 1000 drops the order, saves the remaining table to "ios_order" and grants the rewards.
    /// Code 1001 only shows a waiting tip and keeps the entry. Code 2001 removes the entry from the
    /// in-memory table, clears mOrder and shows a tip, without rewriting "ios_order". Any other
    /// code only clears the spinner.
    /// </summary>
    public void receiveFromCheckIOSOrder(object _object)
    {
        ResponseIosPayCheckCommand responseIosPayCheckCommand = _object as ResponseIosPayCheckCommand;
        int code = responseIosPayCheckCommand.resultCode.code;
        if (code == 1000)
        {
            MHUIManager.mSharedInstance.mIOSOrderTable.Remove(this.mOrder);
            string value = MHJson.jsonEncode(MHUIManager.mSharedInstance.mIOSOrderTable);
            PlayerPrefs.SetString("ios_order", value);
            this.iphoneGiveAwards();
        }
        else if (code == 1001)
        {
            MHUIManager.mSharedInstance.showRewardsTips("[00ff00]等待验证订单！", true, 200f);
            global::MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, -10f, -30f), new Vector3(0f, 10f, -30f), 2f);
            global::MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, base.gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
            global::MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, base.gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
        }
        else if (code == 2001)
        {
            MHUIManager.mSharedInstance.mIOSOrderTable.Remove(this.mOrder);
            this.mOrder = string.Empty;
            MHUIManager.mSharedInstance.showRewardsTips("[00ff00]商品不存在！", true, 200f);
            global::MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, -10f, -30f), new Vector3(0f, 10f, -30f), 2f);
            global::MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, base.gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f);
            global::MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, base.gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f);
        }
        RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
    }
}
