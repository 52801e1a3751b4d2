/*
 * Drives the in-game HUD: it shows score, distance, coin count, the energy bar, the countdown,
 * prop tips, skill icons, the damage overlay and the boss health bar, and it keeps the running
 * score totals. Each run starts from resetView, which zeroes the counters, loads distance rule row
 * "0001" and works out the coin bonus from store item "4003". During play, setScore is called per
 * distance step, setCoinScore per coin and setObstacle per enemy. setScore then rebuilds
 * mTotalScore from the meter, coin and enemy parts. mUseBar picks which of the two energy bar sets
 * setBar, setProgress and doMPBlink act on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
*游戏内显示信息界面
*/
public class MHUIInGameView : MHGameObject {
    /// <summary>
    /// Shown and played in setScore when mMeter lands exactly on 500, and stopped in resetView.
    /// </summary>
    public GameEffectController mSpeedLineEffect;
    public UIFilledSprite mMPSlider;
    public UIFilledSprite mMPSlider2;
    public UILabel mMeterLab;
    public UILabel mGoldLab;
    [HideInInspector]
    public int mMeterScore;
    [HideInInspector]
    public int mCoinScore;

    /// <summary>
    /// The three backing fields below hold their value XORed with the same constant, and each
    /// getter XORs it again, so a read returns what was last written. A field still at its default
    /// zero does not read as 0 until resetView assigns 0 through the setter.
    /// </summary>
    int _p_totalScore;
    [HideInInspector]
    public int mTotalScore
    {
        get { return _p_totalScore ^ 0x522; }
        set { _p_totalScore = value ^ 0x522; }
    }

    int _p_meter;
    [HideInInspector]
    public int mMeter
    {
        get { return _p_meter ^ 0x522; }
        set { _p_meter = value ^ 0x522; }
    }

    int _p_coin;
    [HideInInspector]
    public int mCoin
    {
        get { return _p_coin ^ 0x522; }
        set { _p_coin = value ^ 0x522; }
    }

    /// <summary>
    /// Counts enemies hit; setObstacle adds its argument, and resetView sets it back to zero.
    /// </summary>
    [HideInInspector]
    public int mObstacle;
    public UISprite mCountdownSp;
    public GameObject mCountDownObj;
    [HideInInspector]
    public int mCoinScoreAdd;//金币增量
    [HideInInspector]
    public int mCoinTotal;
    public UILabel mTitleMeterLab;
    public UISlicedSprite mTitleMeterBgSp;
    public GameObject mTitleObj;


    /// <summary>
    /// Row of the basic info table behind the per-coin, per-meter and spawn distance values;
    /// resetView loads "0001" and setBonusItemDis swaps in later rows.
    /// </summary>
    private UIInfo.BasicInfoNode mBasicInfoNode;
    /// <summary>
    /// Cleared by every setCoinScore call and grown in setScore only on 250-meter marks, so it
    /// measures distance run since the last coin.
    /// </summary>
    private int mNotEatGoldMeter;   //未吃金币时的积分
    [HideInInspector]
    public int mNotUseReviveMeter;   //未使用复活时的积分

    [HideInInspector]
    public int mDoubleCoin = 1;
    [HideInInspector]
    public int mInGameScoreDouble = 1;
    public Camera myCamera;
    public GameObject mPropTips;
    public UISprite mPropSp;
    public UILabel mPropNameLab;
    [HideInInspector]
    public float mMPAdd;

    public UISprite mMPBlinkSp;
    public UISprite mMPBlinkSp2;

    [HideInInspector]
    public int mEnemyScoreAdd;
    public UILabel mAddScoreLab;
    public GameObject mLeftObj;
    public GameObject mRightObj;
    public UISprite mBloodFrameSp;

    private bool mIshowBlood = false;
    private TweenAlpha mTweenAlpha;
    public GameEffectController mMPBarEffect;
    public GameObject mTutorialObj;     //教程物体
    public GameObject mMPBar1;
    public GameObject mMPBar2;

