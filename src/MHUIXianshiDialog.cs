/*
 * Runs a limited-time gift-pack purchase dialog. While the "xianshigift" pref is unset it shows a
 * countdown, and it replays the buy-button animation every two seconds while visible. buy() sends
 * the purchase down a channel-specific path: a direct grant, a 360 flow (server bill number, then
 * native pay, then a server status check), or a plain native pay. iOS results arrive through
 * iphonePaySuccess and a server receipt check. Every success path adds 30 to the stored payment
 * total, grants the same rewards to the shared player data, saves it, writes "xianshigift" = 1,
 * stops the countdown and closes. mOrder carries the current order id from each request to its
 * matching response.
 */
using System;
using System.Collections;
using com.cysato.game.balala3d.protoc;
using UnityEngine;

public class MHUIXianshiDialog : MHGameObject
{
    /// <summary>
    /// Scaled from 0.8 to full size each time the dialog is enabled.
    /// </summary>
    public GameObject mMiddlePanel;
    /// <summary>
    /// Restarted every two seconds by updateBtnAni while the dialog is enabled.
    /// </summary>
    public MHButtonAnimate mBuyBtnAni;
    /// <summary>
    /// True when the second '&amp;'-separated part of the iOS result contains "Sandbox"; sent to
    /// the server as sanbox_open.
    /// </summary>
    private bool mIsSanBox;
    /// <summary>
    /// Current order id: an iOS receipt or a 360 bill number. It is the key into the UI manager's
    /// order tables, and only the 0x7d1 iOS response resets it to empty.
    /// </summary>
    private string mOrder = string.Empty;
    /// <summary>
    /// Repeating button-animation timer. It is created in OnEnable and removed in OnDisable, so at
    /// most one exists at a time.
    /// </summary>
    private TimerTask mTimerTask;
    public UILabel mTimeLab;
    /// <summary>
    /// One-second countdown timer. It is created in Start only while the gift has not been bought,
    /// and removed when the remaining time hits zero or a purchase succeeds.
    /// </summary>
    public TimerTask mDaojishiTask;
    public GameObject mCloseBtn;
    public GameObject mClose2Btn;
    public GameObject mClose3Btn;
    /// <summary>
    /// Reset to zero by init.
    /// </summary>
    public int mClickCount;

    public UILabel mPriceLab;
    public UISprite mBtnSp;
    
    private void Start()
    {
        // -1 is the default returned when the key was never written. Success paths write 1, so
        // after a purchase no countdown is started.
        var giftState = PlayerPrefs.GetInt("xianshigift", -1);
        if (giftState == -1 && mDaojishiTask == null)
        {
            // Calls Countdown at a one-second interval; the same object is later handed to
            // removeTimerTask to stop it.
            mDaojishiTask = new TimerTask(gameObject, Countdown, 1f, -1, null);
            TimerController.getInstance.addTimerTask(mDaojishiTask);
        }

        // Channels "6" and "7" restyle the price label to white at scale 30; init applies the same
        // style for channel "5", but only in its default branch.
        if (MHConstant.mUMENG_APP_CHANNEL.Equals("6"))
        {
            mPriceLab.color = new Color(1, 1, 1);
            mPriceLab.transform.localScale = new Vector3(30, 30, 1);
        }
        else if (MHConstant.mUMENG_APP_CHANNEL.Equals("7"))
        {
            mPriceLab.color = new Color(1, 1, 1);
            mPriceLab.transform.localScale = new Vector3(30, 30, 1);
        }

        // Channel "7" additionally swaps the buy button's sprite.
        if (MHConstant.mUMENG_APP_CHANNEL.Equals("7"))
        {
            mBtnSp.spriteName = "buy_btn_3";
        }
    }

    /// <summary>
    /// The remaining time lives on the login view, not here; this only formats it each tick.
    /// Seconds are multiplied by 1000L before formatting, e.g. 90 becomes 90000. At zero the timer
    /// removes itself and the label keeps its last text.
    /// </summary>
    public void Countdown(object _obj)
    {
        if (MHUIManager.mSharedInstance.mLoginView.mLastTime == 0)
        {
            if (mDaojishiTask != null)
            {
                TimerController.getInstance.removeTimerTask(mDaojishiTask);
                mDaojishiTask = null;
            }
            return;
        }
        mTimeLab.text = MHTool.remainTime(MHUIManager.mSharedInstance.mLoginView.mLastTime * 1000L);
    }

