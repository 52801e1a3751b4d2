/*
 * Shows the new-player gift offer and carries its purchase through payment paths that depend on
 * the channel. buy picks a path from MHConstant.mUMENG_APP_CHANNEL. Channel "0" grants at once.
 * Channel "10" asks the server for a 360 bill number, pays with it, then asks the server for that
 * bill's status. Other channels call the Android pay bridge directly. editorPaySuccess,
 * androidPaySuccess and iphonePaySuccess end in the same grant: they raise the stored payment
 * total, give 8888 gold and 6 of each of three props, save, show a tip, set the "newplayergift"
 * flag and call close, which reads that flag to update the login view's gift button and the gold
 * labels.
 */
using UnityEngine;
using System.Collections;
using System;
using com.cysato.game.balala3d.protoc;
using ProtoBuf;

public class MHUINewPlayerDialog : MHGameObject
{
    /// <summary>
    /// Bill number from the 360 order response; the 360 pay call, the status check request and the
    /// pending-order table all read it, so it must be set before sendToCheck360Order runs.
    /// </summary>
    private string mOrder = string.Empty;
    public GameObject mMiddlePanel;
    public MHButtonAnimate mBuyBtnAni;
    /// <summary>
    /// Repeating timer that replays the buy button animation; non-null only while the dialog is
    /// enabled.
    /// </summary>
    private TimerTask mTimerTask;
    public GameObject mCloseBtn;
    public GameObject mClose2Btn;
    public GameObject mClose3Btn;
    public UISprite mBtnSp;

    /// <summary>
    /// Channel "7" shows a different sprite on the buy button; every other channel keeps the sprite
    /// set in the scene.
    /// </summary>
    void Start()
    {
        if (MHConstant.mUMENG_APP_CHANNEL.Equals("7"))
        {
            mBtnSp.spriteName = "buy_btn_3";
        }
    }

    public void Countdown(object _obj)
    {
    }

    /// <summary>
    /// Picks which close button to show from the header's giftSwitch: "1" shows only mClose2Btn,
    /// "2" shows only mClose3Btn, and any other value shows only mCloseBtn.
    /// </summary>
    public void init()
    {
        Header header = GameController.SharedInstance.mHeader as Header;
        // Stays empty when there is no header or no giftSwitch, so those cases fall through to the
        // default branch that shows mCloseBtn.
        string openTime = string.Empty;
        if (header != null && header.giftSwitch != null)
        {
            openTime = header.giftSwitch;
        }

        if (openTime.Equals("1"))
        {
            if (this.mCloseBtn != null)
            {
                NGUITools.SetActive(this.mCloseBtn, false);
            }

            if (this.mClose2Btn != null)
            {
                NGUITools.SetActive(this.mClose2Btn, true);
            }

            if (this.mClose3Btn != null)
            {
                NGUITools.SetActive(this.mClose3Btn, false);
            }
        }
        else if (openTime.Equals("2"))
        {
            if (this.mCloseBtn != null)
            {
                NGUITools.SetActive(this.mCloseBtn, false);
            }

            if (this.mClose2Btn != null)
            {
                NGUITools.SetActive(this.mClose2Btn, false);
            }

            if (this.mClose3Btn != null)
            {
                NGUITools.SetActive(this.mClose3Btn, true);
            }
        }
        else {
            if (this.mCloseBtn != null)
            {
                NGUITools.SetActive(this.mCloseBtn, true);
            }

            if (this.mClose2Btn != null)
            {
                NGUITools.SetActive(this.mClose2Btn, false);
            }

            if (this.mClose3Btn != null)
            {
                NGUITools.SetActive(this.mClose3Btn, false);
            }
        }
    }