    [HideInInspector]
    public int mUseBar = 0;     //0代表用新的，     1代表用旧的

    public GameObject mSkillContent;
    public UISprite mSkillName;
    public UISprite mTipsSp;
    public UISprite mTipsPosSP;

    public GameObject mEnmeyScoreObj;
    public UISprite mScore1;
    public UISprite mScore2;
    public List<GameObject> mSkillItems = new List<GameObject>();

    /// <summary>
    /// Set in OnEnable and passed with mCurrentLv to MHTool.obstacleScore in setObstacle.
    /// </summary>
    private int mObstacleWeightValue = 0;   //弱点权重值
    private int mCurrentLv = 0;     //当前角色等级

    public GameObject mBossBloodObj;
    public UIFilledSprite mBossBloodFrontBgSp;
    /// <summary>
    /// Holds the pending hide task so a newer health update can cancel it before scheduling
    /// another.
    /// </summary>
    private TimerTask mBossBloodTimerTask = null;   //管理Boss头顶血槽消失的timer

    public void setGoldSpAnimation()
    {
    }

    /// <summary>
    /// Runs each time the view is enabled: it snaps the side buttons and animates them in, then
    /// caches the current character's level. It also caches the weight from level table row "1005",
    /// which is a fixed key whatever the level; int.Parse throws if either text is not a number.
    /// </summary>
    void OnEnable()
    {
        moveBtnToCenter();

        UIInfo.HadCharacterInfoNode tHadCharacterInfoNode = new UIInfo.HadCharacterInfoNode(
            PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[PlayerInfoData.getInstance.mPlayerInfoNode.characterID] as System.Collections.Hashtable);

        mCurrentLv = int.Parse(tHadCharacterInfoNode.level);

        UIInfo.CharacterLevelNode tCharacterLevelNode = new UIInfo.CharacterLevelNode(
            UIDataControl.getInstance.mCharacterLevelTable["1005"] as System.Collections.Hashtable);
        mObstacleWeightValue = int.Parse(tCharacterLevelNode.WeightValue);
    }


    /// <summary>
    /// Puts the distance title back at its hidden height, so a showTitle coroutine cut short by
    /// disabling does not leave it on screen.
    /// </summary>
    void OnDisable() {
        mTitleObj.transform.localPosition = new Vector3(0.0f, 565.0f, 0.0f);
    }

    /**
     * 移动按钮到中间
     * */
    public void moveBtnToCenter() {
        // Each side snaps to its off-center offset (-120 or 220 on x) and then slides to the
        // origin over 0.5, so the buttons always start from the same place.
        if (mLeftObj != null) {
            mLeftObj.transform.localPosition = new Vector3(-120, 0, 0);
            MHAnimate.moveTo(mLeftObj, null, string.Empty,
                new Vector3(-120, 0, 0), new Vector3(0.0f, 0.0f, 0.0f), 0.5f);
        }
        if (mRightObj != null) {
            mRightObj.transform.localPosition = new Vector3(220, 0, 0);
            MHAnimate.moveTo(mRightObj, null, string.Empty,
                new Vector3(220, 0, 0), new Vector3(0.0f, 0.0f, 0.0f), 0.5f);
        }
    }

    /**
     * 移动按钮到两边
     * */
    public void moveBtnToSide() {
        // Reverse of moveBtnToCenter; it starts the slide from the origin without snapping first.
        if (mLeftObj != null) {
            MHAnimate.moveTo(mLeftObj, null, string.Empty,
                new Vector3(0, 0, 0), new Vector3(-120, 0, 0), 0.5f);
        }
        if (mRightObj != null) {
            MHAnimate.moveTo(mRightObj, null, string.Empty,
                new Vector3(0, 0, 0), new Vector3(220, 0, 0), 0.5f);
        }
    }



