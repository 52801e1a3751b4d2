/*
 * Runs the rank list screen: it holds the weekly, own and all-time subviews, shows one at a time,
 * fetches rank data and passes it on. initView shows the own-rank panel with whatever is cached,
 * sets the gold label and sends the request. receiveFromRank stores both lists and the player's
 * own entry, shows the own-rank panel again and removes the loading indicator. The weekly and
 * all-time lists are read only when their tab is chosen, so they show the data from the last
 * response. On Android the Escape key goes back to the login screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using com.cysato.game.balala3d.protoc;


public class MHUIRankListView : MHGameObject {


    public MHUIRankListWeekView mRankListWeekView;
    public MHUIRankListMyView mRankListMyView;
    public MHUIRankListTotalView mRankListTotalView;
    public GameObject mWeekRankObj;
    public UICheckbox mDefalutCheckWeekBox;

    public UILabel mGoldNumLab;

    /// <summary>
    /// Set by receiveFromRank and passed to a subview only when its tab is chosen.
    /// </summary>
    public List<RankInfo> mSumaryRankInfoList;
    public List<RankInfo> mWeekRankInfoList;
    public UIInfo.MyRankInfo mMyRankInfo;


    private MHUISwfLoad mSwfLoad;

    /// <summary>
    /// Adds the starblink animation as a child at a fixed local position under this view.
    /// </summary>
    void Start() {
        if (mSwfLoad == null) {
            mSwfLoad = MHWidget.addChild<MHUISwfLoad>(gameObject);
            mSwfLoad.name = "starblink";
            mSwfLoad.transform.localPosition = new Vector3(48f, 507f, -10f);
            mSwfLoad.loadStartblink();
        }
    }

    void Update() {
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) {
            back();
        }
    }

    void OnEnable() {
        // Each activation sets the weekly checkbox as the selected one.
        mDefalutCheckWeekBox.isChecked = true;
    }

    void OnDisable() {
    }

    /// <summary>
    /// checkMyView runs before the request, so the panel first shows mMyRankInfo from any earlier
    /// response until receiveFromRank replaces it.
    /// </summary>
    public void initView() {
        checkMyView();
        mGoldNumLab.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;
        sendToRank();
    }

    public void checkWeekView() {
        NGUITools.SetActive(mRankListMyView.gameObject, false);
        NGUITools.SetActive(mRankListTotalView.gameObject, false);
        NGUITools.SetActive(mWeekRankObj, true);
        mRankListWeekView.init(mWeekRankInfoList);
    }

    public void checkMyView() {
        NGUITools.SetActive(mRankListTotalView.gameObject, false);
        NGUITools.SetActive(mWeekRankObj, false);
        NGUITools.SetActive(mRankListMyView.gameObject, true);
        // The own-rank panel reads this field inside init, so it is assigned first.
        mRankListMyView.mMyRankInfo = mMyRankInfo;
        mRankListMyView.init();
    }

    public void checkTotalView() {
        NGUITools.SetActive(mWeekRankObj, false);
        NGUITools.SetActive(mRankListMyView.gameObject, false);
        NGUITools.SetActive(mRankListTotalView.gameObject, true);
        mRankListTotalView.init(mSumaryRankInfoList);
    }

    public void back() {
        MHUIManager.mSharedInstance.showRankListView(false);
        MHUIManager.mSharedInstance.showLoginView(true);
    }

    public void sendToRank() {
        // The stored only_user_id becomes the access key; if it was never saved, an empty key is
        // sent.
        string key = PlayerPrefs.GetString("only_user_id", string.Empty);

        RequestCommand _request = new RequestCommand();
        // role_id comes from int.Parse on the character ID string, so a non-numeric ID throws
        // before anything is queued.
        Header _header = new Header() {
            access_key = key,
            reqCode = SendPro.mRANK_COMMAND_ID,
            role_id = int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.characterID),
            channel = MHConstant.mUMENG_APP_CHANNEL
        };

        _request.header = _header;
        
        // The request is encoded and decoded back into result; the bytes, the decoded copy and the
        // sendToRank and receiveFromRank callbacks all go to the HTTP request.
        byte[] args = MHTool.protobufEncode(_request);
        RequestCommand result = MHTool.protobufDecode<RequestCommand>(args);

        GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseRank>(args, this, sendToRank, receiveFromRank,
            MHConstant.mSERVER_URL, SendPro.mRANK_COMMAND_ID, true, result));

        // The loading indicator is keyed by the rank command id, and receiveFromRank removes it
        // with the same key.
        RotateLoadingControl.getInstance.addWithKey(gameObject, SendPro.mRANK_COMMAND_ID, new Vector3(0, 0, 0));
    }

    public void receiveFromRank(object _object) {
        ResponseRank responseRank = _object as ResponseRank;

        mSumaryRankInfoList = responseRank.responseSumaryRank.rankInfo;
        mWeekRankInfoList = responseRank.responseWeekRank.rankInfo;

        Hashtable map = new Hashtable();
        map.Add("name", responseRank.selfRankInfo.name);
        map.Add("role_id", responseRank.selfRankInfo.role_id);
        map.Add("summary_best_score", responseRank.selfRankInfo.summary_best_score);
        map.Add("summary_rank", responseRank.selfRankInfo.summary_rank);
        map.Add("userid", responseRank.selfRankInfo.userid);
        map.Add("week_best_score", responseRank.selfRankInfo.week_best_score);
        map.Add("week_rank", responseRank.selfRankInfo.week_rank);
        map.Add("mySummaryAward", responseRank.selfRankInfo.mySummaryAward);
        map.Add("myWeekAward", responseRank.selfRankInfo.myWeekAward);

        // Only the self entry is copied through a Hashtable; the two rank lists are stored as
        // received.
        mMyRankInfo = new UIInfo.MyRankInfo(map);

        // Shows the own-rank panel with the new data, then removes the loading indicator.
        checkMyView();
        RotateLoadingControl.getInstance.removeWithKey(SendPro.mRANK_COMMAND_ID);
    }
}