    /// <summary>
    /// Each time the dialog is shown, the middle panel bounces from 80% scale to full size over
    /// half a second.
    /// </summary>
    void OnEnable()
    {
        MHAnimate.scaleTo(this.mMiddlePanel, null, string.Empty,
            new Vector3(0.8f, 0.8f, 1), new Vector3(1, 1, 1), 0.5f, UITweener.Method.BounceIn);

        // The guard keeps a second timer from being registered if OnEnable runs again before
        // OnDisable has cleared the field.
        if (this.mTimerTask == null)
        {
            this.mTimerTask = new TimerTask(this.gameObject, new TimerTask.ReceiveEvent(this.updateBtnAni), 2, -1);
            TimerController.getInstance.addTimerTask(this.mTimerTask);
        }
    }

    /// <summary>
    /// Unregisters the timer and clears the field so the next OnEnable builds a fresh one instead
    /// of leaving a timer running for a hidden dialog.
    /// </summary>
    void OnDisable()
    {
        if (this.mTimerTask != null)
        {
            TimerController.getInstance.removeTimerTask(this.mTimerTask);
            this.mTimerTask = null;
        }
    }

    /// <summary>
    /// Timer callback; the argument is ignored and only the button animation is restarted.
    /// </summary>
    public void updateBtnAni(System.Object _obj)
    {
        if (this.mBuyBtnAni != null)
        {
            this.mBuyBtnAni.begin();
        }
    }

    /// <summary>
    /// Entry point of the purchase; the grant itself happens later, in a callback, on every channel
    /// except "0".
    /// </summary>
    public void buy()
    {
        // Channel "0" skips all payment and grants the gift directly.
        if (MHConstant.mUMENG_APP_CHANNEL.Equals("0"))
        {
            this.editorPaySuccess();
            return;
        }

        if (MHConstant.mUMENG_APP_CHANNEL.Equals("10"))
        {
            // The pay code is the integer value of the store item type looked up for "8", written
            // as a decimal string.
            string payCode = ((int)MHStoreList.checkItemTypes("8")).ToString();
            // The callbacks are passed as method names together with this object's name, so
            // renaming androidPaySuccess or sendTo360Order, or the GameObject, breaks the payment
            // return.
            UnityCallAndroid.getInstance().payFor360(payCode, this.gameObject.name, "androidPaySuccess", "sendTo360Order");
        }
        else
        {
            string payCode = ((int)MHStoreList.checkItemTypes("8")).ToString();
            UnityCallAndroid.getInstance().pay(payCode, this.gameObject.name, "androidPaySuccess");
        }
    }