    /**
        *显示技能spName的内容
        */
    public void showSkillContent(string _spName)
    {
        NGUITools.SetActive(mSkillContent, true);
        mSkillName.spriteName = _spName;
    }

    /**
    *禁用技能
    */
    public void disableSkillContent()
    {
        NGUITools.SetActive(mSkillContent, false);
    }

    /**
     * 加载能量条
     * */
    public void setBar()
    {
        // Exactly one of the two energy bars is active after this call; it is run at the end of
        // resetView so a change to mUseBar takes effect each run.
        if (mUseBar == 0)
        {
            NGUITools.SetActive(mMPBar1,false);
            NGUITools.SetActive(mMPBar2,true);
        }
        else
        {
            NGUITools.SetActive(mMPBar1,true);
            NGUITools.SetActive(mMPBar2,false);
        }
    }

    /**
    * 显示倒数
    */
    public void setCountDown(int _spName)
    {
        // Only 0 to 3 are shown, each as the sprite named by its digit, for example 2 shows sprite
        // "2"; any other value hides the countdown sprite.
        if (_spName < 0 || _spName >= 4)
        {
            this.mCountdownSp.enabled = false;
            return;
        }
        this.mCountdownSp.enabled = true;
        this.mCountdownSp.spriteName = _spName.ToString();
        this.mCountdownSp.MakePixelPerfect();
        // Scales the countdown holder from 1 to 1.3 over 0.8 with ease-in on each call, so every
        // number gets its own pulse.
        MHAnimate.scaleTo(this.mCountDownObj, null, string.Empty,
            new Vector3(1.0f, 1.0f, 1.0f), new Vector3(1.3f, 1.3f, 1.0f), 0.8f, UITweener.Method.EaseIn);
    }

    /**
    * 显示血量
    */
    public void showBloodFrame()
    {
        if (mBloodFrameSp != null)
        {
            // The early return keeps repeated calls from stacking more blink tweens on the same
            // sprite while the overlay is already shown.
            if (mBloodFrameSp.enabled)
            {
                return;
            }
            mBloodFrameSp.enabled = true;
            mTweenAlpha = MHAnimate.blink(mBloodFrameSp.gameObject, null, string.Empty, 0.0f, 1.0f,
                0.5f, UITweener.Method.Linear, UITweener.Style.PingPong);
        }
    }

    /**
    * 隐藏血量
    */
    public void disableBloodFrame()
    {
        if (mBloodFrameSp != null)
        {
            // Destroying the tween component stops the ping-pong alpha blink before the sprite is
            // hidden.
            if (mTweenAlpha != null)
            {
                Destroy(mTweenAlpha);
            }

            mBloodFrameSp.enabled = false;
        }
    }