    /// <summary>
    /// Picks one of three close buttons from the header's giftSwitch: "1" shows only mClose2Btn,
    /// "2" shows only mClose3Btn, and anything else shows only mCloseBtn. A missing header or
    /// switch yields an empty string and the default case. Each button is null-checked, so any of
    /// them may be left unassigned.
    /// </summary>
    public void init()
    {
        var _header = GameController.SharedInstance.mHeader as Header;
        var str = string.Empty;
        if (_header != null && _header.giftSwitch != null)
        {
            str = _header.giftSwitch;
        }
        if (str.Equals("1"))
        {
            if (mCloseBtn != null)
            {
                NGUITools.SetActive(mCloseBtn, false);
            }
            if (mClose2Btn != null)
            {
                NGUITools.SetActive(mClose2Btn, true);
            }
            if (mClose3Btn != null)
            {
                NGUITools.SetActive(mClose3Btn, false);
            }
        }
        else if (str.Equals("2"))
        {
            if (mCloseBtn != null)
            {
                NGUITools.SetActive(mCloseBtn, false);
            }
            if (mClose2Btn != null)
            {
                NGUITools.SetActive(mClose2Btn, false);
            }
            if (mClose3Btn != null)
            {
                NGUITools.SetActive(mClose3Btn, true);
            }
        }
        else
        {
            if (mCloseBtn != null)
            {
                NGUITools.SetActive(mCloseBtn, true);
            }
            if (mClose2Btn != null)
            {
                NGUITools.SetActive(mClose2Btn, false);
            }
            if (mClose3Btn != null)
            {
                NGUITools.SetActive(mClose3Btn, false);
            }
            if (MHConstant.mUMENG_APP_CHANNEL.Equals("5"))
            {
                mPriceLab.color = new Color(1, 1, 1);
                mPriceLab.transform.localScale = new Vector3(30, 30, 1);
            }
        }
        mClickCount = 0;
    }

    private void OnEnable()
    {
        // Bounces the middle panel from 0.8 to 1.0 scale over 0.5 seconds each time the dialog
        // becomes active.
        MHAnimate.scaleTo(mMiddlePanel, null, string.Empty, new Vector3(0.8f, 0.8f, 1f), new Vector3(1f, 1f, 1f),
            0.5f, UITweener.Method.BounceIn);
        // The null guard keeps a second enable without a disable from queuing a duplicate timer.
        if (mTimerTask == null)
        {
            mTimerTask = new TimerTask(gameObject, updateBtnAni, 2f, -1, null);
            TimerController.getInstance.addTimerTask(mTimerTask);
        }
    }

    private void OnDisable()
    {
        // Pairs with OnEnable so the animation timer never outlives the visible dialog.
        if (mTimerTask != null)
        {
            TimerController.getInstance.removeTimerTask(mTimerTask);
            mTimerTask = null;
        }
    }

    public void updateBtnAni(object _obj)
    {
        if (mBuyBtnAni != null)
        {
            mBuyBtnAni.begin();
        }
    }