    /// <summary>
    /// Grant path used for channel "0"; unlike the Android and iPhone paths it sends no Umeng pay
    /// record.
    /// </summary>
    public void editorPaySuccess()
    {
        float paymentValue = PlayerPrefs.GetFloat("sms_payment", 0);
        // A missing or negative stored total is treated as zero before the price is added.
        if (paymentValue <= 0)
        {
            paymentValue = 0;
        }
        // Adds 0.1 by formatting the float as text and parsing it back; with a stored 0.2 the new
        // total is about 0.3.
        float value = paymentValue + float.Parse(string.Empty + 0.1f);
        PlayerPrefs.SetFloat("sms_payment", value);
        MHUIManager.mSharedInstance.sendToSMSPayment();
        // Gold is stored as a string, so it is parsed, raised by 8888 and written back, e.g. "100"
        // becomes "8988"; a gold value that is not an integer makes int.Parse throw.
        PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 8888).ToString();
        // Props "1000", "1001" and "1002" must each exist as a Hashtable with a "Number" entry, or
        // this line throws before the data is saved.
        int fishnum = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"].ToString());
        (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"] = (fishnum + 6).ToString();
        int icenum = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"].ToString());
        (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"] = (icenum + 6).ToString();
        int firenum = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"].ToString());
        (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"] = (firenum + 6).ToString();
        // Saves the player data only after gold and all three props have been raised.
        PlayerInfoData.getInstance.savePlayerInfo();
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200);
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
        // Both fades name "destory" as their completion method on this object, which hides the
        // reward tip once the fade ends.
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, this.gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, this.gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2);
        // Sets the gift as bought; the read right after returns 1, so the else branch hides the
        // login view's gift button.
        UnityEngine.PlayerPrefs.SetInt("newplayergift", 1);
        int show = UnityEngine.PlayerPrefs.GetInt("newplayergift", -1);
        if (show == -1)
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn, true);
        }
        else
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn, false);
        }
        MHUIManager.mSharedInstance.mRankListView.mRankListMyView.updateBtn();
        // close reads the same flag and also removes the button from the login view lists and
        // refreshes the gold labels.
        this.close();

    }
    /// <summary>
    /// Completion target of the reward-tip fades, reached by its method name; hides the tip.
    /// </summary>
    public void destory()
    {
        MHUIManager.mSharedInstance.showRewardsTips(string.Empty, false, 320);
    }

    /// <summary>
    /// Success callback for the Android pay bridge, and also reached from receiveFromCheck360Order
    /// when a 360 bill reports status "1".
    /// </summary>
    public void androidPaySuccess()
    {
        double value = 0.1f;
        // The channel string is parsed as an integer for the analytics call, so a channel that is
        // not numeric throws here before anything is granted.
        int payChanel = int.Parse(MHConstant.mUMENG_APP_CHANNEL);
        string itemName = "新手礼包";
        int count = 1;
        double payCash = 0.1f;

        // Reports the purchase to Umeng analytics with a price of 0.1 for one gift pack.
        Umeng.GA.Pay(value, payChanel, itemName, count, payCash);
        float paymentValue = PlayerPrefs.GetFloat("sms_payment", 0f);
        if (paymentValue <= 0)
        {
            paymentValue = 0;
        }
        // The double is formatted and parsed back to float before being added to the stored total.
        float val = paymentValue + float.Parse(value.ToString());
        PlayerPrefs.SetFloat("sms_payment", val);
        MHUIManager.mSharedInstance.sendToSMSPayment();
        PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 8888).ToString();
        int fishnum = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"].ToString());
        (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"] = (fishnum + 6).ToString();
        int icenum = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"].ToString());
        (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"] = (icenum + 6).ToString();
        int firenum = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"].ToString());
        (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"] = (firenum + 6).ToString();
        PlayerInfoData.getInstance.savePlayerInfo();
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200);
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, this.gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, this.gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2);

        UnityEngine.PlayerPrefs.SetInt("newplayergift", 1);
        int show = UnityEngine.PlayerPrefs.GetInt("newplayergift", -1);
        if (show == -1)
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn, true);
        }
        else
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn, false);
        }
        MHUIManager.mSharedInstance.mRankListView.mRankListMyView.updateBtn();
        this.close();
    }

    /// <summary>
    /// Runs the same analytics record and grant sequence as androidPaySuccess.
    /// </summary>
    public void iphonePaySuccess()
    {

        double value = 0.1f;
        int payChanel = int.Parse(MHConstant.mUMENG_APP_CHANNEL);
        string itemName = "新手礼包";
        int count = 1;
        double payCash = 0.1f;

        Umeng.GA.Pay(value, payChanel, itemName, count, payCash);
        float paymentValue = PlayerPrefs.GetFloat("sms_payment", 0f);
        if (paymentValue <= 0)
        {
            paymentValue = 0;
        }
        float val = paymentValue + float.Parse(value.ToString());
        PlayerPrefs.SetFloat("sms_payment", val);
        MHUIManager.mSharedInstance.sendToSMSPayment();
        PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 8888).ToString();
        int fishnum = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"].ToString());
        (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"] = (fishnum + 6).ToString();
        int icenum = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"].ToString());
        (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"] = (icenum + 6).ToString();
        int firenum = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"].ToString());
        (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"] = (firenum + 6).ToString();
        PlayerInfoData.getInstance.savePlayerInfo();
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]购买成功！", true, 200);
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0, -10, -20), new Vector3(0, 10, -20), 2f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, this.gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 3);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, this.gameObject, "destory", new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), 2);

        UnityEngine.PlayerPrefs.SetInt("newplayergift", 1);
        int show = UnityEngine.PlayerPrefs.GetInt("newplayergift", -1);
        if (show == -1)
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn, true);
        }
        else
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn, false);
        }
        MHUIManager.mSharedInstance.mRankListView.mRankListMyView.updateBtn();
        this.close();
    }

    /// <summary>
    /// Hides the dialog, then updates the login view according to the "newplayergift" flag; -1
    /// means the gift has not been bought, so the button stays visible.
    /// </summary>
    public void close()
    {
        MHUIManager.mSharedInstance.showNewPlayerDialog(false);
        int show = UnityEngine.PlayerPrefs.GetInt("newplayergift", -1);
        if (show == -1)
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn, true);
        }
        else
        {
            NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn, false);
            // Once bought, the gift button leaves both login-view lists, so later layout passes
            // and button animations skip it.
            if (MHUIManager.mSharedInstance.mLoginView.mLibaoBtns != null)
            {
                MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Remove(MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn);
            }
            if (MHUIManager.mSharedInstance.mLoginView.mBtn2Ani != null)
            {
                MHUIManager.mSharedInstance.mLoginView.mBtn2Ani.Remove(MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn.GetComponent<MHButtonAnimate>());
            }
            // Re-stacks the remaining gift buttons at x 240, 100 units apart from y 200 down;
            // three buttons land at 200, 100 and 0.
            int num = MHUIManager.mSharedInstance.mLoginView.mLibaoBtns.Count;
            for (int i = 0; i < num; i++)
            {
                MHUIManager.mSharedInstance.mLoginView.mLibaoBtns[i].transform.localPosition = new Vector3(240, 200 - i * 100, 0);
            }
            // Copies the new gold total into the gold labels of seven other views so they match
            // without waiting for their own refresh.
            MHUIManager.mSharedInstance.mChooseView.mGoldNumLab.text = string.Empty + PlayerInfoData.getInstance.mPlayerInfoNode.gold;
            MHUIManager.mSharedInstance.mActivityView.mCoinLabel.text = string.Empty + PlayerInfoData.getInstance.mPlayerInfoNode.gold;
            MHUIManager.mSharedInstance.mIntensifyView.mGoldNumLab.text = string.Empty + PlayerInfoData.getInstance.mPlayerInfoNode.gold;
            MHUIManager.mSharedInstance.mLuckTurnTableView.mGoldLab.text = string.Empty + PlayerInfoData.getInstance.mPlayerInfoNode.gold;
            MHUIManager.mSharedInstance.mTaskView.mGoldNum.text = string.Empty + PlayerInfoData.getInstance.mPlayerInfoNode.gold;
            MHUIManager.mSharedInstance.mSignView.mGoldNumLab.text = string.Empty + PlayerInfoData.getInstance.mPlayerInfoNode.gold;
            MHUIManager.mSharedInstance.mShopView.mGoldNum.text = string.Empty + PlayerInfoData.getInstance.mPlayerInfoNode.gold;
        }
    }

    /// <summary>
    /// Step one of the 360 path: asks the server for a bill number, using the stored "only_user_id"
    /// (empty if unset) as the access key.
    /// </summary>
    public void sendTo360Order()
    {
        string acce_key = PlayerPrefs.GetString("only_user_id", string.Empty);

        RequestCommand request = new RequestCommand();
        Header header = new Header
        {
            access_key = acce_key,
            reqCode = SendPro.m360_PAY_ID,
            channel = MHConstant.mUMENG_APP_CHANNEL
        };
        request.header = header;

        byte[] data = MHTool.protobufEncode<RequestCommand>(request);
        // The encoded bytes are decoded into a second RequestCommand that is passed along with the
        // bytes to the HTTP request.
        RequestCommand requbuf = MHTool.protobufDecode<RequestCommand>(data);
        // This method is handed to the request as its send event, so the request can reissue the
        // same call; the reply goes to receiveFrom360Order.
        GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseQihooBillNo>(data, this, new HttpRequest.SendEvent(this.sendTo360Order), new HttpRequest.ReceiveEvent(this.receiveFrom360Order), MHConstant.mSERVER_URL, SendPro.m360_PAY_ID, true, requbuf));
        // A loading spinner keyed by the request id stays up until receiveFrom360Order removes it
        // with the same key.
        RotateLoadingControl.getInstance.addWithKey(this.gameObject, SendPro.m360_PAY_ID, new Vector3(0, 0, -20));
    }

    /// <summary>
    /// Step two: keeps the bill number, stores the current header's access key as "only_user_id",
    /// and starts the 360 payment with it.
    /// </summary>
    public void receiveFrom360Order(System.Object _object)
    {
        ResponseQihooBillNo log = _object as ResponseQihooBillNo;
        mOrder = log.qihooBillNo;

        Header header = GameController.SharedInstance.mHeader as Header;
        // Reading the key back on the next lines therefore yields this header's access_key, not an
        // older stored value.
        PlayerPrefs.SetString("only_user_id", header.access_key);

        RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);

        string acce_key = PlayerPrefs.GetString("only_user_id", string.Empty);

        string payCode = ((int)MHStoreList.checkItemTypes("8")).ToString();

        // Pays "0.1" for the gift against the bill number; the bridge calls sendToCheck360Order by
        // name when it returns.
        UnityCallAndroid.getInstance().do360Pay("新手礼包", payCode, "0.1", acce_key, acce_key, mOrder, this.gameObject.name, "sendToCheck360Order");
    }

    /// <summary>
    /// Step three: records the bill as pending, then asks the server for its status.
    /// </summary>
    public void sendToCheck360Order()
    {
        // The pending-order table maps the bill number to the item type "8"; the entry stays there
        // unless the status check returns "1".
        MHUIManager.mSharedInstance.m360OrderTable[mOrder] = "8";

        string acce_key = PlayerPrefs.GetString("only_user_id", string.Empty);

        RequestCommand request = new RequestCommand();
        Header header = new Header
        {
            access_key = acce_key,
            reqCode = SendPro.m360_PAY_CHECK_ID,
            channel = MHConstant.mUMENG_APP_CHANNEL
        };
        request.header = header;

        // The status request carries the bill number from step one.
        RequestBillStatus requestBillStatus = new RequestBillStatus
        {
            billNo = mOrder
        };
        request.requestBillStatus = requestBillStatus;

        byte[] data = MHTool.protobufEncode<RequestCommand>(request);
        RequestCommand requbuf = MHTool.protobufDecode<RequestCommand>(data);
        GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseBillStatus>(data, this, new HttpRequest.SendEvent(this.sendToCheck360Order), new HttpRequest.ReceiveEvent(this.receiveFromCheck360Order), MHConstant.mSERVER_URL, SendPro.m360_PAY_CHECK_ID, true, requbuf));
        RotateLoadingControl.getInstance.addWithKey(this.gameObject, SendPro.m360_PAY_CHECK_ID, new Vector3(0, 0, -20));
    }

    /// <summary>
    /// Step four: handles the bill status reply.
    /// </summary>
    public void receiveFromCheck360Order(System.Object _object)
    {
        ResponseBillStatus log = _object as ResponseBillStatus;

        // Only status "1" grants the gift; "0", "-1", "-2" and any other value leave the order
        // pending in the table and grant nothing.
        switch (log.status)
        {
            case "1":
                // On success the bill leaves the pending table, and the table is saved as JSON
                // under "360_order" before the gift is granted.
                MHUIManager.mSharedInstance.m360OrderTable.Remove(mOrder);

                string str = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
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
        // The spinner is removed for every status, not only for success.
        RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_CHECK_ID);

    }

}