    public void resetView()
    {
        // The enemy score popup goes back to its start position (90, -230), matching where
        // setObstacle starts its move.
        NGUITools.SetActive(mEnmeyScoreObj, false);
        NGUITools.SetActive(mBossBloodObj, false);
        mEnmeyScoreObj.transform.localPosition = new Vector3(90, -230, 0);
        // A missing key reads as -1, so obstacle tips default to on; OpenTips writes 0 or -1 to
        // toggle this saved setting.
        int tTips = PlayerPrefs.GetInt("Obstacle_tips", -1);
        if (tTips == -1)
        {
            mTipsSp.spriteName = "tips_open";
            mTipsPosSP.transform.localPosition = new Vector3(25, -2, 0);
            GameController.SharedInstance.mIsShowObstacleTips = true;
        }
        else
        {
            mTipsSp.spriteName = "tips_close";
            mTipsPosSP.transform.localPosition = new Vector3(-25, -2, 0);
            GameController.SharedInstance.mIsShowObstacleTips = false;
        }
        if (mMPSlider != null)
        {
            mMPSlider.fillAmount = 0;
        }
        if (mMPSlider2 != null)
        {
            mMPSlider2.fillAmount = 0;
        }

        if (mMeterLab != null)
        {
            mMeterLab.text = "0";
        }
        if (mGoldLab != null)
        {
            mGoldLab.text = "0";
        }
        mCountdownSp.enabled = false;

        // All counters are zeroed through their setters, which matters for the XOR-backed
        // properties so their getters read 0 afterwards.
        GameController.SharedInstance.mMeterNor = 0f;
        mInGameScoreDouble = 1;
        mMeterScore = 0;
        mCoinScore = 0;
        mTotalScore = 0;
        mMeter = 0;
        mCoin = 0;
        mObstacle = 0;
        mDoubleCoin = 1;
        mCoinTotal = 0;
        mNotEatGoldMeter = 0;
        mNotUseReviveMeter = 0;
        mBasicInfoNode = new UIInfo.BasicInfoNode(UIDataControl.getInstance.mBasicInfoTable["0001"] as System.Collections.Hashtable);
        mCoinScoreAdd = 0;
        mEnemyScoreAdd = 0;
        mMPAdd = 0;

        // Looks for store item "4003" in the prop store table and adds EffectTrue at index level -
        // 1 to mCoinScoreAdd; for example level 2 reads index 1, while level "0" leaves the bonus
        // at 0. int.Parse throws on a non-number level.
        UIInfo.PlayerInfoStoreProp tPlayerInfoStoreProp = new UIInfo.PlayerInfoStoreProp(PlayerInfoData.getInstance.mPlayerInfoNode.store["4003"] as System.Collections.Hashtable);
        System.Collections.ArrayList tStoreInfoNormalTableProp = UIDataControl.getInstance.mStoreInfoNormalTable["PropStore"] as System.Collections.ArrayList;
        int tTableCountProp = tStoreInfoNormalTableProp.Count;
        for (int i = 0; i < tTableCountProp; i++)
        {
            UIInfo.PropStoreNode tPropStoreNode = new UIInfo.PropStoreNode(tStoreInfoNormalTableProp[i] as System.Collections.Hashtable);
            if (tPropStoreNode.Id.Equals("4003"))
            {
                if (tPlayerInfoStoreProp.Level.Equals("0"))
                {
                    mCoinScoreAdd = 0;
                }
                else
                {
                    mCoinScoreAdd += int.Parse(tPropStoreNode.EffectTrue[int.Parse(tPlayerInfoStoreProp.Level) - 1].ToString());
                }
            }
        }
        showPropTips(false);
        disableSkillItems();
        mMPBlinkSp.enabled = false;
        mMPBlinkSp2.enabled = false;
        mAddScoreLab.enabled = false;

        disableBloodFrame();
        mTitleObj.transform.localPosition = new Vector3(0.0f, 565.0f, 0.0f);
        if (mSpeedLineEffect)
        {
            mSpeedLineEffect.stop();
        }
        if (mTutorialObj != null)
        {
            // Destroy is deferred to the end of the frame, so childCount does not shrink during
            // the loop and every tutorial child is removed.
            for (int i = 0; i < mTutorialObj.transform.childCount; i++)
            {
                Destroy(mTutorialObj.transform.GetChild(i).gameObject);
            }
        }
        NGUITools.SetActive(mSkillContent, false);
        // Runs last, so the bar choice in mUseBar is applied after the blink sprites above are
        // hidden.
        setBar();
    }

    /**
    * 显示道具提示
    */
    public void showPropTips(bool _isShow)
    {
        if (mPropTips != null)
        {
            NGUITools.SetActive(mPropTips, _isShow);
        }
    }

    public void disableSkillItems()
    {
        // Each item must have children named "Sprite (skill_1)" and "Label"; if a FindChild call
        // returns null, the GetComponent call on it throws.
        int tSkillItemsCount = mSkillItems.Count;
        for (int i = 0; i < tSkillItemsCount; i++)
        {
            mSkillItems[i].transform.FindChild("Sprite (skill_1)").GetComponent<UISprite>().enabled = false;
            mSkillItems[i].transform.FindChild("Label").GetComponent<UILabel>().enabled = false;
        }
    }

