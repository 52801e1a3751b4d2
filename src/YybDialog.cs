/*
 * Dialog that takes a number typed into mInputLab and sends it to the server. confirmBtn shows a
 * prompt tip when the label is empty and otherwise calls sendToQQ, which queues an HTTP request
 * and adds a loading spinner keyed by the command id. receiveFromQQ shows the server's result as a
 * tip and removes that spinner. The tips' fade callbacks name destory, which hides the shared tip.
 */
using System;
using UnityEngine;
using com.cysato.game.balala3d.protoc;

public class YybDialog : MonoBehaviour
{
    public UILabel mInputLab;

    public YybDialog()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void confirmBtn()
    {
        // Only an exactly empty string counts as missing; whitespace is sent as typed.
        if (string.Empty.Equals(mInputLab.text))
        {
            MHUIManager.mSharedInstance.showRewardsTips("[00ff00]请输入您的QQ号！", true, 300f);
            // The tip rises from y 0 to 20 over 2 s, while its label fades over 3 s and its
            // background over 2 s.
            MHAnimate.moveTo(
               MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty,
               new Vector3(0f, 0f, -20f), new Vector3(0f, 20f, -20f), 2f
           );
            MHAnimate.fadeTo(
                MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory",
                new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f
            );
            MHAnimate.fadeTo(
                MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory",
                new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f
            );
        }
        else
        {
            sendToQQ();
        }
    }

    public void close()
    {
        gameObject.SetActive(false);
    }

    public void sendToQQ()
    {
        // Header carries the stored user id (empty if none) and the channel, but no role id.
        string accessKey = PlayerPrefs.GetString("only_user_id", string.Empty);
        RequestCommand package = new RequestCommand();
        Header header = new Header
        {
            access_key = accessKey,
            channel = MHConstant.mUMENG_APP_CHANNEL
        };

        RequestQQ requestQQ = new RequestQQ
        {
            qq = mInputLab.text
        };

        package.header = header;
        package.requestQQ = requestQQ;

        // Encoded bytes and a decoded copy are queued with sendToQQ as send event and
        // receiveFromQQ as receive event. The spinner is added under the same key that
        // receiveFromQQ removes.
        byte[] protobufData = MHTool.protobufEncode(package);
        RequestCommand decodedRequest = MHTool.protobufDecode<RequestCommand>(protobufData);
        GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseQQ>(
            protobufData, this,
            new HttpRequest.SendEvent(sendToQQ),
            new HttpRequest.ReceiveEvent(receiveFromQQ),
            MHConstant.mSERVER_URL, SendPro.mGET_QQ_NUM, true, decodedRequest
        ));
        RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mGET_QQ_NUM, new Vector3(0f, 0f, -20f));
    }

    public void receiveFromQQ(System.Object _object)
    {
        ResponseQQ responseQQ = _object as ResponseQQ;
        // Code 1000 means success: a green tip is shown, yyb_hasget is stored as "1" in
        // PlayerPrefs, and the YYB UI is re-initialised. Any other code shows the server's msg in
        // the same style of tip.
        if (responseQQ.resultCode.code == 1000)
        {
            MHUIManager.mSharedInstance.showRewardsTips("[00ff00]发送成功！", true, 200f);
            MHAnimate.moveTo(
                MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty,
                new Vector3(0f, 0f, -20f), new Vector3(0f, 20f, -20f), 2f
            );
            MHAnimate.fadeTo(
                MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory",
                new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f
            );
            MHAnimate.fadeTo(
                MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory",
                new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f
            );
            PlayerPrefs.SetString("yyb_hasget", "1");
            MHUIManager.mSharedInstance.mYYBUI.init();
        }
        else
        {
            MHUIManager.mSharedInstance.showRewardsTips("[00ff00]" + responseQQ.resultCode.msg, true, 200f);
            MHAnimate.moveTo(
                MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty,
                new Vector3(0f, 0f, -20f), new Vector3(0f, 20f, -20f), 2f
            );
            MHAnimate.fadeTo(
                MHUIManager.mSharedInstance.mRewardsTips.mTipsLab.gameObject, gameObject, "destory",
                new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 3f
            );
            MHAnimate.fadeTo(
                MHUIManager.mSharedInstance.mRewardsTips.mBgSp.gameObject, gameObject, "destory",
                new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), 2f
            );
        }
        // Runs after both branches, so the spinner is cleared whatever code came back.
        RotateLoadingControl.getInstance.removeWithKey(SendPro.mGET_QQ_NUM);
    }


    /// <summary>
    /// Fade callback named by the tips above; hides the shared tip.
    /// </summary>
    public void destory()
    {
        MHUIManager.mSharedInstance.showRewardsTips(string.Empty, false, 320f);
    }

}
