/*
 * Runs the purchase dialog for the item type "7" bundle and grants its rewards once a payment
 * succeeds. On enable it bounces the middle panel in and registers a timer that replays the buy
 * button animation, and on disable it removes that timer. buyFirstCharge picks the payment path
 * from the channel string: channel "0" grants locally, "10" goes through the 360 order flow, and
 * any other channel calls the generic native pay. The 360 and iOS flows keep the order id in
 * mOrder between the send and receive halves of a server check, and grant only when the server
 * reports success. Each grant adds 25 to the stored "sms_payment" total, adds fixed and random
 * rewards, saves player data, shows a fading tip and closes the dialog.
 */
using UnityEngine;
using System.Collections;
using System;
using com.cysato.game.balala3d.protoc;
using System.Collections.Generic;

public class MHUIChangwanLibaoDialog : MonoBehaviour
{
    /// <summary>
    /// Scaled from 0.8 to full size each time the dialog is enabled.
    /// </summary>
    public GameObject mMiddlePanel;
    /// <summary>
    /// Has begin() called on each timer tick while the dialog is enabled; null-checked, so it may
    /// be left unassigned.
    /// </summary>
    public MHButtonAnimate mBuyBtnAni;
    /// <summary>
    /// Set from the second '&amp;'-separated part of the iOS payment string and sent as sanbox_open
    /// in sendToCheckIOSOrder.
    /// </summary>
    private bool mIsSanBox = false;
    /// <summary>
    /// Holds the timer task registered in OnEnable, and is null again after OnDisable; the null
    /// check in OnEnable keeps a second task from being registered.
    /// </summary>
    private TimerTask mTimerTask = null;
    /// <summary>
    /// init activates one of the three close buttons and hides the other two, depending on the
    /// header's giftSwitch value.
    /// </summary>
    public GameObject mCloseBtn;
    public GameObject mClose2Btn;
    public GameObject mClose3Btn;

    /// <summary>
    /// init uses this label without a null check when the channel is "5", "6" or "7", so it must be
    /// assigned for those channels.
    /// </summary>
    public UILabel mPriceLab;
    public UISprite mBtnSp;

    void OnEnable()
    {
        // Bounces the middle panel from 80% to 100% scale over 0.5 seconds.
        MHAnimate.scaleTo(mMiddlePanel, null, string.Empty, new Vector3(0.8f, 0.8f, 1f), new Vector3(1f, 1f, 1f), 0.5f, UITweener.Method.BounceIn);
        if (mTimerTask == null)
        {
            // Registers updateBtnAni as the timer callback with a 2.0 value; OnDisable removes it
            // so a hidden dialog does not keep the task registered.
            mTimerTask = new TimerTask(gameObject, new TimerTask.ReceiveEvent(updateBtnAni), 2.0f, -1, null); //动态按钮
            TimerController.getInstance.addTimerTask(mTimerTask);
        }
    }

   

    void OnDisable()
    {
        if (mTimerTask != null)
        {
            // Clearing the reference afterwards lets the next OnEnable register a fresh task.
            TimerController.getInstance.removeTimerTask(mTimerTask);
            mTimerTask = null;
        }
    }