    public void enableSKillItem(int _index, bool _isNeedBlink)
    {
        // _index must be within mSkillItems. The optional blink pings alpha between 1 and 0 over
        // 1.0 and keeps running until something stops it.
        mSkillItems[_index].transform.FindChild("Sprite (skill_1)").GetComponent<UISprite>().enabled = true;
        mSkillItems[_index].transform.FindChild("Label").GetComponent<UILabel>().enabled = true;
        if (_isNeedBlink)
        {
            MHAnimate.blink(mSkillItems[_index].gameObject, null, string.Empty, 1.0f, 0.0f,
                1.0f, UITweener.Method.Linear, UITweener.Style.PingPong);
        }
    }

    public void disableSKillItem(int _index)
    {
        mSkillItems[_index].transform.FindChild("Sprite (skill_1)").GetComponent<UISprite>().enabled = false;
        mSkillItems[_index].transform.FindChild("Label").GetComponent<UILabel>().enabled = false;
    }

    /**
    * 能量条满时动画
    */
    public void doMPBlink()
    {
        // Blinks the full-energy overlay of whichever bar mUseBar selects, between alpha 1 and
        // 0.3.
        if (mUseBar == 0)
        {
            mMPBlinkSp2.enabled = true;
            MHAnimate.blink(mMPBlinkSp2.gameObject, null, string.Empty, 1.0f, 0.3f,
                0.5f, UITweener.Method.Linear, UITweener.Style.PingPong);
        }
        else
        {
            mMPBlinkSp.enabled = true;
            MHAnimate.blink(mMPBlinkSp.gameObject, null, string.Empty, 1.0f, 0.3f,
                0.5f, UITweener.Method.Linear, UITweener.Style.PingPong);
        }
    }

    /**
    * 禁用闪烁动画
    */
    public void disableBlink()
    {
        // Hides both overlays whichever bar is in use; the blink tweens themselves are not removed
        // here.
        mMPBlinkSp.enabled = false;
        mMPBlinkSp2.enabled = false;
    }

    /**
     * 设置道具提示内容
     * */
    public void setPropTipsContent(BonusItem.BonusItemType _bonusItemType)
    {
        // Returns before the tip is shown when the environment set id is 7.
        if (TrackBuilder.SharedInstance.CurrentEnvironmentSetId == 7) { return; }       //旅行 竞技场 不执行
        showPropTips(true);

        // Bonus types not listed here keep the previous sprite and name, but the tip is still
        // shown and animated.
        switch (_bonusItemType)
        {
            case BonusItem.BonusItemType.Boost:
                mPropSp.spriteName = "boost";
                mPropNameLab.text = "冲刺药剂";
                break;
            case BonusItem.BonusItemType.DrugBundle:
                mPropSp.spriteName = "magic";
                mPropNameLab.text = "魔法药水";
                break;               
            case BonusItem.BonusItemType.MegaCoin:
                mPropSp.spriteName = "gold_bag";
                mPropNameLab.text = "大金币袋";
                break;
            case BonusItem.BonusItemType.ScoreBonus:
                mPropSp.spriteName = "double_score";
                mPropNameLab.text = "积分翻倍";
                break;
            case BonusItem.BonusItemType.Poof:
                mPropSp.spriteName = "shield";
                mPropNameLab.text = "护盾";
                break;
            case BonusItem.BonusItemType.Vacuum:
                mPropSp.spriteName = "vacuum";
                mPropNameLab.text = "磁石";
                break;
            case BonusItem.BonusItemType.AngelWingPiece:
                mPropSp.spriteName = "angel_piece";
                mPropNameLab.text = "天使碎片";
                break;
            case BonusItem.BonusItemType.DevilWingPiece:
                mPropSp.spriteName = "devil_piece";
                mPropNameLab.text = "恶魔碎片";
                break;
        }
        mPropSp.MakePixelPerfect();
        // Pops the tip from half size to full over 1.0 with BounceIn, naming disablePropTips on
        // this object as the callback target.
        MHAnimate.scaleTo(mPropTips, this.gameObject, "disablePropTips",
            new Vector3(0.5f, 0.5f, 1.0f),
            new Vector3(1.0f, 1.0f, 1.0f),
            1.0f, UITweener.Method.BounceIn);
    }

