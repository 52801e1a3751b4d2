/*
 * Runs the first tutorial stage around a finished run. init shows one of three step panels, and on
 * step 0 it also records the run into the shared PlayerInfoData record, advances TaskControl
 * progress, saves, and uploads the score. The buttons then follow a fixed chain. step1 leaves the
 * run through a cutscene whose callbacks reach initExitGame and then showLoginView. step2 opens
 * the shop's prop page with the next panel. step3 pays for a prop upgrade and hides this tutorial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.cysato.game.balala3d.protoc;

public class Tutorial_1 : MHGameObject
{
    /// <summary>
    /// Panels for steps 0, 1 and 2; init checks each one for null before toggling it.
    /// </summary>
    public GameObject mStep1;
    public GameObject mStep2;
    public GameObject mStep3;

    public Tutorial_1()
    {

    }

    /// <summary>
    /// Hides all three panels first, so at most one is visible afterwards, then shows the one for
    /// the given step; any other step value leaves all of them hidden.
    /// </summary>
    public void init(Tutorial.TutorialItemStep _tutorialItemStep)
    {
        if (mStep1 != null)
        {
            NGUITools.SetActive(mStep1, false);
        }
        if (mStep2 != null)
        {
            NGUITools.SetActive(mStep2, false);
        }
        if (mStep3 != null)
        {
            NGUITools.SetActive(mStep3, false);
        }

        switch (_tutorialItemStep)
        {
            case Tutorial.TutorialItemStep.ItemStep0:
                if (mStep1 != null)
                {
                    NGUITools.SetActive(mStep1, true);
                    MHAnimate.scaleTo(
                        mStep1, null, string.Empty,
                        new Vector3(0.8f, 0.8f, 1f), new Vector3(1f, 1f, 1f),
                        0.5f, UITweener.Method.BounceIn
                    );

                    // Tutorial grant of 5000 gold and one more of prop "1000", both stored as
                    // numeric strings that are parsed, changed and written back. The grant only
                    // happens when mStep1 is assigned, and propLvUpBtn later takes the same 5000
                    // back.
                    PlayerInfoData.getInstance.mPlayerInfoNode.gold = ("" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 5000));
                    (PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"] = (int.Parse((PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"] as Hashtable)["Number"].ToString()) + 1).ToString();
                }
                // The run bookkeeping below runs whether or not mStep1 is set. Every player field
                // it touches is a string, so int.Parse throws FormatException on non-numeric text
                // and the save further down is then never reached.
                int meter = MHUIManager.mSharedInstance.mInGameView.mMeter;
                int coin = MHUIManager.mSharedInstance.mInGameView.mCoinTotal;
                // Applies the gold bonus as a fraction and truncates toward zero: 205 coins with
                // gradeGoldAdd "0.1" gives (int)225.5 = 225. This boosted figure, not the raw
                // total, feeds the gold tasks and the balance.
                coin = (int)(coin * (1f + float.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gradeGoldAdd)));
                int score = MHUIManager.mSharedInstance.mInGameView.mTotalScore;
                int obstacle = MHUIManager.mSharedInstance.mInGameView.mObstacle;
                Dictionary<string, string> eventAttributes = new Dictionary<string, string>();
                // Sends the distance to Umeng analytics with an empty attribute set and the meters
                // as the event value.
                Umeng.Analytics.Event("奔跑距离", eventAttributes, meter);
                // The run counter is incremented before the Activity and Day tasks read it, so
                // they see a count that includes this run.
                PlayerInfoData.getInstance.mPlayerInfoNode.todayRunTimes = ("" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.todayRunTimes) + 1));
                TaskControl.getInstance.updateTask(TaskInfo.Category.Activity, TaskInfo.Type.tenType, int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.todayRunTimes));
                PlayerInfoData.getInstance.mPlayerInfoNode.todayMeter = ("" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.todayMeter) + meter));
                // Party distance only accrues while activity 7013's isFinish is anything but "0"
                // and 7014's is exactly "0".
                if (!(PlayerInfoData.getInstance.mPlayerInfoNode.activity["7013"] as Hashtable)["isFinish"].ToString().Equals("0")
                    && (PlayerInfoData.getInstance.mPlayerInfoNode.activity["7014"] as Hashtable)["isFinish"].ToString().Equals("0"))
                {
                    PlayerInfoData.getInstance.mPlayerInfoNode.runPartyDis = ("" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.runPartyDis) + meter));
                    TaskControl.getInstance.updateTask(TaskInfo.Category.Activity, "13", int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.runPartyDis));
                }
                TaskControl.getInstance.updateTask(TaskInfo.Category.Day, TaskInfo.Type.tenType, int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.todayRunTimes));

                PlayerInfoData.getInstance.mPlayerInfoNode.todayHadGold = ("" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.todayHadGold) + coin));
                TaskControl.getInstance.updateTask(TaskInfo.Category.Day, TaskInfo.Type.oneType, int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.todayHadGold));

                // Compared with the stored best before that best is raised further down, so Day
                // task "48" fires only when this run beats the previous record. Moving the update
                // above this check would stop it firing at all.
                if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.highScores) < score)
                {
                    TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "48", 1);
                }

                TaskControl.getInstance.updateTask(TaskInfo.Category.Score, TaskInfo.Type.seventeenType, score);

                // getgold is the running total of earned gold; the Score tasks receive both that
                // total and this run's coin.
                PlayerInfoData.getInstance.mPlayerInfoNode.getgold = ("" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.getgold) + coin));
                TaskControl.getInstance.updateTask(TaskInfo.Category.Score, TaskInfo.Type.oneType, int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.getgold));
                TaskControl.getInstance.updateTask(TaskInfo.Category.Score, TaskInfo.Type.nineteenType, coin);
                TaskControl.getInstance.updateTask(TaskInfo.Category.Score, TaskInfo.Type.thirty_fourType, coin);
                TaskControl.getInstance.updateTask(TaskInfo.Category.Score, TaskInfo.Type.twenty_sixType, meter);

                TaskControl.getInstance.updateTask(TaskInfo.Category.Score, TaskInfo.Type.twentyTowType, obstacle);
                // obstacles is accumulated before the Score and Achievement tasks read it, as with
                // the run counter.
                PlayerInfoData.getInstance.mPlayerInfoNode.obstacles = ("" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.obstacles) + obstacle));

                TaskControl.getInstance.updateTask(TaskInfo.Category.Score, TaskInfo.Type.threeType, int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.obstacles));
                // Same gate as the distance block, keyed on activities 7011 and 7012.
                if (!(PlayerInfoData.getInstance.mPlayerInfoNode.activity["7011"] as Hashtable)["isFinish"].ToString().Equals("0")
                    && (PlayerInfoData.getInstance.mPlayerInfoNode.activity["7012"] as Hashtable)["isFinish"].ToString().Equals("0"))
                {
                    PlayerInfoData.getInstance.mPlayerInfoNode.runPartyObstacles = ("" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.runPartyObstacles) + obstacle));
                    TaskControl.getInstance.updateTask(TaskInfo.Category.Activity, TaskInfo.Type.threeType, int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.runPartyObstacles));
                }
                TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, TaskInfo.Type.threeType, int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.obstacles));
                TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, TaskInfo.Type.seventeenType, score);

                // Best score and farthest distance only ever rise.
                if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.highScores) < score)
                {
                    PlayerInfoData.getInstance.mPlayerInfoNode.highScores = ("" + score);
                }
                if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.farthestDistance) < meter)
                {
                    PlayerInfoData.getInstance.mPlayerInfoNode.farthestDistance = ("" + meter);
                }
                PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoinOnce = "1";
                // The run's coin is added on top of the earlier grant, and everything is saved
                // once before the upload.
                PlayerInfoData.getInstance.mPlayerInfoNode.gold = ("" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + coin));
                PlayerInfoData.getInstance.savePlayerInfo();
                this.sendToUploadingScore();
                break;

            case Tutorial.TutorialItemStep.ItemStep1:
                if (mStep2 != null)
                {
                    NGUITools.SetActive(mStep2, true);
                }
                break;

            case Tutorial.TutorialItemStep.ItemStep2:
                if (mStep3 != null)
                {
                    NGUITools.SetActive(mStep3, true);
                }
                break;

            default:
                break;
        }
    }

    public void step1()
    {
        exitGame();
    }

    public void step2()
    {
        if (mStep2 != null)
        {
            NGUITools.SetActive(mStep2, false);
        }

        // Sets the select state, hides login, then opens the shop on its prop page with gold and
        // the prop list refreshed.
        MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.ShopView;
        MHUIManager.mSharedInstance.showLoginView(false);
        MHUIManager.mSharedInstance.showShopView(true);
        MHUIManager.mSharedInstance.mShopView.showPropView();
        MHUIManager.mSharedInstance.mShopView.InitShowGold();
        MHUIManager.mSharedInstance.mShopView.mPropView.updateView();

        if (mStep3 != null)
        {
            NGUITools.SetActive(mStep3, true);
        }
        // Adds three star_bg sprites under mStep3 at x = 30, 75 and 120 (30 + i * 45), y 40, depth
        // 5. This method does not remove sprites left by an earlier call.
        for (int i = 0; i < 3; i++)
        {
            UISprite sprite_star1 = MHSprite.spriteWithTexture(mStep3.gameObject, MHConstant.mUI_ATLAS_PREFAB_PATH + "mh_shop_ui", "star_bg");
            sprite_star1.depth = 5;
            sprite_star1.name = "star_bg" + i;
            sprite_star1.transform.localPosition = new Vector3(30 + i * 45, 40, 0);
        }
        // PlayerPrefs keeps this progress index across sessions, unlike the in-memory player
        // fields.
        PlayerPrefs.SetInt("bll_tutorial_index", 8);
    }

    public void step3()
    {
        propLvUpBtn();
    }
    /// <summary>
    /// Charges 5000 only when the balance covers it, yet store entry 4006 is set to level 1 either
    /// way. The gold label shows the balance after any charge.
    /// </summary>
    public void propLvUpBtn()
    {
        if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) >= 5000)
        {
            PlayerInfoData.getInstance.mPlayerInfoNode.gold = ("" + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) - 5000));
        }
        MHUIManager.mSharedInstance.mShopView.mGoldNum.text = PlayerInfoData.getInstance.mPlayerInfoNode.gold;

        (PlayerInfoData.getInstance.mPlayerInfoNode.store["4006"] as Hashtable)["Level"] = 1;

        // Saves, hides this tutorial's own object through the tutorial view, and redraws the prop
        // list with the new level.
        PlayerInfoData.getInstance.savePlayerInfo();
        NGUITools.SetActive(MHUIManager.mSharedInstance.mTutorialView.mTutorial_1.gameObject, false);

        MHUIManager.mSharedInstance.mShopView.mPropView.updateView();

        // Green success tip (NGUI [00ff00] colour tag) drifts from y -10 to 10 over 2 s. Its
        // background fades over 2 s and its label over 3 s, and both fades name destory on this
        // object.
        MHUIManager.mSharedInstance.showRewardsTips("[00ff00]升级成功！", true, 200f);
        MHAnimate.moveTo(
            MHUIManager.mSharedInstance.mRewardsTips.gameObject, null, string.Empty,
            new Vector3(0f, -10f, -20f), new Vector3(0f, 10f, -20f), 2f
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

    /// <summary>
    /// Fade callback that hides the shared rewards tip with an empty message.
    /// </summary>
    public void destory()
    {
        MHUIManager.mSharedInstance.showRewardsTips(string.Empty, false, 320f);
    }

    /// <summary>
    /// Opens the cutscene with this object and the name initExitGame, so that string must match the
    /// method below. The in-game view and panel 1 are hidden straight away.
    /// </summary>
    public void exitGame()
    {
        MHUIManager.mSharedInstance.showCutscenesView(
             true, gameObject, "initExitGame"
         );
        MHUIManager.mSharedInstance.showInGameView(false);

        if (mStep1 != null)
        {
            NGUITools.SetActive(mStep1, false);
        }
    }

    /// <summary>
    /// Pauses the UI, stops effects, revives and resets the player, moves the skybox to the origin
    /// and the camera to the temple, and restores Time.timeScale to 1 in case it was left scaled.
    /// It then closes the cutscene with showLoginView as the next callback and swaps game music for
    /// launch music.
    /// </summary>
    public void initExitGame()
    {
        UIManagerOz.SharedInstance.Pause();
        AudioManager.SharedInstance.StopFX(true);

        GamePlayer.SharedInstance.IsDead = false;
        GameController.SharedInstance.OzSkyBox.transform.position = Vector3.zero;
        GameController.SharedInstance.MoveCameraToTemple();
        GameController.SharedInstance.Player.Reset();

        Time.timeScale = 1f;

        MHUIManager.mSharedInstance.showCutscenesView(
            false, gameObject, "showLoginView"
        );

        if (AudioManager.SharedInstance != null && AudioManager.SharedInstance.IsGameMusicPlaying())
        {
            AudioManager.SharedInstance.StopGameMusic();
        }
        AudioManager.SharedInstance.StartLaunchMusic();
    }

    /// <summary>
    /// Last link of the exit chain.
    /// </summary>
    public void showLoginView()
    {
        MHUIManager.mSharedInstance.showPauseGameView(false);
        MHUIManager.mSharedInstance.showLoginView(true);
    }

    /// <summary>
    /// Header carries the stored user id (empty if none), the character id parsed as an int, and
    /// the channel; the payload is mTotalScore as it reads now. The encoded bytes and a decoded
    /// copy are queued with this method as send event and receiveFromUploadingScore as receive
    /// event.
    /// </summary>
    public void sendToUploadingScore()
    {
        string accessKey = PlayerPrefs.GetString("only_user_id", string.Empty);
        RequestCommand package = new RequestCommand();
        Header header = new Header
        {
            access_key = accessKey,
            role_id = int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.characterID),
            channel = MHConstant.mUMENG_APP_CHANNEL
        };

        RequestUploadUserData requestUploadUserData = new RequestUploadUserData
        {
            uploadUserData = new UploadUserData
            {
                score = MHUIManager.mSharedInstance.mInGameView.mTotalScore
            }
        };

        package.header = header;
        package.requestUploadUserData = requestUploadUserData;

        byte[] protobufData = MHTool.protobufEncode(package);
        RequestCommand decodedRequest = MHTool.protobufDecode<RequestCommand>(protobufData);
        GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseUploadUserData>(
            protobufData, this,
            new HttpRequest.SendEvent(sendToUploadingScore),
            new HttpRequest.ReceiveEvent(receiveFromUploadingScore),
            MHConstant.mSERVER_URL, SendPro.mUPLOADING_COMMAND_ID, false, decodedRequest
        ));
    }

    /// <summary>
    /// Receive event for the upload; the response is not read.
    /// </summary>
    public void receiveFromUploadingScore(System.Object _object)
    {
    }
}
