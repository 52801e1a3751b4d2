/*
 * Runs the boss fight. It loads hit points and three level configs from UIDataControl, keeps the
 * boss 12 units ahead of the player, and drives a repeating attack loop. Once
 * addMonsterAnimationListener has registered the clips, the loop runs like this: the end of a clip
 * arms an attack timer, attack clones a skill prefab from mMonsterSkill, startAttack schedules the
 * matching boss clip, and that clip's end arms the next timer. Which skill comes next depends on
 * the level that mCurrentDistanceSinceBoss selects, and on a per-level sequence index and repeat
 * counter. beAttacked lowers life until death stops both timers and clears the skills, and Reset
 * prepares the boss for another fight.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Monster : MHGameObject
{
	/// <summary>
	/// Values are also the payload that TimerTask passes to playMonsterAnimation, which casts the
	/// object back to int. getAnimationNameByType maps each non-EMPTY value to a clip name.
	/// </summary>
	public enum monsterAnimationTypes
	{
		EMPTY = 0,
		IDLE = 1,
		ENTRANCE = 2,
		BE_ATTACKED = 3,
		DYING = 4,
		CONJURE = 5,
        ROLLING_STONE = 6,
        ICE_THORN = 7,
        FIRE_BALL = 8,
        THUNDERBOLT = 9
	}
	
	/// <summary>
	/// Skill prefabs indexed by MonsterSkillBase.MonsterSkillType values. attack clones the entry
	/// at the index calculateBossSkillIdx chose, so this list must follow that enum's order.
	/// </summary>
	public List<MonsterSkillBase> mMonsterSkill = new List<MonsterSkillBase>();
	
    public Animation mMonsterAnimation;
    public GameObject mMonsterShadowObj;

    public GameObject mMonsterObj;
	public GameObject mAttackRoot;

    public Camera mMonsterCamera;
	public Camera mCharacterCamera;

    public GameEffectController mBossBeAttackEffect;
    public GameEffectController mBossRuchangEffect;

    private MHAnimation mMecAnimator;
    
	/// <summary>
	/// Awake overwrites this with the table's Hp. beAttacked divides by it for the health bar, so
	/// it must stay non-zero.
	/// </summary>
	[HideInInspector]
	public int mMONSTER_FULL_LIFE = 1;
	/// <summary>
	/// Set from outside. getBossLevelNode compares it with each level's ConditionMin and
	/// ConditionMax, and a negative value yields no attacks.
	/// </summary>
	public int mCurrentDistanceSinceBoss;
	public int mMonsterLifeCount;
	public int mMonsterCreateBombsTimes;
	
	[HideInInspector]
	private bool hasFlownIn = false;

	[HideInInspector]
	public bool mIsStartBossFight;
	
	[HideInInspector]
	public bool mIsDeath;
	
	private float mAttackIntervalTime;
	
	/// <summary>
	/// At most one task of each kind is held. resetMonsterAttackTimerTask re-arms the attack task,
	/// setAttackTimerTask replaces the animation task, and death and Reset remove both.
	/// </summary>
	private TimerTask mAttackTimerTask;
	private TimerTask mMonsterAnimationTimerTask;
	
    public UIInfo.BossLevelNode mBossLevelNode1;
    public UIInfo.BossLevelNode mBossLevelNode2;
    public UIInfo.BossLevelNode mBossLevelNode3;
    /// <summary>
    /// LevelId used on the previous pick. A different level on the next pick restarts the attack
    /// sequence.
    /// </summary>
    public string mLastBossLevel;
    /// <summary>
    /// Position in the current level's AttackSequence, and how many picks have used that entry so
    /// far.
    /// </summary>
    private int mAttackSequenceIdx;
    private int mAttackSequenceTime;

	/// <summary>
	/// Written by calculateBossSkillIdx and read 0.1 s later in startAttack, so they describe the
	/// most recent pick.
	/// </summary>
	private monsterAnimationTypes mMonsterAnimationToPlayType;
	private float mMonsterAnimationOffsetTime;

    private List<GameObject> mMonsterSkillsList = new List<GameObject>();
    /// <summary>
    /// Candidates for the CALL attack type. One is picked at random on each call.
    /// </summary>
    private int[] mBossCallSkills = {(int)MonsterSkillBase.MonsterSkillType.FIREBALL, (int)MonsterSkillBase.MonsterSkillType.ICE_WAVE, (int)MonsterSkillBase.MonsterSkillType.ROLLING_STONES};

    /// <summary>
    /// Holds the AttackBossTimes pref. -1 is the default GetInt returns when the key is absent, and
    /// the code only ever writes 1. While it is -1, each hit costs 2 life.
    /// </summary>
    private int mTimes = 0;
	
	public bool HasFlownIn
	{
		get
		{
			return hasFlownIn;
		}
	}
	
	private Vector3 runToTargetLocation = Vector3.zero;
	private Vector3 currentForward = Vector3.zero;
	
	/// <summary>
	/// Needs UIDataControl's tables to be loaded, with level keys "1", "2" and "3". mLastBossLevel
	/// starts at level 1's id, so the first level-1 pick counts as the same level rather than a
	/// change.
	/// </summary>
	void Awake() {
        UIInfo.BossNode node = new UIInfo.BossNode(UIDataControl.getInstance.mBossTable);
        mMONSTER_FULL_LIFE = int.Parse(node.Hp);
        mMonsterLifeCount = mMONSTER_FULL_LIFE;

        mBossLevelNode1 = new UIInfo.BossLevelNode(UIDataControl.getInstance.mBossLevelTable["1"] as Hashtable);
        mBossLevelNode2 = new UIInfo.BossLevelNode(UIDataControl.getInstance.mBossLevelTable["2"] as Hashtable);
        mBossLevelNode3 = new UIInfo.BossLevelNode(UIDataControl.getInstance.mBossLevelTable["3"] as Hashtable);

        mLastBossLevel = mBossLevelNode1.LevelId;
    }

    /// <summary>
    /// Unity does not call this itself. It does nothing while the player is dying or dead. During
    /// the fight the boss sits 12 units along the player's forward and 2.5 above the player, with
    /// yaw equal to the player's minus 180 so it faces back toward them.
    /// </summary>
    public void doUpdate() {
        if (GamePlayer.SharedInstance.Dying || GamePlayer.SharedInstance.IsDead) {
            return;
        }

        if (mIsStartBossFight) {
            runToTargetLocation = GamePlayer.SharedInstance.CurrentPosition;
            runToTargetLocation.y = GamePlayer.SharedInstance.CurrentPosition.y + 2.5f;
            
            currentForward = GamePlayer.SharedInstance.CachedTransform.forward;

            transform.eulerAngles = new Vector3(GamePlayer.SharedInstance.CachedTransform.eulerAngles.x, GamePlayer.SharedInstance.CachedTransform.eulerAngles.y - 180f, GamePlayer.SharedInstance.CachedTransform.eulerAngles.z);
            transform.position = runToTargetLocation + currentForward * 12f;
        }
    }
    
    /// <summary>
    /// Runs at most once per fight, because hasFlownIn blocks repeats until Reset. It does nothing
    /// without an Animation. It reads AttackBossTimes here so that beAttacked knows the damage per
    /// hit.
    /// </summary>
    public void flyIn() {
        if (!hasFlownIn) {
            if (mMonsterAnimation) {
                hasFlownIn = true;
                mTimes = PlayerPrefs.GetInt("AttackBossTimes", -1);

                StartCoroutine(showBossWarning());
            }
        }
    }

    /// <summary>
    /// Shows the warning view for 3 s, then reveals the boss, plays the ENTRANCE clip and its
    /// effect, and plays bll_nvwang_xiao 2 s later.
    /// </summary>
    public IEnumerator showBossWarning() {
        MHUIManager.mSharedInstance.showBossWaringView(true);
        yield return new WaitForSeconds(3f);
        MHUIManager.mSharedInstance.showBossWaringView(false);

        AudioManager.SharedInstance.MusicVolume = 0.8f;
        AudioManager.SharedInstance.UpdateMusicVolume();

        if (mMonsterObj) {
            mMonsterObj.SetActive(true);
        }

        playMonsterAnimation(monsterAnimationTypes.ENTRANCE);

        if (mBossRuchangEffect != null) {
            mBossRuchangEffect.play();
        }

        yield return new WaitForSeconds(2f);
        AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_nvwang_xiao, 1f, 1f);
    }

	/// <summary>
	/// Start callback. When the entrance clip starts, it switches to the monster camera and shows
	/// the shadow.
	/// </summary>
	private void animationStartEvent(string _name) {
        if (_name.Equals("ruchang")) {
            ExchangeCamera(true);
            setMonsterShadow(true);
        }
	}

    /// <summary>
    /// End callback. When the death clip ends, it hides the boss, shows the win view if the player
    /// lived, and returns without arming another attack. Every other registered clip arms the next
    /// attack, which keeps the loop going; the entrance clip also restores the character camera
    /// first.
    /// </summary>
    private void animationEndEvent(string _name, float _time) {
		if (_name.Equals("siwang")) {
            gameObject.SetActive(false);

			if (!GamePlayer.SharedInstance.IsDead) {
				MHUIManager.mSharedInstance.showBossWinView(true);
			}

			return;
		}
		
		if (_name.Equals("ruchang")) {
			ExchangeCamera(false);
        }

        if (GamePlayer.SharedInstance.IsDead) {
            return;
        }

        resetMonsterAttackTimerTask();
	}

    /// <summary>
    /// Order matters: getMonsterSkillIdx parses mAttackIntervalTime as a side effect, and that
    /// value must be ready before the timer uses it. A -1 index is still scheduled, and attack
    /// ignores it. An existing task object is reused, and either way it is added to the
    /// TimerController.
    /// </summary>
    public void resetMonsterAttackTimerTask() {
        int _skillType = getMonsterSkillIdx();

        if (mAttackTimerTask != null) {
            mAttackTimerTask.resetTimerTask(gameObject, attack, mAttackIntervalTime, 1, _skillType);
        } else {
            mAttackTimerTask = new TimerTask(gameObject, attack, mAttackIntervalTime, 1, _skillType);
        }
        TimerController.getInstance.addTimerTask(mAttackTimerTask);
    }

    /// <summary>
    /// Returns -1 when no level applies or when IntervalTime fails to parse. Within one level, each
    /// entry is used AttackSequenceTime[idx] times in a row, because the counter is checked before
    /// it is incremented. With times [2,3], successive picks use idx 0,0,1,1,1,0. A change of level
    /// restarts at entry 0.
    /// </summary>
    private int getMonsterSkillIdx() {
        UIInfo.BossLevelNode _bossLelvelNode = getBossLevelNode();
        if (_bossLelvelNode.LevelId == null) {
            return -1;
        }

        if (!float.TryParse(_bossLelvelNode.IntervalTime, out mAttackIntervalTime)) {
            return -1;
        }

        if (mLastBossLevel.Equals(_bossLelvelNode.LevelId)) {
            int _currentSequenceTime = int.Parse(_bossLelvelNode.AttackSequenceTime[mAttackSequenceIdx].ToString());
            if (mAttackSequenceTime >= _currentSequenceTime) {
                // In level 1, leaving the last entry adds 2 before the wrap. With 4 entries, idx 3
                // becomes 5, then (5+1)%4 = 2, so the loop resumes at entry 2 instead of 0.
                if (_bossLelvelNode.LevelId.Equals("1") && mAttackSequenceIdx == _bossLelvelNode.AttackSequence.Count - 1) {
                    mAttackSequenceIdx = mAttackSequenceIdx + 2;
                }

                mAttackSequenceIdx = (mAttackSequenceIdx + 1) % _bossLelvelNode.AttackSequence.Count;
                mAttackSequenceTime = 0;
            }
        } else {
            mAttackSequenceIdx = 0;
            mAttackSequenceTime = 0;
        }

        mAttackSequenceTime++;

        mLastBossLevel = _bossLelvelNode.LevelId;

        return calculateBossSkillIdx(_bossLelvelNode);
    }

    /// <summary>
    /// Level 1 wins when the distance is inside its inclusive range, then level 2. Any other
    /// non-negative distance, above or below those ranges, falls to level 3. A negative distance
    /// returns a default node, and getMonsterSkillIdx stops when that node's LevelId is null.
    /// </summary>
    public UIInfo.BossLevelNode getBossLevelNode() {
        if (mCurrentDistanceSinceBoss < 0) {
            return new UIInfo.BossLevelNode();
        }

        if (mCurrentDistanceSinceBoss >= int.Parse(mBossLevelNode1.ConditionMin) && mCurrentDistanceSinceBoss <= int.Parse(mBossLevelNode1.ConditionMax)) {
            return mBossLevelNode1;
        } else if (mCurrentDistanceSinceBoss >= int.Parse(mBossLevelNode2.ConditionMin) && mCurrentDistanceSinceBoss <= int.Parse(mBossLevelNode2.ConditionMax)) {
            return mBossLevelNode2;
        } else {
            return mBossLevelNode3;
        }
    }

    /// <summary>
    /// Maps the current entry's attack type to an index into mMonsterSkill, and records the boss
    /// clip and time offset for setAttackTimerTask. An unknown type returns -1 and leaves the
    /// previous clip fields unchanged.
    /// </summary>
    private int calculateBossSkillIdx(UIInfo.BossLevelNode _currentBossLevelNode) {
        int attackSequenceTypeId = int.Parse(_currentBossLevelNode.AttackSequence[mAttackSequenceIdx].ToString());
        int experSkillIdx = -1;
        switch (attackSequenceTypeId) {
            case (int)UIParameters.bossAttackTypes.ICE_THORN:
                {
                    experSkillIdx = (int)MonsterSkillBase.MonsterSkillType.DEVIL;
                    mMonsterAnimationToPlayType = monsterAnimationTypes.ICE_THORN;
                    mMonsterAnimationOffsetTime = 1f;
                }
                break;
            case (int)UIParameters.bossAttackTypes.CALL:
                {
                    int _randomIdx = UnityEngine.Random.Range(0, mBossCallSkills.Length);
                    experSkillIdx = mBossCallSkills[_randomIdx];
                    mMonsterAnimationToPlayType = monsterAnimationTypes.CONJURE;
                    mMonsterAnimationOffsetTime = 1f;
                }
                break;
            case (int)UIParameters.bossAttackTypes.ROOLING_STONE:
                {
                    experSkillIdx = (int)MonsterSkillBase.MonsterSkillType.BIG_EYE;
                    mMonsterAnimationToPlayType = monsterAnimationTypes.ROLLING_STONE;
                    mMonsterAnimationOffsetTime = 1.3f;
                }
                break;
            case (int)UIParameters.bossAttackTypes.COLD_SP:
                {
                    experSkillIdx = (int)MonsterSkillBase.MonsterSkillType.BEAR_BOX;
                    mMonsterAnimationToPlayType = monsterAnimationTypes.ICE_THORN;
                    mMonsterAnimationOffsetTime = 1f;
                }
                break;
            case (int)UIParameters.bossAttackTypes.FIRE_BALL:
                {
                    experSkillIdx = (int)MonsterSkillBase.MonsterSkillType.THUNDERBOLT;
                    mMonsterAnimationToPlayType = monsterAnimationTypes.FIRE_BALL;
                    mMonsterAnimationOffsetTime = 0f;
                }
                break;
            case (int)UIParameters.bossAttackTypes.LEI_SP:
                {
                    experSkillIdx = (int)MonsterSkillBase.MonsterSkillType.BAT;
                    mMonsterAnimationToPlayType = monsterAnimationTypes.THUNDERBOLT;
                    mMonsterAnimationOffsetTime = 1.2f;
                }
                break;
            default:
                break;
        }

        return experSkillIdx;
    }

    /// <summary>
    /// Timer callback, with _obj carrying the skill index. It skips when the game is paused, either
    /// side is dead, or the index is -1. The clone is parented under the boss and tracked in
    /// mMonsterSkillsList so clearMonsterSkills can retire it.
    /// </summary>
    public void attack(object _obj) {
        if (GameController.SharedInstance.IsPaused) {
            return;
        }

        if (mIsDeath || GameController.SharedInstance.Player.IsDead) {
            return;
        }

        if (_obj == null) {
            return;
        }

        int _idx = System.Convert.ToInt32(_obj);
        if (_idx < 0) {
            return;
        }

        GameObject _monsterSkillOBj = MHWidget.Instantiate(mMonsterSkill[_idx].gameObject);
        _monsterSkillOBj.transform.parent = transform;
        mMonsterSkillsList.Add(_monsterSkillOBj);

        StartCoroutine(startAttack(_monsterSkillOBj));
    }

    /// <summary>
    /// If the clone was destroyed during the 0.1 s wait, neither the boss clip nor the skill
    /// starts.
    /// </summary>
    private IEnumerator startAttack(GameObject _obj) {
        yield return new WaitForSeconds(0.1f);

        if (_obj != null && !GamePlayer.SharedInstance.IsDead) {
            setAttackTimerTask(mMonsterAnimationToPlayType, mMonsterAnimationOffsetTime);

            _obj.GetComponent<MonsterSkillBase>().attack();
        }
    }

    /// <summary>
    /// Replaces any pending animation task. The clip starts after 3 s minus its trimmed duration,
    /// so it ends offset/speed after the 3 s mark. Example: a 2.4 s clip at speed 1.2 lasts 2 s; an
    /// offset of 1.2 trims it to 1 s, so it starts after 2 s. That 3 s equals the warning wait in
    /// the Devil and BearBox skills.
    /// </summary>
    public void setAttackTimerTask(monsterAnimationTypes _attackAnimationType, float _animationTimeOffset = 1.2f) {
        if (_attackAnimationType == monsterAnimationTypes.EMPTY) {
            return;
        }

        if (GameController.SharedInstance.mMonster.mIsDeath || GamePlayer.SharedInstance.IsDead) {
            return;
        }

        float _animationDuration = calculateAnimationDuration(_attackAnimationType, _animationTimeOffset);

        if (mMonsterAnimationTimerTask != null) {
            TimerController.getInstance.removeTimerTask(mMonsterAnimationTimerTask);
            mMonsterAnimationTimerTask = null;
        }

        mMonsterAnimationTimerTask = new TimerTask(gameObject, playMonsterAnimation, 3f - _animationDuration, 1, _attackAnimationType);
        TimerController.getInstance.addTimerTask(mMonsterAnimationTimerTask);
    }

    /// <summary>
    /// Returns the clip's length divided by its speed, minus the offset divided by the same speed.
    /// Types without a clip return 0.
    /// </summary>
    public float calculateAnimationDuration(monsterAnimationTypes _attackAnimationType, float _animationTimeOffset) {
        string _animationName = getAnimationNameByType(_attackAnimationType);
        if (_animationName != null) {
            Animation _animation = GameController.SharedInstance.mMonster.mMonsterAnimation;
            float _animationSpeed = _animation[_animationName].speed;

            float _animationLengh = _animation[_animationName].length;
            float _fullAnimationDuration = _animationLengh / _animationSpeed;

            return _fullAnimationDuration - _animationTimeOffset / _animationSpeed;
        }

        return 0f;
    }

    public void removeMonsterAnimationTimerTask() {
        if (mMonsterAnimationTimerTask != null) {
            TimerController.getInstance.removeTimerTask(mMonsterAnimationTimerTask);
            mMonsterAnimationTimerTask = null;
        }
    }
    
	/// <summary>
	/// A repeated hit first stops the running hit clip so that CrossFade plays it again. Every clip
	/// except the death clip has the IDLE clip queued after it.
	/// </summary>
	public void playMonsterAnimation(object _obj) {
        if (_obj == null || GamePlayer.SharedInstance.IsDead) {
            return;
        }

        monsterAnimationTypes _monsterAnimationType = (monsterAnimationTypes)(int)_obj;
        string _currentAnimationName = getAnimationNameByType(_monsterAnimationType);

        if (mMonsterAnimation == null || _currentAnimationName == null) {
            return;
        }

        if (_monsterAnimationType == monsterAnimationTypes.BE_ATTACKED) {
            if (mMonsterAnimation.IsPlaying(getAnimationNameByType(monsterAnimationTypes.BE_ATTACKED))) {
                mMonsterAnimation.Stop();
            }
        }

        mMonsterAnimation.CrossFade(_currentAnimationName);
        if (_monsterAnimationType != monsterAnimationTypes.DYING) {
            mMonsterAnimation.CrossFadeQueued("daiji");
        }
    }

    /// <summary>
    /// EMPTY and unknown values return null, which callers treat as nothing to play.
    /// </summary>
    private string getAnimationNameByType(monsterAnimationTypes _animationType) {
        string _currentAnimationName = null;

        switch (_animationType) {
            case monsterAnimationTypes.IDLE:
                _currentAnimationName = "daiji";
                break;
            case monsterAnimationTypes.ENTRANCE:
                _currentAnimationName = "ruchang";
                break;
            case monsterAnimationTypes.BE_ATTACKED:
                _currentAnimationName = "shouji";
                break;
            case monsterAnimationTypes.DYING:
                _currentAnimationName = "siwang";
                break;
            case monsterAnimationTypes.CONJURE:
                _currentAnimationName = "zhaohuan01";
                break;
            case monsterAnimationTypes.ROLLING_STONE:
                _currentAnimationName = "gunshi";
                break;
            case monsterAnimationTypes.ICE_THORN:
                _currentAnimationName = "bingci";
                break;
            case monsterAnimationTypes.FIRE_BALL:
                _currentAnimationName = "xiaohuoqiu";
                break;
            case monsterAnimationTypes.THUNDERBOLT:
                _currentAnimationName = "luolei";
                break;
            default:
                break;
        }

        return _currentAnimationName;
    }

    /// <summary>
    /// Ignored once life is gone. The bar gets life divided by full life: 15 of 20 gives 0.75.
    /// Reaching 0 or below calls death once, because later calls stop at the first check.
    /// </summary>
    public void beAttacked() {
        if (mMonsterLifeCount <= 0) {
            return;
        }

        if (!mMonsterAnimation) {
            return;
        }

        if (mTimes == -1) {
            mMonsterLifeCount -= 2;
        } else {
            mMonsterLifeCount--;
        }

        playMonsterAnimation(monsterAnimationTypes.BE_ATTACKED);
        
        AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_boss_bomb, 1f, 1f);
        
        if (mBossBeAttackEffect != null) {
            mBossBeAttackEffect.play();
        }

        float frame_scale = mMonsterLifeCount / (float)mMONSTER_FULL_LIFE;
        MHUIManager.mSharedInstance.mInGameView.showMonsterBloodFrame(frame_scale);

        if (mMonsterLifeCount <= 0) {
            death();
        }
    }

    /// <summary>
    /// mIsDeath is set first so that pending attack and animation callbacks bail out. It records
    /// the first-boss flag, and after a first win it sets AttackBossTimes to 1 so that hits cost 1
    /// life afterwards.
    /// </summary>
    public void death() {
        mIsDeath = true;

        removeMonsterAttackTimerTask();
        if (mMonsterAnimation) {
            playMonsterAnimation(monsterAnimationTypes.DYING);

            AudioManager.SharedInstance.PlayFX(AudioManager.BllEffects.bll_nvwang_death, 1f, 1f);
        }
        
		clearMonsterSkills();

		removeMonsterAnimationTimerTask();
   
        int is_first_map = PlayerPrefs.GetInt("is_first_boss", -1);
        if (is_first_map == -1) {
            PlayerPrefs.SetInt("is_first_boss", 1);
        }

        if (mTimes == -1) {
            PlayerPrefs.SetInt("AttackBossTimes", 1);
        }
        mTimes = PlayerPrefs.GetInt("AttackBossTimes", -1);
    }

	/// <summary>
	/// Restores the state for another fight. It also removes the clip listeners, so
	/// addMonsterAnimationListener must run again before the loop can restart. Setting the CONJURE
	/// clip speed to 1.5 changes its computed duration.
	/// </summary>
	public void Reset() {
        mIsDeath = false;
        hasFlownIn = false;

        runToTargetLocation = Vector3.zero;
        currentForward = Vector3.zero;
        
        mMonsterLifeCount = mMONSTER_FULL_LIFE;
        mCurrentDistanceSinceBoss = 0;
        mAttackIntervalTime = 0;

        mAttackSequenceIdx = 0;
        mAttackSequenceTime = 0;
        mMonsterCreateBombsTimes = 0;

        setMonsterShadow(false);
        ExchangeCamera(false);

        clearMonsterSkills();
        removeMonsterAnimationListener();
        removeMonsterAnimationTimerTask();
        removeMonsterAttackTimerTask();

        MHUIManager.mSharedInstance.showBossWinView(false);

        setBossAnimationSpeed("zhaohuan01", 1.5f);

        if (mMonsterObj) {
            mMonsterObj.SetActive(false);
        }
    }

    private void setMonsterShadow(bool _isShow = true) {
        if (mMonsterShadowObj) {
            NGUITools.SetActive(mMonsterShadowObj, _isShow);
        }
    }

    public void removeMonsterAnimationListener() {
        if (mMecAnimator != null) {
            mMecAnimator.resetAnimationListener();
        }
    }

    public void setBossAnimationSpeed(string _animationName, float _animationSpeed = 1f) {
        if (mMonsterAnimation != null && _animationName != null) {
            mMonsterAnimation[_animationName].speed = _animationSpeed;
        }
    }

    /// <summary>
    /// Builds the MHAnimation wrapper once, then registers start and end callbacks for seven clips.
    /// The hit and idle clips are not registered, so they never arm attacks.
    /// </summary>
    public void addMonsterAnimationListener() {
        if (mMecAnimator == null) {
            mMecAnimator = MHAnimation.CreateWithAnimation(this.gameObject, this.mMonsterAnimation);
        }

        mMecAnimator.resetAnimationListener();
        mMecAnimator.addClipWithEvent("ruchang", animationStartEvent, animationEndEvent);
        mMecAnimator.addClipWithEvent("zhaohuan01", animationStartEvent, animationEndEvent);
        mMecAnimator.addClipWithEvent("xiaohuoqiu", animationStartEvent, animationEndEvent);
        mMecAnimator.addClipWithEvent("bingci", animationStartEvent, animationEndEvent);
        mMecAnimator.addClipWithEvent("gunshi", animationStartEvent, animationEndEvent);
        mMecAnimator.addClipWithEvent("luolei", animationStartEvent, animationEndEvent);
        mMecAnimator.addClipWithEvent("siwang", animationStartEvent, animationEndEvent);
    }

    /// <summary>
    /// Enables exactly one of the two cameras, and does nothing unless both are assigned.
    /// </summary>
    private void ExchangeCamera(bool shouldOpenMonsterCamera)
	{
		if (!this.mMonsterCamera || !this.mCharacterCamera)
			return;
		
        this.mMonsterCamera.enabled	= shouldOpenMonsterCamera;
        this.mCharacterCamera.enabled = !shouldOpenMonsterCamera;
    }

    /// <summary>
    /// Only marks each skill; the skill destroys itself in its next Update through destory. Entries
    /// whose objects were already destroyed compare equal to null and are skipped.
    /// </summary>
    public void clearMonsterSkills() {
        if (mMonsterSkillsList.Count == 0) {
            return;
        }

        for (int i = 0; i < mMonsterSkillsList.Count; i++) {
            if (mMonsterSkillsList[i] != null) {
                mMonsterSkillsList[i].GetComponent<MonsterSkillBase>().setDestroyMark(null);
                mMonsterSkillsList[i] = null;
            }
        }

        mMonsterSkillsList.Clear();
    }

    private void removeMonsterAttackTimerTask() {
        if (mAttackTimerTask != null) {
            TimerController.getInstance.removeTimerTask(mAttackTimerTask);
            mAttackTimerTask = null;
        }
    }
}