    public void disablePropTips()
    {
        StartCoroutine(onDisablePropTips());
    }

    /// <summary>
    /// Waits one second after the pop animation, then hides the tip.
    /// </summary>
    IEnumerator onDisablePropTips()
    {
        yield return new WaitForSeconds(1.0f);
        showPropTips(false);
    }

    /// <summary>
    /// Writes the fill of the bar mUseBar selects; _value is used as-is as a fill amount, and the
    /// other bar is left unchanged.
    /// </summary>
    public void setProgress(float _value)
    {
        if (mUseBar == 0)
        {
            if (mMPSlider2 != null)
            {
                mMPSlider2.fillAmount = _value;
            }
        }
        else
        {
            if (mMPSlider != null)
            {
                mMPSlider.fillAmount = _value;
            }
        }
    }

    public void setCoinCount(int _value)
    {
        if (mGoldLab != null)
        {
            mCoinTotal = _value;
            mGoldLab.text = string.Empty + _value;
        }
    }

    /// <summary>
    /// Adds energy per coin and coin score, for example 1 coin with GoldScore 5, mCoinScoreAdd 2
    /// and mInGameScoreDouble 2 gives 1 × (5 + 2) × 2 = 14. mTotalScore and the label are not
    /// refreshed here; the next setScore call rebuilds them.
    /// </summary>
    public void setCoinScore(int _coin)
    {
        GamePlayer.SharedInstance.addMP(float.Parse(mBasicInfoNode.GoldMP) + mMPAdd);
        mCoinScore += _coin * (int.Parse(mBasicInfoNode.GoldScore) + mCoinScoreAdd) * mInGameScoreDouble;
        mNotEatGoldMeter = 0;
    }

