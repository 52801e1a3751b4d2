/*
 * Shows one mail's title and body and claims its reward from the server. sendToMailCommand builds
 * a protobuf request carrying the stored only_user_id, the channel and the mail's email_id. It
 * queues that request with GameController and shows a loading indicator keyed by the mail command
 * id. receiveFromMailCommand removes the indicator under the same key, refreshes the mail list,
 * hides this panel and updates the login view's tips.
 */
using UnityEngine;
using com.cysato.game.balala3d.protoc;

public class MHUIMailSystemContent : MHGameObject {

    public UIInfo.EmailInfoNode mEmailInfoNode;

    public UILabel mContentLab;

    public UILabel mTitleLab;

    public void init() {
        mTitleLab.text = mEmailInfoNode.title;

        mContentLab.text = mEmailInfoNode.content;

    }


    public void close() {
        NGUITools.SetActive(this.gameObject, false);
    }


    public void sendToMailCommand() {

        // An unset key yields an empty access_key rather than null.
        string only_user_id = PlayerPrefs.GetString("only_user_id", string.Empty);

        RequestCommand _requestCommand = new RequestCommand();

        Header _header = new Header() {
            access_key = only_user_id,
            channel = MHConstant.mUMENG_APP_CHANNEL
        };

        RequestAwardEmail _requestAwardEmail = new RequestAwardEmail() {

            email_id = mEmailInfoNode.email_id,

        };

        _requestCommand.header = _header;

        _requestCommand.requestAwardEmail = _requestAwardEmail;

        byte[] data = MHTool.protobufEncode(_requestCommand);

        // The encoded bytes are decoded back into a RequestCommand. Both forms go to
        // HttpRequestPro, along with this method itself as one of its callbacks.
        var getback = MHTool.protobufDecode<RequestCommand>(data);


        GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseAwardEmail>(data, this, sendToMailCommand, receiveFromMailCommand, MHConstant.mSERVER_URL, SendPro.mMAIL_COMMAND_ID, false, getback));

        RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mMAIL_COMMAND_ID, new Vector3(0, 0, -10));

    }

    public void receiveFromMailCommand(object _object) {

        RotateLoadingControl.getInstance.removeWithKey(SendPro.mMAIL_COMMAND_ID);

        MHUIManager.mSharedInstance.mMailSystemView.refreshMails();

        close();

        MHUIManager.mSharedInstance.mLoginView.updateTips();
    }

}