    //充值成功
    public void editorPaySuccess()
    {
        // A stored value at or below zero is clamped to 0 before 30 is added, e.g. -5 becomes 0
        // and then 30.
        var num = PlayerPrefs.GetFloat("sms_payment", 0);
        if (num <= 0f)
        {
            num = 0f;
        }
        var num2 = num + 30f;
        PlayerPrefs.SetFloat("sms_payment", num2);
        MHUIManager.mSharedInstance.sendToSMSPayment();
        // Rewards live as strings in Hashtables, so each count is parsed, increased and turned
        // back into a string. Character 5003 and wing 1106 are flagged as owned, gold rises by
        // 150000, and props 1000, 1001 and 1002 gain 10 each. A non-numeric value makes int.Parse
        // throw before savePlayerInfo runs.
        var playerInfo = PlayerInfoData.getInstance.mPlayerInfoNode;
        (playerInfo.characterInfo["5003"] as Hashtable)["isHad"] = "1";
        (playerInfo.wings["1106"] as Hashtable)["Have"] = "1";
        playerInfo.gold = string.Empty + (int.Parse(playerInfo.gold) + 150000);
        var prop1000 = playerInfo.prop["1000"] as Hashtable;
        prop1000["Number"] = string.Empty + (int.Parse(prop1000["Number"].ToString()) + 10);
        var prop1001 = playerInfo.prop["1001"] as Hashtable;
        prop1001["Number"] = string.Empty + (int.Parse(prop1001["Number"].ToString()) + 10);
        var prop1002 = playerInfo.prop["1002"] as Hashtable;
        prop1002["Number"] = string.Empty + (int.Parse(prop1002["Number"].ToString()) + 10);
        // Persists all the edits above in one save.
        PlayerInfoData.getInstance.savePlayerInfo();
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200f);
        // The tip rises from y -10 to 10 over 2 seconds. The label fades over 3 seconds and the
        // background over 2, and each fade names destory on this object as its callback.
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty,
            new Vector3(0f, -10f, -20f), new Vector3(0f, 10f, -20f), 2f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory",
            new Color(1, 1, 1, 1f), new Color(1, 1, 1, 0f), 3f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory",
            new Color(1, 1, 1, 1f), new Color(1, 1, 1, 0f), 2f);
        // Marks the gift as bought. The read that follows therefore returns 1, and the else branch
        // hides the login view's gift button.
        PlayerPrefs.SetInt("xianshigift", 1);
        var giftState = PlayerPrefs.GetInt("xianshigift", -1);
        if (giftState == -1)
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn, true);
        }
        else
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn, false);
        }
        if (mDaojishiTask != null)
        {
            TimerController.getInstance.removeTimerTask(mDaojishiTask);
            mDaojishiTask = null;
        }

        // Refreshes the rank list's own buttons, which may depend on the new purchase state.
        MHUIManager.mSharedInstance.mRankListView.mRankListMyView.updateBtn();

        // close runs after the pref is set, so it takes its bought branch and lays out the
        // remaining gift buttons.
        close();
    }

    public void destory()
    {
        // Target of the fade callbacks; passes false to showRewardsTips once the fade ends.
        MHUIManager.mSharedInstance.showRewardsTips(string.Empty, false, 320f);
    }

    //sdk充值成功
    public void androidPaySuccess()
    {
        // Same grant as editorPaySuccess, preceded by an analytics report of a 30-unit payment.
        // The channel string is parsed as an int for that report, so a non-numeric channel throws
        // here.
        var price = 30;
        var num = int.Parse(MHConstant.mUMENG_APP_CHANNEL);
        var eventId = "限时礼包";
        var buyItemNum = 1;
        var virtualMoney = 30;
        Umeng.GA.Pay(price, num, eventId, buyItemNum, virtualMoney);

        var num1 = PlayerPrefs.GetFloat("sms_payment", 0);
        if (num1 <= 0f)
        {
            num1 = 0f;
        }
        // The price goes through a string round trip to float, adding 30 to the stored total.
        var num2 = num1 + float.Parse(string.Empty + price);
        PlayerPrefs.SetFloat("sms_payment", num2);
        MHUIManager.mSharedInstance.sendToSMSPayment();
        var playerInfo = PlayerInfoData.getInstance.mPlayerInfoNode;
        (playerInfo.characterInfo["5003"] as Hashtable)["isHad"] = "1";
        (playerInfo.wings["1106"] as Hashtable)["Have"] = "1";
        playerInfo.gold = string.Empty + (int.Parse(playerInfo.gold) + 150000);
        var prop1000 = playerInfo.prop["1000"] as Hashtable;
        prop1000["Number"] = string.Empty + (int.Parse(prop1000["Number"].ToString()) + 10);
        var prop1001 = playerInfo.prop["1001"] as Hashtable;
        prop1001["Number"] = string.Empty + (int.Parse(prop1001["Number"].ToString()) + 10);
        var prop1002 = playerInfo.prop["1002"] as Hashtable;
        prop1002["Number"] = string.Empty + (int.Parse(prop1002["Number"].ToString()) + 10);
        PlayerInfoData.getInstance.savePlayerInfo();
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200f);
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty,
            new Vector3(0f, -10f, -20f), new Vector3(0f, 10f, -20f), 2f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory",
            new Color(1, 1, 1, 1f), new Color(1, 1, 1, 0f), 3f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory",
            new Color(1, 1, 1, 1f), new Color(1, 1, 1, 0f), 2f);
        // From here on the steps match editorPaySuccess: hide the gift button, stop the countdown,
        // refresh the rank buttons and close.
        PlayerPrefs.SetInt("xianshigift", 1);
        
        var giftState = PlayerPrefs.GetInt("xianshigift", -1);
        if (giftState == -1)
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn, true);
        }
        else
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn, false);
        }
        if (mDaojishiTask != null)
        {
            TimerController.getInstance.removeTimerTask(mDaojishiTask);
            mDaojishiTask = null;
        }

        MHUIManager.mSharedInstance.mRankListView.mRankListMyView.updateBtn();

        close();
    }

    public void buy()
    {
        // Channel "0" grants immediately without any payment call.
        if (MHConstant.mUMENG_APP_CHANNEL.Equals("0"))
        {
            editorPaySuccess();
            return;
        }
        if (MHConstant.mUMENG_APP_CHANNEL.Equals("0"))
        {
            editorPaySuccess();
        }
        else if (MHConstant.mUMENG_APP_CHANNEL.Equals("10"))
        {
            // The store item id comes from checkItemTypes("9") cast to int; "9" is also the value
            // written into the order tables for this gift.
            var id = ((int)MHStoreList.checkItemTypes("9")).ToString();
            // Passes this object's name and the method names androidPaySuccess and sendTo360Order
            // as strings, so renaming those methods breaks the callbacks.
            UnityCallAndroid.getInstance().payFor360(id, name, "androidPaySuccess", "sendTo360Order");
        }
        else
        {
            var id = ((int)MHStoreList.checkItemTypes("9")).ToString();
            // Every other channel uses the plain native pay with androidPaySuccess as the
            // string-named callback.
            UnityCallAndroid.getInstance().pay(id, name, "androidPaySuccess");
        }
    }

    public void iphonePaySuccess(string _IOSOrderId)
    {
        // Cancels the 30-second failure timeout and removes the spinner started by
        // addIOSPayLoading.
        CancelInvoke("cancelIOSPay");
        RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);

        // Expects "order&environment". Without an '&', strs[1] throws IndexOutOfRangeException.
        string[] strs = _IOSOrderId.Split('&');
        mOrder = strs[0];
        if (strs[1].Contains("Sandbox"))
        {
            mIsSanBox = true;
        }
        else
        {
            mIsSanBox = false;
        }

        // Starts the server receipt check, which records mOrder as pending first.
        sendToCheckIOSOrder();
    }

    public void cancelIOSPay()
    {
        // Runs through Invoke 30 seconds after addIOSPayLoading unless iphonePaySuccess cancels it
        // first. It shows a failure tip and drops the spinner.
        CancelInvoke("cancelIOSPay");
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买失败！", true, 200f);
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty,
            new Vector3(0f, -10f, -30f), new Vector3(0f, 10f, -30f), 2f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory",
            new Color(1, 1, 1, 1f), new Color(1, 1, 1, 0f), 3f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory",
            new Color(1, 1, 1, 1f), new Color(1, 1, 1, 0f), 2f);
        RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
    }

    public void addIOSPayLoading()
    {
        // Cancelling and removing first resets any earlier wait, so repeated calls leave one
        // spinner and one timeout.
        CancelInvoke("cancelIOSPay");
        RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
        RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0f, 0f, -20f));
        // After 30 seconds with no result, cancelIOSPay reports failure.
        Invoke("cancelIOSPay", 30);
    }

    //ios验证成功
    public void iphoneGiveAwards()
    {
        // Reached only when the iOS receipt check returns 0x3e8. The grant and analytics match
        // androidPaySuccess.
        var price = 30;
        var num = int.Parse(MHConstant.mUMENG_APP_CHANNEL);
        var eventId = "限时礼包";
        var buyItemNum = 1;
        var virtualMoney = 30;
        Umeng.GA.Pay(price, num, eventId, buyItemNum, virtualMoney);

        var num1 = PlayerPrefs.GetFloat("sms_payment", 0);
        if (num1 <= 0f)
        {
            num1 = 0f;
        }
        var num2 = num1 + float.Parse(string.Empty + price);
        PlayerPrefs.SetFloat("sms_payment", num2);
        MHUIManager.mSharedInstance.sendToSMSPayment();
        var playerInfo = PlayerInfoData.getInstance.mPlayerInfoNode;
        (playerInfo.characterInfo["5003"] as Hashtable)["isHad"] = "1";
        (playerInfo.wings["1106"] as Hashtable)["Have"] = "1";
        playerInfo.gold = string.Empty + (int.Parse(playerInfo.gold) + 150000);
        var prop1000 = playerInfo.prop["1000"] as Hashtable;
        prop1000["Number"] = string.Empty + (int.Parse(prop1000["Number"].ToString()) + 10);
        var prop1001 = playerInfo.prop["1001"] as Hashtable;
        prop1001["Number"] = string.Empty + (int.Parse(prop1001["Number"].ToString()) + 10);
        var prop1002 = playerInfo.prop["1002"] as Hashtable;
        prop1002["Number"] = string.Empty + (int.Parse(prop1002["Number"].ToString()) + 10);
        PlayerInfoData.getInstance.savePlayerInfo();
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200f);
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty,
            new Vector3(0f, -10f, -20f), new Vector3(0f, 10f, -20f), 2f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory",
            new Color(1, 1, 1, 1f), new Color(1, 1, 1, 0f), 3f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory",
            new Color(1, 1, 1, 1f), new Color(1, 1, 1, 0f), 2f);
        PlayerPrefs.SetInt("xianshigift", 1);
        var giftState = PlayerPrefs.GetInt("xianshigift", -1);
        if (giftState == -1)
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn, true);
        }
        else
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn, false);
        }
        if (mDaojishiTask != null)
        {
            TimerController.getInstance.removeTimerTask(mDaojishiTask);
            mDaojishiTask = null;
        }

        MHUIManager.mSharedInstance.mRankListView.mRankListMyView.updateBtn();

        close();
    }

    public void close()
    {
        // Hides the dialog through the UI manager, then updates the login view's gift button from
        // the pref.
        MHUIManager.mSharedInstance.showXianshiDialog(false);
        var giftState = PlayerPrefs.GetInt("xianshigift", -1);
        if (giftState == -1)
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn, true);
        }
        else
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn, false);
            // After purchase, the gift button is removed from both the button list and the
            // animation list so it is neither laid out nor animated.
            if (MHUIManager.mSharedInstance.mLoginView.mLibaoBtns != null)
            {
                MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Remove(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn);
            }
            if (MHUIManager.mSharedInstance.mLoginView.mBtn2Ani != null)
            {
                MHUIManager.mSharedInstance.mLoginView.mBtn2Ani.Remove(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn.GetComponent<MHButtonAnimate>());
            }
            //礼包贴边
            var count5 = MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Count;
            // Restacks the remaining buttons at x 240, 100 units apart from y 200: index 0 at 200,
            // 1 at 100, 2 at 0.
            for (var i = 0; i < count5; i++)
            {
                MHUIManager.mSharedInstance.mLoginView.mLibaoBtns[i].transform.localPosition = new Vector3(240, 200 - (i * 100), 0);
            }
        }
    }

    public void close2()
    {
        // Performs the same steps as close.
        MHUIManager.mSharedInstance.showXianshiDialog(false);
        var giftState = PlayerPrefs.GetInt("xianshigift", -1);
        if (giftState == -1)
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn, true);
        }
        else
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn, false);
            if (MHUIManager.mSharedInstance.mLoginView.mLibaoBtns != null)
            {
                MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Remove(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn);
            }
            if (MHUIManager.mSharedInstance.mLoginView.mBtn2Ani != null)
            {
                MHUIManager.mSharedInstance.mLoginView.mBtn2Ani.Remove(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn.GetComponent<MHButtonAnimate>());
            }
            //礼包贴边
            var count5 = MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Count;
            for (var i = 0; i < count5; i++)
            {
                MHUIManager.mSharedInstance.mLoginView.mLibaoBtns[i].transform.localPosition = new Vector3(240, 200 - (i * 100), 0);
            }
        }
    }

    public void sendTo360Order()
    {
        // The access key comes from the "only_user_id" pref; receiveFrom360Order overwrites that
        // pref with the header's key.
        var access_key = PlayerPrefs.GetString("only_user_id", string.Empty);
        var _object = new RequestCommand();
        var _object2 = new Header(){
            access_key = access_key,
            reqCode = SendPro.m360_PAY_ID,
            channel = MHConstant.mUMENG_APP_CHANNEL
        };
        _object.header = _object2;
        // The encoded bytes are sent, and a decoded copy is handed to the request alongside them.
        var data = MHTool.protobufEncode(_object);
        var item = MHTool.protobufDecode<RequestCommand>(data);
        // Queues the HTTP request with sendTo360Order and receiveFrom360Order as its callbacks and
        // the request id as its key.
        GameController.SharedInstance.addHttpRequest(
            new HttpRequestPro<RequestCommand, ResponseQihooBillNo>(data, this,
                sendTo360Order, receiveFrom360Order, MHConstant.mSERVER_URL, SendPro.m360_PAY_ID, true, item));
        // The spinner is keyed by the same request id and is removed in receiveFrom360Order.
        RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_ID, new Vector3(0f, 0f, -20f));
    }

    public void receiveFrom360Order(object _object)
    {
        var responseQihooBillNo = _object as ResponseQihooBillNo;
        // The server's bill number becomes mOrder; sendToCheck360Order later reads it back.
        mOrder = responseQihooBillNo.qihooBillNo;
        var mHeader = GameController.SharedInstance.mHeader as Header;
        PlayerPrefs.SetString("only_user_id", mHeader.access_key);
        RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);
        
        var only_user_id = PlayerPrefs.GetString("only_user_id", string.Empty);
        var id = ((int)MHStoreList.checkItemTypes("9")).ToString();
        // Starts the native 360 payment for price "30", passing the bill number and the
        // string-named callback sendToCheck360Order on this object.
        UnityCallAndroid.getInstance().do360Pay("限时礼包", id, "30", only_user_id, only_user_id, mOrder, name,
            "sendToCheck360Order");
    }

    public void sendToCheck360Order()
    {
        // Records the order as pending before the check. The entry stays until the server reports
        // status "1".
        MHUIManager.mSharedInstance.m360OrderTable[mOrder] = "9";
        var access_key = PlayerPrefs.GetString("only_user_id", string.Empty);
        var _object = new RequestCommand();
        var _object2 = new Header{
            access_key = access_key,
            reqCode = SendPro.m360_PAY_CHECK_ID,
            channel = MHConstant.mUMENG_APP_CHANNEL
        };
        // The status request carries only the bill number in mOrder.
        RequestBillStatus _object3 = new RequestBillStatus
        {
            billNo = mOrder
        };
        _object.header = _object2;
        _object.requestBillStatus = _object3;
        byte[] data = MHTool.protobufEncode<RequestCommand>(_object);
        var item = MHTool.protobufDecode<RequestCommand>(data);
        GameController.SharedInstance.addHttpRequest(
            new HttpRequestPro<RequestCommand, ResponseBillStatus>(data, this, sendToCheck360Order,
                receiveFromCheck360Order, MHConstant.mSERVER_URL, SendPro.m360_PAY_CHECK_ID, true, item));
        RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_CHECK_ID, new Vector3(0f, 0f, -20f));
    }

    public void receiveFromCheck360Order(object _object)
    {
        var responseBillStatus = _object as ResponseBillStatus;
        // Only status "1" grants the gift. The other listed statuses and any unknown value leave
        // the order pending and just clear the spinner.
        switch (responseBillStatus.status)
        {
            case "1":
                MHUIManager.mSharedInstance.m360OrderTable.Remove(mOrder);
                // Persists the shrunken pending table as JSON under "360_order".
                var str = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
                PlayerPrefs.SetString("360_order", str);
                androidPaySuccess();
                break;
            case "0":
                break;
            case "-1":
                break;
            case "-2":
                break;
            default:
                break;
        }
        RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_CHECK_ID);
    }

    public void sendToCheckIOSOrder()
    {
        // Marks the iOS receipt as pending under the same "9" value the 360 path uses.
        MHUIManager.mSharedInstance.mIOSOrderTable[mOrder] = "9";
        var access_key = PlayerPrefs.GetString("only_user_id", string.Empty);
        var _object = new RequestCommand();
        var _object2 = new Header{
            access_key = access_key,
            reqCode = SendPro.mIOS_PAY_ID,
            channel = MHConstant.mUMENG_APP_CHANNEL
        };
        // Sends the receipt from mOrder and the sandbox flag set in iphonePaySuccess.
        var requestIosPayCheckCommand = new RequestIosPayCheckCommand{
            transactionReceipt = mOrder,
            sanbox_open = mIsSanBox
        };
        _object.header = _object2;
        _object.requestIosPayCheckCommand = requestIosPayCheckCommand;
        var data = MHTool.protobufEncode(_object);
        var item = MHTool.protobufDecode<RequestCommand>(data);
        // Prints the decoded request.
        MHTool.printObject(item);
        GameController.SharedInstance.addHttpRequest(
            new HttpRequestPro<RequestCommand, ResponseIosPayCheckCommand>(data, this, sendToCheckIOSOrder,
                receiveFromCheckIOSOrder, MHConstant.mSERVER_URL, SendPro.mIOS_PAY_ID, true, item));
        // Shares the spinner key mIOS_PAY_ID with addIOSPayLoading; receiveFromCheckIOSOrder
        // removes it.
        RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0f, 0f, -20f));
    }

    public void receiveFromCheckIOSOrder(object _object)
    {
        MHTool.printObject(_object);
        var responseIosPayCheckCommand = _object as ResponseIosPayCheckCommand;
        // 0x3e8 clears the order, persists the table under "ios_order" and grants the awards.
        // 0x3e9 keeps the order pending and shows a waiting tip. 0x7d1 drops the order, empties
        // mOrder and shows a not-found tip. Any other code only clears the spinner.
        switch (responseIosPayCheckCommand.resultCode.code)
        {
            case 0x3e8:
                MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
                var str = MHJson.jsonEncode(MHUIManager.mSharedInstance.mIOSOrderTable);
                PlayerPrefs.SetString("ios_order", str);
                iphoneGiveAwards();
                break;
            case 0x3e9:
                MHUIManager.mSharedInstance.showRewardsTips("[00ff00]等待验证订单！", true, 200f);
                MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty,
                    new Vector3(0f, -10f, -30f), new Vector3(0f, 10f, -30f), 2f);
                MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory",
                    new Color(1, 1, 1, 1f), new Color(1, 1, 1, 0f), 3f);
                MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory",
                    new Color(1, 1, 1, 1f), new Color(1, 1, 1, 0f), 2f);
                break;
            case 0x7d1:
                MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
                mOrder = string.Empty;
                MHUIManager.mSharedInstance.showRewardsTips("[00ff00]商品不存在！", true, 200f);
                MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty,
                    new Vector3(0f, -10f, -30f), new Vector3(0f, 10f, -30f), 2f);
                MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory",
                    new Color(1, 1, 1, 1f), new Color(1, 1, 1, 0f), 3f);
                MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory",
                    new Color(1, 1, 1, 1f), new Color(1, 1, 1, 0f), 2f);
                break;
            default:
                break;
        }
        // Runs for every result code, so the spinner never stays after a response.
        RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
    }
}
