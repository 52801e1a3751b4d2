/*
 * Shows the end-of-run results panel and records the run into the player's saved totals. initView
 * is the entry point. It applies the grade gold bonus and draws the score as digit sprites. It
 * then feeds the run's numbers to analytics and TaskControl, raises records and gold, saves, and
 * uploads the score. Finally it picks the button group and any follow-up dialogs from the tutorial
 * index, activity list and gift switch. The leave buttons store a destination in mChooseWhere and
 * start a cutscene, and initLoginView later resets the game, clears the digit sprites and opens
 * that destination; OnPlayClicked instead clears the sprites and starts another run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.cysato.game.balala3d.protoc;
using UnityEngine;

public class MHUISettlementView : MHGameObject
{
    /// <summary>
    /// Destination that initLoginView opens once the leave cutscene is done; each leave button sets
    /// one value before starting the cutscene, and the field starts as Zhujiemian, which opens the
    /// login view.
    /// </summary>
    public enum ChooseWhere
    {
        Qianghuawuqi,
        Qianghuadaoju,
        Renwushengji,
        Zhujiemian
    }
    public GameObject mTotalScore;
    public UILabel mColdLab;
    public UILabel mMeterLab;
    public UILabel mObstacleLab;

    public UISprite mCharacterSp;

    public GameObject mContentObj;

    /// <summary>
    /// Digit sprites created by showTotalScore; they stay under mTotalScore until OnPlayClicked or
    /// initLoginView destroys them and clears the list.
    /// </summary>
    private List<UISprite> mSpriteList = new List<UISprite>();

    /// <summary>
    /// Score of the last settled run, set in initView before the upload and the grade check, which
    /// both read it.
    /// </summary>
    private int mScore;
    /// <summary>
    /// Counts initView calls on this component; it is set back to zero only in the branch with no
    /// known gift switch, once it reaches three.
    /// </summary>
    private int mDeadTimes;

    public GameObject mTaskContentObj;
    public UISprite mAwardSp;
    public UILabel mAwardTxtLab;
    public UILabel mTaskTxtLab;
    public UILabel mTaskPlanLab;
    public UIFilledSprite mProgressSp;
    public GameObject mButtonGroup1;
    public GameObject mButtonGroup2;
    public GameObject mBianqiang;

    private MHUISettlementView.ChooseWhere mChooseWhere = MHUISettlementView.ChooseWhere.Zhujiemian;

    void OnEnable()
    {
        // Pops the panel in from 80% to full size over half a second on every activation; the
        // buttons that leave hid it.
        NGUITools.SetActive(mContentObj, true);
        MHAnimate.scaleTo(mContentObj, null, string.Empty, new Vector3(0.8f, 0.8f, 1), new Vector3(1, 1, 1), 0.5f, UITweener.Method.BounceIn);
        // Ends the play-time analytics event when the results appear; initLoginView ends the same
        // event again on the way out.
        Umeng.Analytics.EventEnd("GamePlayTime");
    }

    /// <summary>
    /// Settles one run in a fixed order: stop effects, boost coins, draw, report to analytics and
    /// tasks, update records and gold, save, upload, then choose buttons and dialogs. _coin is
    /// reassigned after the boost, so the labels, analytics, tasks and gold all see the boosted
    /// amount.
    /// </summary>
    public void initView(int _score, int _coin, int _meter, int _obstacle)
    {
        // Counted on every call before any branch, so the every-third-time check further down
        // already sees this run.
        mDeadTimes++;
        // Both in-game effects are stopped only when the MP bar effect exists; the speed line
        // effect has no check of its own.
        if (MHUIManager.mSharedInstance.mInGameView.mMPBarEffect != null)
        {
            MHUIManager.mSharedInstance.mInGameView.mMPBarEffect.stop();
            MHUIManager.mSharedInstance.mInGameView.mSpeedLineEffect.stop();
        }
        // Adds the grade gold bonus, stored as a fraction string: 100 coins with gradeGoldAdd
        // "0.2" gives (int)(100 * 1.2) = 120, and the cast truncates, so 101 at "0.15" gives 116.
        // float.Parse throws if the value is not numeric.
        _coin = (int)(_coin * (1 + float.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gradeGoldAdd)));
        // Builds the digit sprites for the score; refreshCharacter then switches the portrait to
        // the current character.
        showTotalScore(_score);
        refreshCharacter();
        mColdLab.text = string.Empty + _coin;
        mMeterLab.text = string.Empty + _meter;
        mObstacleLab.text = string.Empty + _obstacle;

        // One empty parameter table is shared by the four counter events, each of which carries
        // its value as the event number.
        Dictionary<string, string> parameter = new Dictionary<string, string>();
        Umeng.Analytics.Event("奔跑距离1", parameter, _meter);
        Umeng.Analytics.Event("奔跑积分1", parameter, _score);
        Umeng.Analytics.Event("奔跑金币1", parameter, _coin);
        Umeng.Analytics.Event("击杀怪物1", parameter, _obstacle);
        Umeng.GA.FailLevel(string.Empty + TrackBuilder.SharedInstance.CurrentEnvironmentSetId);//记录失败次数
        //任务更新
        PlayerInfoData.getInstance.mPlayerInfoNode.todayRunTimes = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.todayRunTimes) + 1);
        // Player info counters are kept as strings, each parsed, increased and written back before
        // a task reads it, so todayRunTimes already includes this run here and in the day task
        // further down; int.Parse throws on a non-numeric value.
        TaskControl.getInstance.updateTask(TaskInfo.Category.Activity, TaskInfo.Type.tenType, int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.todayRunTimes));

        // Adds the run distance to today's total; no task is updated from this total in this
        // method.
        PlayerInfoData.getInstance.mPlayerInfoNode.todayMeter = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.todayMeter) + _meter);

        // Distance counts toward runPartyDis only while entry 7013 is finished (isFinish not "0")
        // and 7014 is not; both entries must exist in the activity table, since a missing one
        // gives null and the chained lookup throws.
        if (!(PlayerInfoData.getInstance.mPlayerInfoNode.activity["7013"] as Hashtable)["isFinish"].ToString().Equals("0")
            && (PlayerInfoData.getInstance.mPlayerInfoNode.activity["7014"] as Hashtable)["isFinish"].ToString().Equals("0"))
        {
            PlayerInfoData.getInstance.mPlayerInfoNode.runPartyDis = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.runPartyDis) + _meter);
            TaskControl.getInstance.updateTask(TaskInfo.Category.Activity, "13", int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.runPartyDis));
        }

        TaskControl.getInstance.updateTask(TaskInfo.Category.Day, TaskInfo.Type.tenType, int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.todayRunTimes));

        // Today's gold total receives the boosted coins of this run.
        PlayerInfoData.getInstance.mPlayerInfoNode.todayHadGold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.todayHadGold) + _coin);
        TaskControl.getInstance.updateTask(TaskInfo.Category.Day, TaskInfo.Type.oneType, int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.todayHadGold));

        // Compared with highScores before that record is raised further down; moving the record
        // update above this check would stop it from ever passing for a new best.
        if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.highScores) < _score)
        {
            TaskControl.getInstance.updateTask(TaskInfo.Category.Day, "48", 1);
        }
        // Score tasks get this run's score here, while the gold and obstacle tasks below get
        // running totals: getgold and obstacles are raised first and the new totals passed on.
        TaskControl.getInstance.updateTask(TaskInfo.Category.Score, TaskInfo.Type.seventeenType, _score);

        PlayerInfoData.getInstance.mPlayerInfoNode.getgold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.getgold) + _coin);
        TaskControl.getInstance.updateTask(TaskInfo.Category.Score, TaskInfo.Type.oneType, int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.getgold));
        // These four task types receive this run's coins, distance and obstacles, not the totals.
        TaskControl.getInstance.updateTask(TaskInfo.Category.Score, TaskInfo.Type.nineteenType, _coin);
        TaskControl.getInstance.updateTask(TaskInfo.Category.Score, TaskInfo.Type.thirty_fourType, _coin);
        TaskControl.getInstance.updateTask(TaskInfo.Category.Score, TaskInfo.Type.twenty_sixType, _meter);
        TaskControl.getInstance.updateTask(TaskInfo.Category.Score, TaskInfo.Type.twentyTowType, _obstacle);

        PlayerInfoData.getInstance.mPlayerInfoNode.obstacles = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.obstacles) + _obstacle);
        TaskControl.getInstance.updateTask(TaskInfo.Category.Score, TaskInfo.Type.threeType, int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.obstacles));
        // Same gate as the party distance count, using entries 7011 and 7012, applied to
        // obstacles.
        if (!(PlayerInfoData.getInstance.mPlayerInfoNode.activity["7011"] as Hashtable)["isFinish"].ToString().Equals("0")
            && (PlayerInfoData.getInstance.mPlayerInfoNode.activity["7012"] as Hashtable)["isFinish"].ToString().Equals("0"))
        {
            PlayerInfoData.getInstance.mPlayerInfoNode.runPartyObstacles = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.runPartyObstacles) + _obstacle);
            TaskControl.getInstance.updateTask(TaskInfo.Category.Activity, TaskInfo.Type.threeType, int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.runPartyObstacles));
        }
        // Achievement tasks reuse the obstacle total just computed and this run's score.
        TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, TaskInfo.Type.threeType, int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.obstacles));
        TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, TaskInfo.Type.seventeenType, _score);
        // Records only rise: highScores and farthestDistance are replaced only by larger values,
        // so a stored 5000 and a run of 4800 leaves 5000.
        if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.highScores) < _score)
        {
            PlayerInfoData.getInstance.mPlayerInfoNode.highScores = string.Empty + _score;
        }
        if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.farthestDistance) < _meter)
        {
            PlayerInfoData.getInstance.mPlayerInfoNode.farthestDistance = string.Empty + _meter;
        }
        // Set on every settlement, before the save.
        PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoinOnce = "1";
        // Boosted coins are added to spendable gold, then savePlayerInfo persists every field
        // changed above in one call.
        PlayerInfoData.getInstance.mPlayerInfoNode.gold = string.Empty + (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + _coin);
        PlayerInfoData.getInstance.savePlayerInfo();
        // mScore must be set before sendToUploadingScore, which reads the field rather than taking
        // a parameter.
        mScore = _score;
        sendToUploadingScore();

        // Tutorial progress from PlayerPrefs, -1 when never set; from 12 on the second button
        // group replaces the first.
        int bllTutorialIndex = PlayerPrefs.GetInt("bll_tutorial_index", -1);
        if (bllTutorialIndex >= 12)
        {
            mButtonGroup1.SetActive(false);
            mButtonGroup2.SetActive(true);
        }
        else
        {
            mButtonGroup1.SetActive(true);
            mButtonGroup2.SetActive(false);
        }

        // The panel opened by showBianqiang starts hidden on each settlement.
        mBianqiang.SetActive(false);
        // At tutorial index 10 only the tutorial step may follow, and only while wing 1104 is not
        // owned; the reward and gift dialogs in the other branch are skipped for that run.
        if (bllTutorialIndex == 10)
        {
            if ((PlayerInfoData.getInstance.mPlayerInfoNode.wings["1104"] as Hashtable)["Have"].ToString().Equals("0"))
            {
                MHUIManager.mSharedInstance.mTutorialView.init(Tutorial.TutorialStep.Step10, Tutorial.TutorialItemStep.ItemStep0);
            }
        }
        else
        {
            // Reward count for activity 1005, only when it appears in the user's activity status.
            // Random.Range with ints returns 0 to 99, so rate < 50 is a 50% chance. Scores
            // 30000-49999 give 0 or 1, 50000-99999 give 1 plus a 45% chance of a second, 100000
            // and up give 2 plus a 30% chance of a third, and lower scores give none. Only the
            // first matching entry counts.
            int xiguaCount = 0;
            if (GameController.SharedInstance.mUserCommand != null && GameController.SharedInstance.mUserCommand.activityInfo != null && GameController.SharedInstance.mUserCommand.activityInfo.activityStatus != null)
            {
                for (int i = 0, length = GameController.SharedInstance.mUserCommand.activityInfo.activityStatus.Count; i < length; i++)
                {
                    if (GameController.SharedInstance.mUserCommand.activityInfo.activityStatus[i].activity_id.Equals("1005"))
                    {
                        if (_score >= 30000 && _score < 50000)
                        {
                            int rate = UnityEngine.Random.Range(0, 100);
                            if (rate < 50)
                            {
                                xiguaCount += 1;
                            }
                        }
                        else if (_score >= 50000 && _score < 100000)
                        {
                            xiguaCount += 1;

                            int rate = UnityEngine.Random.Range(0, 100);
                            if (rate < 45)
                            {
                                xiguaCount += 1;
                            }
                        }
                        else if (_score >= 100000)
                        {
                            xiguaCount += 2;

                            int rate = UnityEngine.Random.Range(0, 100);
                            if (rate < 30)
                            {
                                xiguaCount += 1;
                            }
                        }
                        break;
                    }
                }
            }
            // A positive count shows the dialog and raises the has_xigua counter by one per
            // settlement, not by the count.
            if (xiguaCount > 0)
            {
                MHUIManager.mSharedInstance.showQRJDialog(true, xiguaCount);
                int xiguaHintRemind = PlayerPrefs.GetInt("has_xigua", 0);
                PlayerPrefs.SetInt("has_xigua", ++xiguaHintRemind);
            }

            // gradeLv indexes the grade table; when it points past the last entry, neither the
            // grade dialog nor any gift dialog is shown.
            int gradeCount = UIDataControl.getInstance.mGradeArray.Count;
            int gradeIndex = int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gradeLv);
            if (gradeIndex <= gradeCount - 1)
            {
                UIInfo.GradeNode mGradeNode = new UIInfo.GradeNode(UIDataControl.getInstance.mGradeArray[gradeIndex] as Hashtable);
                // Reaching the score of the grade at the current index offers the grade dialog;
                // its node is assigned after the dialog is shown but before init, which uses it.
                if (mScore >= int.Parse(mGradeNode.score))
                {
                    MHUIManager.mSharedInstance.showGradeDialog(true);
                    MHUIManager.mSharedInstance.mGradeDialog.mGradeNode = mGradeNode;
                    MHUIManager.mSharedInstance.mGradeDialog.init();
                }
                else
                {
                    // Without a header the switch stays "-1" and falls into the last branch.
                    Header header = GameController.SharedInstance.mHeader as Header;
                    string giftSwitch = "-1";
                    if (header != null)
                    {
                        giftSwitch = header.giftSwitch;
                    }
                    // Gift dialogs follow a chain of PlayerPrefs flags that read -1 while unset:
                    // the first unset flag picks its dialog, and when all are set the first charge
                    // dialog shows. Switch 1 or 3 starts at xianshigift, switch 2 checks
                    // newplayergift first, and any other value runs the chain only every third
                    // settlement.
                    if (giftSwitch.Equals("1") || giftSwitch.Equals("3"))
                    {
                        int xianshiState = PlayerPrefs.GetInt("xianshigift", -1);
                        if (xianshiState == -1)
                        {
                            MHUIManager.mSharedInstance.showXianshiDialog(true);
                        }
                        else
                        {
                            int moxianState = PlayerPrefs.GetInt("moxianlibao", -1);
                            if (moxianState == -1)
                            {
                                MHUIManager.mSharedInstance.showMoxianLibaoDialog(true);
                            }
                            else
                            {
                                MHUIManager.mSharedInstance.showFirstChargeDialog(true);
                            }
                        }
                    }
                    else if (giftSwitch.Equals("2"))
                    {
                        int newPlayerState = PlayerPrefs.GetInt("newplayergift", -1);
                        if (newPlayerState == -1)
                        {
                            MHUIManager.mSharedInstance.showNewPlayerDialog(true);
                        }
                        else
                        {
                            int xianshiState = PlayerPrefs.GetInt("xianshigift", -1);
                            if (xianshiState == -1)
                            {
                                MHUIManager.mSharedInstance.showXianshiDialog(true);
                            }
                            else
                            {
                                int moxianState = PlayerPrefs.GetInt("moxianlibao", -1);
                                if (moxianState == -1)
                                {
                                    MHUIManager.mSharedInstance.showMoxianLibaoDialog(true);
                                }
                                else
                                {
                                    MHUIManager.mSharedInstance.showFirstChargeDialog(true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With mDeadTimes at 1, 2 and 3 on three settlements, only the third shows
                        // a dialog and sets the counter back to 0.
                        if (mDeadTimes >= 3)
                        {
                            mDeadTimes = 0;
                            int xianshiState = PlayerPrefs.GetInt("xianshigift", -1);
                            if (xianshiState == -1)
                            {
                                MHUIManager.mSharedInstance.showXianshiDialog(true);
                            }
                            else
                            {
                                int moxianState = PlayerPrefs.GetInt("moxianlibao", -1);
                                if (moxianState == -1)
                                {
                                    MHUIManager.mSharedInstance.showMoxianLibaoDialog(true);
                                }
                                else
                                {
                                    MHUIManager.mSharedInstance.showFirstChargeDialog(true);
                                }
                            }
                        }
                    }
                }
            }
        }
        // Runs on every path, the tutorial one included.
        updateTodayTask();
    }

    /// <summary>
    /// Shows the first daily task whose isFinish is "0" with its progress and reward, then stops
    /// looking. The fill is Goal / Number, so 3 of 10 gives 0.3. Each shown task's Id must exist in
    /// the daily task table. If no task is unfinished the task area is hidden; with no task list
    /// nothing changes.
    /// </summary>
    public void updateTodayTask()
    {
        if (PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask != null)
        {
            int length = PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask.Count;
            bool bFinish = false;
            for (int i = 0; i < length; i++)
            {
                UIInfo.PlayerInfoEveryDayTaskNode PlayerInfoNode = new UIInfo.PlayerInfoEveryDayTaskNode(PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask[i] as Hashtable);
                if (PlayerInfoNode.isFinish.Equals("0"))
                {
                    UIInfo.EverydayTaskNode EverydayNode = new UIInfo.EverydayTaskNode(UIDataControl.getInstance.mEverydayTaskTable[PlayerInfoNode.Id] as Hashtable);
                    mTaskTxtLab.text = PlayerInfoNode.Name;

                    mTaskPlanLab.text = PlayerInfoNode.Goal + "/" + EverydayNode.Task["Number"].ToString();
                    mProgressSp.fillAmount = float.Parse(PlayerInfoNode.Goal) / float.Parse(EverydayNode.Task["Number"].ToString());
                    // Award types other than Gold and Fuhuobi fall back to the gold icon;
                    // MakePixelPerfect resizes the sprite to its new image.
                    switch (EverydayNode.Award["Type"].ToString())
                    {
                        case "Gold":
                            mAwardSp.spriteName = "gold_icon";
                            mAwardSp.MakePixelPerfect();
                            break;

                        case "Fuhuobi":
                            mAwardSp.spriteName = "revive_icon";
                            mAwardSp.MakePixelPerfect();
                            break;

                        default:
                            mAwardSp.spriteName = "gold_icon";
                            mAwardSp.MakePixelPerfect();
                            break;
                    }
                    mAwardTxtLab.text = "x" + EverydayNode.Award["Number"].ToString();
                    bFinish = true;
                    break;
                }
            }
            if (!bFinish)
            {
                NGUITools.SetActive(mTaskContentObj, false);
            }
        }
    }

    public void refreshGrade()
    {

    }

    /// <summary>
    /// Maps a character id to its icon sprite name; unknown ids get the same icon as 5000.
    /// </summary>
    public string characterIcon(string _id)
    {
        string iconStr = string.Empty;
        switch (_id)
        {
            case "5000":
                iconStr = "meiqi_icon";
                break;

            case "5001":
                iconStr = "meixue_icon";
                break;

            case "5002":
                iconStr = "beibei_icon";
                break;

            case "5003":
                iconStr = "xiaolan_icon";
                break;

            case "5004":
                iconStr = "youle_icon";
                break;

            default:
                iconStr = "meiqi_icon";
                break;
        }
        return iconStr;
    }

    /// <summary>
    /// Sets the portrait from the current character id; an unknown id leaves the previous sprite in
    /// place.
    /// </summary>
    public void refreshCharacter()
    {
        switch (PlayerInfoData.getInstance.mPlayerInfoNode.characterID)
        {
            case "5000":
                mCharacterSp.spriteName = "settlement_meiqi";
                break;

            case "5001":
                mCharacterSp.spriteName = "settlement_meixue";
                break;

            case "5002":
                mCharacterSp.spriteName = "settlement_beibei";
                break;

            case "5003":
                mCharacterSp.spriteName = "settlement_lanxiao";
                break;

            case "5004":
                mCharacterSp.spriteName = "settlement_youle";
                break;
           
             default:
                break;
        }
    }

    /// <summary>
    /// Draws each decimal digit as its own sprite, named by position, spaced 50 units apart and
    /// centred with integer arithmetic. Three digits start at -(2*50)/2 = -50, giving -50, 0, 50;
    /// four digits start at -150/2 = -75, giving -75, -25, 25, 75. The digit character selects the
    /// sprite image.
    /// </summary>
    public void showTotalScore(int _score)
    {
        string mScoreStr = _score.ToString();
        char[] mChars = mScoreStr.ToCharArray();
        for (int i = 0, length = mScoreStr.Length; i < length; i++)
        {
            UISprite mScoreSp = MHSprite.spriteWithTexture(mTotalScore, MHConstant.mUI_ATLAS_PREFAB_PATH + "mh_settlement_ui", string.Empty + mChars[i]);
            mScoreSp.name = string.Empty + i;
            mScoreSp.transform.localPosition = new Vector3(-(length - 1) * 50 / 2 + i * 50, 0, 0);
            mSpriteList.Add(mScoreSp);
        }
    }

    /// <summary>
    /// Replay path: destroys the digit sprites first so the next settlement starts with an empty
    /// score row, then resets the in-game view, closes this panel, starts the run and shows the
    /// prop picker.
    /// </summary>
    public void OnPlayClicked()
    {
        for (int i = 0, length = mSpriteList.Count; i < length; i++)
        {
            Destroy(mSpriteList[i].gameObject);
        }
        mSpriteList.Clear();
        MHUIManager.mSharedInstance.mInGameView.resetView();
        MHUIManager.mSharedInstance.closeSettlementView();
        GameController.SharedInstance.OnPlayClickedUI();
        MHUIManager.mSharedInstance.showUsePropView(true);
        MHUIManager.mSharedInstance.mUsePropView.initView();
    }

    /// <summary>
    /// Leave path to the main view: mChooseWhere is set before the cutscene starts because
    /// initLoginView reads it to pick the destination; the content hidden here is shown again by
    /// OnEnable next time.
    /// </summary>
    public void back()
    {
        mChooseWhere = MHUISettlementView.ChooseWhere.Zhujiemian;
        MHUIManager.mSharedInstance.showCutscenesView(true, gameObject, "initLoginView");
        MHUIManager.mSharedInstance.showInGameView(false);
        if (mContentObj != null)
        {
            NGUITools.SetActive(mContentObj, false);
        }
        MHUIManager.mSharedInstance.showBossWaringView(false);
    }

    /// <summary>
    /// Finishes a leave: clears the score sprites, resets player, camera and sky box, hides the
    /// cutscene, swaps game music for launch music, may show the first charge offer, closes this
    /// panel and then opens the view stored in mChooseWhere.
    /// </summary>
    public void initLoginView()
    {
        for (int i = 0, length = mSpriteList.Count; i < length; i++)
        {
            Destroy(mSpriteList[i].gameObject);
        }
        mSpriteList.Clear();

        UIManagerOz.SharedInstance.Pause();

        AudioManager.SharedInstance.StopFX(true);
        GamePlayer.SharedInstance.IsDead = false;
        GameController.SharedInstance.OzSkyBox.transform.position = Vector3.zero;
        GameController.SharedInstance.MoveCameraToTemple();
        GameController.SharedInstance.Player.Reset();

        // Time scale goes back to 1 whatever value the run left it at.
        Time.timeScale = 1.0f;
        MHUIManager.mSharedInstance.showCutscenesView(false, null, string.Empty);
        if (AudioManager.SharedInstance != null)
        {
            if (AudioManager.SharedInstance.IsGameMusicPlaying())
            {
                AudioManager.SharedInstance.StopGameMusic();
            }
        }
        AudioManager.SharedInstance.StartLaunchMusic();
        Umeng.Analytics.EventEnd("GamePlayTime");

        int bllTutorialIndex = PlayerPrefs.GetInt("bll_tutorial_index", -1);
        // Past tutorial index 7, a shouchongdalibao flag of 1 is consumed by setting it to 0, so
        // the first charge offer shows once per raised flag, and only while buyFirstCharge is "0".
        if (bllTutorialIndex > 7)
        {
            int shouChongGiftState = PlayerPrefs.GetInt("shouchongdalibao", -1);
            if (shouChongGiftState == 1)
            {
                PlayerPrefs.SetInt("shouchongdalibao", 0);
                if (PlayerInfoData.getInstance.mPlayerInfoNode.buyFirstCharge.Equals("0"))
                {
                    MHUIManager.mSharedInstance.showFirstChargeDialog(true);
                }
            }
        }

        MHUIManager.mSharedInstance.closeSettlementView();
        // The shop, intensify and choose destinations set mUISelectState first, so their back
        // handling (see MHUIShopView.doBack) knows where to return; for ShopView that is the login
        // view.
        switch (mChooseWhere)
        {
            case MHUISettlementView.ChooseWhere.Zhujiemian:
                MHUIManager.mSharedInstance.showLoginView(true);
                break;
            case MHUISettlementView.ChooseWhere.Qianghuadaoju:
                MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.ShopView;
                MHUIManager.mSharedInstance.showShopView(true);
                MHUIManager.mSharedInstance.mShopView.showPropView();
                MHUIManager.mSharedInstance.mShopView.InitShowGold();
                MHUIManager.mSharedInstance.mShopView.mPropView.updateView();
                break;
            case MHUISettlementView.ChooseWhere.Qianghuawuqi:
                MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.IntensifyView;
                MHUIManager.mSharedInstance.showIntensifyView(true);
                MHUIManager.mSharedInstance.mIntensifyView.initView(PlayerInfoData.getInstance.mPlayerInfoNode.characterID);
                break;
            case MHUISettlementView.ChooseWhere.Renwushengji:
                MHUIManager.mSharedInstance.mUISelectState = MHUIManager.UISelectState.ChooseView;
                MHUIManager.mSharedInstance.showChooseView(true);
                MHUIManager.mSharedInstance.mChooseView.initView();
                MHUIManager.mSharedInstance.mChooseView.showLvUpView();
                break;
            default:
                MHUIManager.mSharedInstance.showLoginView(true);
                break;
        }
    }

    /// <summary>
    /// Opens the panel whose three buttons below each leave for a different view.
    /// </summary>
    public void showBianqiang()
    {
        mBianqiang.SetActive(true);
        Umeng.Analytics.Event("我要变强按钮");
    }

    private void closeBianqiang()
    {
        if (mBianqiang.activeSelf)
        {
            mBianqiang.SetActive(false);
        }
    }

    /// <summary>
    /// Same leave sequence as back, but it also hides that panel and targets weapon intensify.
    /// </summary>
    public void showQianghuaWuqi()
    {
        mBianqiang.SetActive(false);
        mChooseWhere = MHUISettlementView.ChooseWhere.Qianghuawuqi;
        MHUIManager.mSharedInstance.showCutscenesView(true, gameObject, "initLoginView");
        MHUIManager.mSharedInstance.showInGameView(false);
        if (mContentObj != null)
        {
            NGUITools.SetActive(mContentObj, false);
        }
        MHUIManager.mSharedInstance.showBossWaringView(false);

        Umeng.Analytics.Event("我要变强武器强化按钮");
    }

    /// <summary>
    /// Same leave sequence, targeting the character level-up view.
    /// </summary>
    public void showPlayerLevelUp()
    {
        mBianqiang.SetActive(false);
        mChooseWhere = MHUISettlementView.ChooseWhere.Renwushengji;
        MHUIManager.mSharedInstance.showCutscenesView(true, gameObject, "initLoginView");
        MHUIManager.mSharedInstance.showInGameView(false);
        if (mContentObj != null)
        {
            NGUITools.SetActive(mContentObj, false);
        }
        MHUIManager.mSharedInstance.showBossWaringView(false);

        Umeng.Analytics.Event("我要变强人物升级按钮");
    }

    /// <summary>
    /// Same leave sequence, targeting the shop's prop tab.
    /// </summary>
    public void showQianghuaDaoju()
    {
        mBianqiang.SetActive(false);
        mChooseWhere = MHUISettlementView.ChooseWhere.Qianghuadaoju;
        MHUIManager.mSharedInstance.showCutscenesView(true, gameObject, "initLoginView");
        MHUIManager.mSharedInstance.showInGameView(false);
        if (mContentObj != null)
        {
            NGUITools.SetActive(mContentObj, false);
        }
        MHUIManager.mSharedInstance.showBossWaringView(false);

        Umeng.Analytics.Event("我要变强道具强化按钮");
    }

    /// <summary>
    /// Uploads mScore with a header built from the saved only_user_id (empty when unset), the
    /// character id as role and the channel constant. The command is encoded to protobuf bytes and
    /// decoded again into a second object. Both the bytes and the decoded copy go into the queued
    /// request, together with this method and receiveFromUploadingScore as callbacks.
    /// </summary>
    public void sendToUploadingScore()
    {
        string key = PlayerPrefs.GetString("only_user_id", string.Empty);

        RequestCommand rc = new RequestCommand();

        Header h = new Header();
        h.access_key = key;
        // characterID must be numeric, or int.Parse throws before anything is queued.
        h.role_id = int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.characterID);
        h.channel = MHConstant.mUMENG_APP_CHANNEL;

        RequestUploadUserData mUserData = new RequestUploadUserData();
        mUserData.uploadUserData = new UploadUserData();
        mUserData.uploadUserData.score = mScore;

        rc.header = h;
        rc.requestUploadUserData = mUserData;
        byte[] mContent = MHTool.protobufEncode<RequestCommand>(rc);

        RequestCommand rc2 = MHTool.protobufDecode<RequestCommand>(mContent);

        GameController.SharedInstance.addHttpRequest(new HttpRequestPro<RequestCommand, ResponseUploadUserData>(
                        mContent,
                        this,
                        sendToUploadingScore,
                        receiveFromUploadingScore,
                        MHConstant.mSERVER_URL,
                        SendPro.mUPLOADING_COMMAND_ID,
                        false,
                        rc2));
    }

    public void receiveFromUploadingScore(object _object)
    {
    }
}