    public void setScore(int _value)
    {
        // The distance marks are matched by exact equality, so a step that jumps over 1000, 2000,
        // 8000 or 15000 never loads that row.
        mMeter += _value;
        // Each step is worth 10 unless this step lands on a mark, in which case only this step
        // uses the newly loaded row's MeterScore. For example a step of 1 at double 2 adds 1 × 10
        // × 2 = 20.
        int tCurrentMeterScoreAdd = 10;
        if (mMeter == 1)
        {
            setBonusItemDis("0001");
            tCurrentMeterScoreAdd = int.Parse(mBasicInfoNode.MeterScore);
        }
        else if (mMeter == 1000)
        {
            setBonusItemDis("0002");
            tCurrentMeterScoreAdd = int.Parse(mBasicInfoNode.MeterScore);
        }
        else if (mMeter == 2000)
        {
            setBonusItemDis("0003");
            tCurrentMeterScoreAdd = int.Parse(mBasicInfoNode.MeterScore);
        }
        else if (mMeter == 8000)
        {
            setBonusItemDis("0004");
            tCurrentMeterScoreAdd = int.Parse(mBasicInfoNode.MeterScore);
        }
        else if (mMeter == 15000)
        {
            setBonusItemDis("0005");
            tCurrentMeterScoreAdd = int.Parse(mBasicInfoNode.MeterScore);
        }
        mMeterScore += _value * tCurrentMeterScoreAdd * mInGameScoreDouble;
        // mTotalScore is rebuilt from its three parts on each call rather than added to, so it
        // stays equal to their sum.
        mTotalScore = mMeterScore + mCoinScore + mEnemyScoreAdd;

        mMeterLab.text = string.Empty + mTotalScore;

        // Runs only on a positive multiple of 250 meters: it shows the distance title, unless the
        // environment set id is 7, and pushes the three task counters.
        if (mMeter > 0 && mMeter % 250 == 0)
        {
            if (TrackBuilder.SharedInstance.CurrentEnvironmentSetId == 7){}
            else
            {
                StartCoroutine(showTitle()); 
            }

            // With steps of 1, this grows by 1 per 250-meter mark, not by 250.
            mNotEatGoldMeter += _value;
            TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "30", mNotEatGoldMeter);
            TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "35", mTotalScore);
            mNotUseReviveMeter += _value;
            TaskControl.getInstance.updateTask(TaskInfo.Category.Score, "29", mNotUseReviveMeter);
            if (mMeter == 500 && mSpeedLineEffect)
            {
                NGUITools.SetActive(mSpeedLineEffect.gameObject, true);
                mSpeedLineEffect.play();
            }
        }
    }


    public void setBonusItemDis(string _id)
    {
        // Each distance is 1000 / (1000 × chance), which equals 1 / chance; for example PropChance
        // "0.5" gives 2.0. A chance of 0 makes a float infinity rather than an exception.
        mBasicInfoNode = new UIInfo.BasicInfoNode(UIDataControl.getInstance.mBasicInfoTable[_id] as System.Collections.Hashtable);
        float tMinDistanceBetweenBonusItems = 1000.0f / (1000.0f * float.Parse(mBasicInfoNode.PropChance));
        BonusItemProtoData.SharedInstance.MinDistanceBetweenBonusItems = tMinDistanceBetweenBonusItems;
        float tMinDistanceBetweenCoinRuns = 1000.0f / (1000.0f * float.Parse(mBasicInfoNode.GoldChance));
        BonusItemProtoData.SharedInstance.MinDistanceBetweenCoinRuns = tMinDistanceBetweenCoinRuns;

        float tMinDistanceBetweenWingPieces = 1000.0f / (1000.0f * float.Parse(mBasicInfoNode.AngelPiece));
        BonusItemProtoData.SharedInstance.mMinDistanceBetweenAngelWingPiece = tMinDistanceBetweenWingPieces;
        float tMinDistanceBetweenDevilWingPiece = 1000.0f / (1000.0f * float.Parse(mBasicInfoNode.DevilPiece));
        BonusItemProtoData.SharedInstance.mMinDistanceBetweenDevilWingPiece = tMinDistanceBetweenDevilWingPiece;
    }

    public void setObstacle(int _value)
    {
        mObstacle += _value;
        // Enemy score comes from the weapon's base value, the level and the weight cached in
        // OnEnable; the weapon also grants its enemy energy.
        mEnemyScoreAdd += (int)MHTool.obstacleScore(GamePlayer.SharedInstance.mWeapon.mEnemyScoreAdd, mCurrentLv, mObstacleWeightValue);
        GamePlayer.SharedInstance.addMP(GamePlayer.SharedInstance.mWeapon.mEnemyMPAdd);
        NGUITools.SetActive(mEnmeyScoreObj, true);
        mEnmeyScoreObj.transform.localPosition = new Vector3(90, -230, 0);
        // The popup shows the first two digits of the weapon's enemy score, for example 25 gives
        // sprites "score_2" and "score_5". A one-digit value makes Substring(1, 1) throw, and
        // digits after the second are not shown.
        string tNum = GamePlayer.SharedInstance.mWeapon.mEnemyScoreAdd.ToString().Substring(0, 1);
        string tNum2 = GamePlayer.SharedInstance.mWeapon.mEnemyScoreAdd.ToString().Substring(1, 1);
        mScore1.spriteName = "score_" + tNum;
        mScore2.spriteName = "score_" + tNum2;
        // Moves the popup up from y -230 to -110 over 0.5 and names disableEnmeyScore as the
        // callback to hide it.
        MHAnimate.moveTo(mEnmeyScoreObj, this.gameObject, "disableEnmeyScore",
            new Vector3(90, -230, 0), new Vector3(90, -110, 0), 0.5f);
    }

    public void disableEnmeyScore()
    {
        NGUITools.SetActive(mEnmeyScoreObj, false);
    }


    public void EmitCoin()
    {
    }

    public void pauseGame()
    {
        // Pausing is skipped while the player is dying or dead, or when the game is already
        // paused.
        if (GamePlayer.SharedInstance.Dying || GamePlayer.SharedInstance.IsDead || GameController.SharedInstance.IsPaused)
            return;
        UIManagerOz.SharedInstance.Pause();
        MHUIManager.mSharedInstance.showBossWaringView(false);
        MHUIManager.mSharedInstance.showPauseGameView(true);
        MHUIManager.mSharedInstance.mPauseGameView.init();
        // Player data is saved at each pause.
        PlayerInfoData.getInstance.savePlayerInfo();
    }

    public IEnumerator showTitle()
    {
        // Shows the distance reached, drops the title from y 565 to 460, holds it for 2 seconds
        // and then moves it back up. Overlapping calls each run their own moves.
        mTitleMeterLab.text = string.Empty + mMeter;
        MHAnimate.moveTo(mTitleObj, null, string.Empty,
            new Vector3(0.0f, 565.0f, 0.0f), new Vector3(0.0f, 460.0f, 0.0f), 0.5f, UITweener.Method.BounceIn);
        yield return new WaitForSeconds(2f);
        MHAnimate.moveTo(mTitleObj, null, string.Empty,
            new Vector3(0.0f, 460.0f, 0.0f), new Vector3(0.0f, 565.0f, 0.0f), 0.3f);
    }

    public void OpenTips()
    {
        // Flips the saved tip setting: -1 (on) becomes 0 (off) and back. It updates the toggle
        // sprite, its x position of 25 or -25 and GameController's flag so they all stay in step.
        int tTips = PlayerPrefs.GetInt("Obstacle_tips", -1);
        if (tTips == -1)
        {
            mTipsSp.spriteName = "tips_close";
            mTipsPosSP.transform.localPosition = new Vector3(-25, -2, 0);
            PlayerPrefs.SetInt("Obstacle_tips", 0);
            GameController.SharedInstance.mIsShowObstacleTips = false;
        }
        else
        {
            mTipsSp.spriteName = "tips_open";
            mTipsPosSP.transform.localPosition = new Vector3(25, -2, 0);
            PlayerPrefs.SetInt("Obstacle_tips", -1);
            GameController.SharedInstance.mIsShowObstacleTips = true;
        }
    }

    /**
     * 显示怪物血量框
     * */
    public void showMonsterBloodFrame(float _monsterBloodRate)
    {
        // Does nothing unless both the holder and the fill sprite are assigned. _monsterBloodRate
        // goes straight into fillAmount.
        if (mBossBloodObj != null && mBossBloodFrontBgSp != null)
        {
            NGUITools.SetActive(mBossBloodObj, true);
            mBossBloodFrontBgSp.fillAmount = _monsterBloodRate;
            // Removes any pending hide task first, so only the task scheduled by the latest health
            // update stays registered with TimerController.
            if (mBossBloodTimerTask != null)
            {
                TimerController.getInstance.removeTimerTask(mBossBloodTimerTask);
            }
            mBossBloodTimerTask = new TimerTask(gameObject, hideMonsterBloodFrame, 2.0f, 1, null);    
            TimerController.getInstance.addTimerTask(mBossBloodTimerTask);
        }
    }

    /// <summary>
    /// The object argument is not used; the method matches the callback shape TimerTask is given.
    /// </summary>
    public void hideMonsterBloodFrame(object _obj)
    {
        if (mBossBloodObj != null)
        {
            NGUITools.SetActive(mBossBloodObj, false);
        }
    }

}