    /// <summary>
    /// Reads giftSwitch from the shared header; a null header or a null field is treated as an
    /// empty string and falls to the default branch. For example, "2" shows only mClose3Btn, and ""
    /// shows only mCloseBtn.
    /// </summary>
    public void init()
    {
        Header _header = GameController.SharedInstance.mHeader as Header;
        string _string = String.Empty;
        if (_header != null && _header.giftSwitch != null)
        {
            _string = _header.giftSwitch;
        }
        if (_string.Equals("1"))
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
        else if (_string.Equals("2"))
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
            // Channel "5" restyles the price label only in this default branch, that is, when
            // giftSwitch is neither "1" nor "2".
            if (MHConstant.mUMENG_APP_CHANNEL.Equals("5"))
            {
                mPriceLab.color = new Color(1f, 1f, 1f);
                mPriceLab.transform.localScale = new Vector3(30f, 30f, 1f);
            }
        }
        // Channels "6" and "7" restyle the price label whatever giftSwitch is, with the same white
        // colour and 30 by 30 scale.
        if (MHConstant.mUMENG_APP_CHANNEL.Equals("6"))
        {
            mPriceLab.color = new Color(1f, 1f, 1f);
            mPriceLab.transform.localScale = new Vector3(30f, 30f, 1f);
        }
        else if (MHConstant.mUMENG_APP_CHANNEL.Equals("7"))
        {
            mPriceLab.color = new Color(1f, 1f, 1f);
            mPriceLab.transform.localScale = new Vector3(30f, 30f, 1f);

        }
        // Channel "7" also swaps the buy button sprite, so "buy_btn_3" must exist in the sprite's
        // atlas.
        if (MHConstant.mUMENG_APP_CHANNEL.Equals("7"))
        {

            mBtnSp.spriteName = "buy_btn_3";

        }
    }

    /// <summary>
    /// Timer callback; the argument is ignored and nothing happens when no button animation is
    /// assigned.
    /// </summary>
    public void updateBtnAni(object _obj)
    {
        if (mBuyBtnAni != null)
        {
            mBuyBtnAni.begin();
        }
    }

    public void buyFirstCharge()
    {
        // Channel "0" grants the bundle locally with no payment call and returns straight away.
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
            // The item number sent to native code is the integer value of the item type found for
            // "7", as a string. The names passed after it are strings, so "androidPaySuccess" and
            // "sendTo360Order" must keep matching this class's methods, and gameObject.name must
            // stay stable.
            string _num = ((int)MHStoreList.checkItemTypes(("7"))).ToString();
            UnityCallAndroid.getInstance().payFor360(_num, gameObject.name, "androidPaySuccess", "sendTo360Order");
        }
        else
        {
            string _num = ((int)MHStoreList.checkItemTypes(("7"))).ToString();
            UnityCallAndroid.getInstance().pay(_num, gameObject.name, "androidPaySuccess");
        }
    }

    /// <summary>
    /// Grants the bundle without any payment or server check. It matches androidPaySuccess, except
    /// that it has no Umeng report and adds a literal 25.
    /// </summary>
    public void editorPaySuccess()
    {
        // The stored total is floored at zero before 25 is added. A missing key or a negative
        // value gives 25, and a stored 50 gives 75.
        float _total = PlayerPrefs.GetFloat("sms_payment", 0);   //储存计费值并发送计费信息。
        if (_total <= 0)
        {
            _total = 0;
        }
        float _result = _total + 25;

        PlayerPrefs.SetFloat("sms_payment", _result);
         
        //发送付费
        MHUIManager.mSharedInstance.sendToSMSPayment();
        //处理付费礼物

        //签到
        PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + 2);
        //游戏币
        PlayerInfoData.getInstance.mPlayerInfoNode.gold = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 8000);

        //炼金符
        int _propId = UnityEngine.Random.Range(0, 3);
        // Random.Range with int bounds excludes the upper bound, so the result is 0, 1 or 2 with
        // equal chance, and exactly one of props "1000", "1001" or "1002" gains one.
        if (_propId == 0)
        {
            // Prop counts are strings inside a Hashtable per prop id. The id must be present with
            // a numeric "Number", otherwise this line throws before anything is saved.
            int _num = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"] = "" + (_num + 1);
        }
        else if (_propId == 1)
        {
            int _num = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"] = "" + (_num + 1);
        }
        else
        {
            int _num = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"] = "" + (_num + 1);
        }

        Debug.LogError("luckyCount1:"+PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount);
        // Counters are stored as strings, so each one is parsed, incremented and written back as a
        // string; a non-numeric value throws here.
        PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount) + 1);
        Debug.LogError("luckyCount2:" + PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount);

        //翅膀
        int _wingId = UnityEngine.Random.Range(0, 2);
        // Yields 0 or 1 with equal chance; the chosen wing type gains 30.
        if (_wingId == 0)
        {
            PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + 30);
        }
        else
        {
            PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + 30);
        }
        
        // Persists all counters changed above in one save after every increment has been applied.
        PlayerInfoData.getInstance.savePlayerInfo();

        // The tip moves from y -10 to 10 over 2 seconds while its label fades over 3 seconds and
        // its background over 2. Both fades name "destory" on this object as the callback, so that
        // method name must keep its spelling.
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]" + "购买成功！", true, 200f);
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, -10f, -20), new Vector3(0f, 10f, -20f), 2.0f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3.0f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2.0f);
        // Hides this dialog through the UI manager once the grant is done.
        close();
    }

    public void destory()
    {
        // Hides the rewards tip by clearing its text and passing false.
        MHUIManager.mSharedInstance.showRewardsTips(string.Empty, false, 320f);
    }

    /// <summary>
    /// Reached from native pay on most Android channels and from receiveFromCheck360Order on status
    /// "1".
    /// </summary>
    public void androidPaySuccess()
    {
        
        double _value = 25;
        // int.Parse throws if the channel string is not numeric, which stops the grant before any
        // reward is added.
        int _channel = int.Parse(MHConstant.mUMENG_APP_CHANNEL) ;
        string _item = "飞行礼包";
        int _amounat = 1;
        double _price = 25f;
        // Reports one bundle at a value and price of 25 to Umeng analytics before the local total
        // changes.
        Umeng.GA.Pay(_value,_channel,_item,_amounat,_price);

        float _total = PlayerPrefs.GetFloat("sms_payment", 0); //储存计费值并发送计费信息。
        if (_total <= 0)
        {
            _total = 0;
        }
        // Converts 25.0 through its string form back to 25f, so the stored total grows by the same
        // 25 as in editorPaySuccess.
        float _result = _total + float.Parse("" + _value);

        PlayerPrefs.SetFloat("sms_payment", _result);

        //发送付费
        MHUIManager.mSharedInstance.sendToSMSPayment();
        //处理付费礼物
        //签到
        PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + 2);
        //游戏币
        PlayerInfoData.getInstance.mPlayerInfoNode.gold = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 8000);

        //炼金符
        int _propId = UnityEngine.Random.Range(0, 3);
        if (_propId == 0)
        {
            int _num = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"] = "" + (_num + 1);
        }
        else if (_propId == 1)
        {
            int _num = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"] = "" + (_num + 1);
        }
        else
        {
            int _num = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"] = "" + (_num + 1);
        }

        Debug.LogError("luckyCount1:" + PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount);
        PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount) + 1);
        Debug.LogError("luckyCount2:" + PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount);

        //翅膀
        int _wingId = UnityEngine.Random.Range(0, 2);
        if (_wingId == 0)
        {
            PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + 30);
        }
        else
        {
            PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + 30);
        }

        PlayerInfoData.getInstance.savePlayerInfo();

        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]" + "购买成功！", true, 200f);
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, -10f, -20), new Vector3(0f, 10f, -20f), 2.0f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3.0f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2.0f);
        close();
        
    }

    /// <summary>
    /// Expects a string of the form receipt&amp;environment. Without an '&amp;', the index 1 access
    /// throws. For example, "abc&amp;Sandbox" sets mOrder to "abc" with the flag true, and
    /// "abc&amp;Production" sets it false.
    /// </summary>
    public void iphonePaySuccess(string _IOSOrderId)
    {
        // Stops the 30-second failure timeout and drops the pay spinner before the server check
        // starts its own spinner under the same key.
        CancelInvoke("cancelIOSPay");
        RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);

        string[] _orderArray = _IOSOrderId.Split('&');
        mOrder = _orderArray[0];
        if (_orderArray[1].Contains("Sandbox"))
        {
            mIsSanBox = true;
        }
        else
        {
            mIsSanBox = false;
        }
        sendToCheckIOSOrder();
    }

    #region IOS支付
    /// <summary>
    /// Order id shared by each pair of send and receive methods; a newer order overwrites it before
    /// an older check returns.
    /// </summary>
    string mOrder = string.Empty;
    /// <summary>
    /// Runs when the 30-second Invoke from addIOSPayLoading expires without a cancel. It shows a
    /// failure tip placed at z -30 and removes the pay spinner.
    /// </summary>
    public void cancelIOSPay()
    {
        CancelInvoke("cancelIOSPay");
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]" + "购买失败！", true, 200f);
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, -10f, -30f), new Vector3(0f, 10f, -30f), 2.0f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3.0f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2.0f);
        RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
    }

    /// <summary>
    /// Cancels any pending timeout and spinner before adding new ones, so repeated calls keep only
    /// one spinner and one 30-second timeout.
    /// </summary>
    public void addIOSPayLoading()
    {
        CancelInvoke("cancelIOSPay");
        RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
        RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0, 0, -20));
        Invoke("cancelIOSPay", 30);//30秒
    }

    /// <summary>
    /// Grants the same rewards and the same 25 total as androidPaySuccess, without the luckyCount
    /// logging; in this class it runs only on a verified iOS order with code 1000.
    /// </summary>
    public void iphoneGiveAwards()
    {
        double _value = 25;
        int _channel = int.Parse(MHConstant.mUMENG_APP_CHANNEL);
        string _item = "飞行礼包";
        int _amounat = 1;
        double _price = 25f;
        Umeng.GA.Pay(_value, _channel, _item, _amounat, _price);

        float _total = PlayerPrefs.GetFloat("sms_payment", 0);
        if (_total <= 0)
        {
            _total = 0;
        }
        float _result = _total + float.Parse("" + _value);

        PlayerPrefs.SetFloat("sms_payment", _result);

        //发送付费
        MHUIManager.mSharedInstance.sendToSMSPayment();
        //处理付费礼物
        //签到
        PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + 2);
        //游戏币
        PlayerInfoData.getInstance.mPlayerInfoNode.gold = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 8000);

        //炼金符
        int _propId = UnityEngine.Random.Range(0, 3);
        if (_propId == 0)
        {
            int _num = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"] = "" + (_num + 1);
        }
        else if (_propId == 1)
        {
            int _num = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"] = "" + (_num + 1);
        }
        else
        {
            int _num = int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"].ToString());
            (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"] as Hashtable)["Number"] = "" + (_num + 1);
        }

        PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount) + 1);

        //翅膀
        int _wingId = UnityEngine.Random.Range(0, 2);
        if (_wingId == 0)
        {
            PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + 30);
        }
        else
        {
            PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = "" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + 30);
        }

        PlayerInfoData.getInstance.savePlayerInfo();

        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]" + "购买成功！", true, 200f);
        MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, -10f, -20), new Vector3(0f, 10f, -20f), 2.0f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3.0f);
        MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2.0f);
        close();
    }


    public void close()
    {
        // Hiding the dialog triggers OnDisable, which unregisters the button animation timer.
        MHUIManager.mSharedInstance.showChangwanLibaoDialog(false);
    }
    #endregion

    #region 360支付
    public void sendTo360Order()
    {
        // The stored user id is sent as access_key, and it is empty if none was saved yet.
        string _string = PlayerPrefs.GetString("only_user_id", string.Empty);
        RequestCommand _command = new RequestCommand();
        Header _header = new Header
        {
            access_key = _string,
            reqCode = SendPro.m360_PAY_ID,
            channel = MHConstant.mUMENG_APP_CHANNEL
        };
        _command.header = _header;
        byte[] _bytes = MHTool.protobufEncode<RequestCommand>(_command);
        // A decoded copy of the just-encoded command is passed along with the raw bytes.
        RequestCommand _command1 = MHTool.protobufDecode<RequestCommand>(_bytes);
        // Passes this method as the send event and receiveFrom360Order as the receive event. The
        // spinner keyed by m360_PAY_ID added below is removed in receiveFrom360Order.
        GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseQihooBillNo>(_bytes, this, new HttpRequest.SendEvent(sendTo360Order), new HttpRequest.ReceiveEvent(receiveFrom360Order), MHConstant.mSERVER_URL, SendPro.m360_PAY_ID, true, _command1));
        RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_ID, new Vector3(0, 0, -20));
    }

    /// <summary>
    /// Stores the server's bill number in mOrder and saves the header's access_key as the user id,
    /// then reads it back and passes it as both user fields of the 360 pay call.
    /// </summary>
    public void receiveFrom360Order(object _object)
    {
        ResponseQihooBillNo _response = _object as ResponseQihooBillNo;
        mOrder = _response.qihooBillNo;
        Header _header = GameController.SharedInstance.mHeader as Header;
        PlayerPrefs.SetString("only_user_id", _header.access_key);
        RotateLoadingControl.getInstance.removeWithKey(SendPro.m360_PAY_ID);
        string _user_name = PlayerPrefs.GetString("only_user_id", string.Empty);
        
        string _num = ((int)MHStoreList.checkItemTypes(("7"))).ToString();
        // Price is the string "25", matching the value granted. The native side is told to call
        // sendToCheck360Order by name when it finishes.
        UnityCallAndroid.getInstance().do360Pay("飞行礼包", _num, "25", _user_name, _user_name, mOrder, gameObject.name, "sendToCheck360Order");
    }

    public void sendToCheck360Order()
    {
        // Records the order as pending item "7" before the check, so it stays tracked if the check
        // never succeeds; only status "1" removes it.
        MHUIManager.mSharedInstance.m360OrderTable[mOrder] = ("7");
        string _string = PlayerPrefs.GetString("only_user_id", string.Empty);
        RequestCommand _command = new RequestCommand();
        Header _header = new Header
        {
            access_key = _string,
            reqCode = SendPro.m360_PAY_CHECK_ID,
            channel = MHConstant.mUMENG_APP_CHANNEL
        };
        RequestBillStatus _status = new RequestBillStatus
        {
            billNo = mOrder
        };
        _command.header = _header;
        _command.requestBillStatus = _status;
        byte[] _bytes = MHTool.protobufEncode<RequestCommand>(_command);
        RequestCommand _command1 = MHTool.protobufDecode<RequestCommand>(_bytes);
        GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseBillStatus>(_bytes, this, new HttpRequest.SendEvent(sendToCheck360Order), new HttpRequest.ReceiveEvent(receiveFromCheck360Order), MHConstant.mSERVER_URL, SendPro.m360_PAY_CHECK_ID, true, _command1));
        RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.m360_PAY_CHECK_ID, new Vector3(0, 0, -20));
    }

    /// <summary>
    /// Only status "1" removes the order, saves the pending table as JSON under "360_order" and
    /// grants the bundle. Every other status leaves the order pending, and the spinner is removed
    /// in all cases.
    /// </summary>
    public void receiveFromCheck360Order(object _object)
    {
        ResponseBillStatus _response = _object as ResponseBillStatus;
        switch (_response.status)
        {
            case "1":
                MHUIManager.mSharedInstance.m360OrderTable.Remove(mOrder);
                string _string = MHJson.jsonEncode(MHUIManager.mSharedInstance.m360OrderTable);
                PlayerPrefs.SetString("360_order", _string);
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
    #endregion

    public void sendToCheckIOSOrder()
    {
        // Marks the receipt as pending item "7" in the iOS order table before asking the server to
        // verify it.
        MHUIManager.mSharedInstance.mIOSOrderTable[mOrder] = ("7");
        string _string = PlayerPrefs.GetString("only_user_id", string.Empty);
        RequestCommand _command = new RequestCommand();
        Header _header = new Header
        {
            access_key = _string,
            reqCode = SendPro.mIOS_PAY_ID,
            channel = MHConstant.mUMENG_APP_CHANNEL
        };

        RequestIosPayCheckCommand _check = new RequestIosPayCheckCommand
        {
            transactionReceipt = mOrder,
            sanbox_open = mIsSanBox
        };
        _command.header = _header;
        _command.requestIosPayCheckCommand = _check;
        byte[] _bytes = MHTool.protobufEncode<RequestCommand>(_command);
        RequestCommand _command1 = MHTool.protobufDecode<RequestCommand>(_bytes);
        // Uses the same key, mIOS_PAY_ID, as the spinner from addIOSPayLoading, so the single
        // removeWithKey in receiveFromCheckIOSOrder clears whichever is shown.
        GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseIosPayCheckCommand>(_bytes, this, new HttpRequest.SendEvent(sendToCheckIOSOrder), new HttpRequest.ReceiveEvent(receiveFromCheckIOSOrder), MHConstant.mSERVER_URL, SendPro.mIOS_PAY_ID, true, _command1));
        RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mIOS_PAY_ID, new Vector3(0, 0, -20));
    }

    public void receiveFromCheckIOSOrder(object _object)
    {
        ResponseIosPayCheckCommand _response = _object as ResponseIosPayCheckCommand;
        // Code 1000 removes the order, saves the pending table under "ios_order" and grants. Code
        // 1001 keeps the order pending and shows a waiting tip. Code 2001 drops it from the
        // in-memory table, clears mOrder and shows a missing-item tip. Any other code does nothing
        // but drop the spinner.
        switch (_response.resultCode.code)
        {
            case 1000:    //成功
                MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
                string _string = MHJson.jsonEncode(MHUIManager.mSharedInstance.mIOSOrderTable);
                PlayerPrefs.SetString("ios_order", _string);
                iphoneGiveAwards();
                break;
            case 1001:
                //等待验证订单！
                MHUIManager.mSharedInstance.showRewardsTips("[00ff00]" + "等待验证订单！", true, 200f);
                MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, -10f, -30f), new Vector3(0f, 10f, -30f), 2.0f);
                MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3.0f);
                MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2.0f);
                break;
            case 2001:       //商品不存在
                MHUIManager.mSharedInstance.mIOSOrderTable.Remove(mOrder);
                mOrder = string.Empty;
                MHUIManager.mSharedInstance.showRewardsTips("[00ff00]" + "商品不存在！", true, 200f);
                MHAnimate.moveTo(MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty, new Vector3(0f, -10f, -30f), new Vector3(0f, 10f, -30f), 2.0f);
                MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3.0f);
                MHAnimate.fadeTo(MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory", new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2.0f);
                break;
            default:
                break;
        }
        RotateLoadingControl.getInstance.removeWithKey(SendPro.mIOS_PAY_ID);
    }
}
