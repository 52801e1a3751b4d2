using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.cysato.game.balala3d.protoc;

/// <summary>
/// Runs the game: the server request queue (one request at a time), and a run from the pre-run
/// prop panel to the settlement: the HUD's 3-2-1, the runner's distance, coins and pickups, the
/// boss after MHConstant.mBOSS_START_METER, death, revive and the first run's tutorial.
/// </summary>
public class GameController : MonoBehaviour
{
	public static GameController SharedInstance;

	// Coins picked up at each coin-run mark.
	public const int mCOINS_PER_RUN = 5;

	// A run ends in tutorial step 7 while "bll_tutorial_index" is below this (a new player's first run).
	private const int mFIRST_MENU_TUTORIAL_INDEX = 7;

	public Monster mMonster;
	// Follows the runner; the views put it back at the start when a run ends.
	public GameObject OzSkyBox;
	// Deaths per run that may be revived; the next one goes to the settlement.
	public int mMaxReviveCount = 3;

	// The last reply's header and the last UserCommand a reply carried (HttpRequestPro sets them).
	[HideInInspector]
	public Header mHeader;
	[HideInInspector]
	public UserCommand mUserCommand;

	[HideInInspector]
	public int mReviveCount;
	// Metres run that the HUD has not been given yet (it takes whole metres).
	[HideInInspector]
	public float mMeterNor;
	[HideInInspector]
	public bool mIsShowObstacleTips = true;

	public bool IsPaused { get; set; }
	public bool IsGameOver { get; set; }
	public bool IsHandlingEndGame { get; set; }

	public GamePlayer Player
	{
		get { return GamePlayer.SharedInstance; }
	}

	private Queue<HttpRequest> mHttpRequests = new Queue<HttpRequest>();
	private HttpRequest mCurrentHttpRequest;

	private bool mIsWaitingForProps;
	private bool mIsRunning;
	private float mDistance;
	private string mBasicInfoId;
	private float mSpeed;
	private float mNextCoinMeter;
	private float mNextBonusItemMeter;
	private float mNextAngelPieceMeter;
	private float mNextDevilPieceMeter;
	private bool mIsWaitingForRevive;
	private bool mIsBossStarted;
	private float mBossStartDistance;
	private int mEnvironmentSetBeforeBoss;

	void Awake()
	{
		SharedInstance = this;
	}

	void Update()
	{
		updateHttpRequests();

		if (mIsWaitingForProps)
		{
			// The pre-run panel closes itself when its countdown ends.
			if (!MHUIManager.mSharedInstance.mUsePropView.gameObject.activeSelf)
			{
				mIsWaitingForProps = false;
				StartCoroutine(countDown());
			}
		}
		else if (mIsRunning)
		{
			if (IsHandlingEndGame)
			{
				checkReviveCountdown();
			}
			else if (mIsWaitingForRevive)
			{
				// A revive view cleared the end of the game.
				mIsWaitingForRevive = false;
				onRevived();
			}
			else if (Player.IsDead)
			{
				handleEndGame();
			}
			else if (!IsPaused && !Player.Dying)
			{
				advance(Time.deltaTime);
				Player.mShieldTime -= Time.deltaTime;
			}
			updateBoss();
		}
	}

	#region 网络请求

	/// <summary>
	/// Queues a server request; requests are sent one at a time, in order.
	/// </summary>
	public void addHttpRequest(HttpRequest _httpRequest)
	{
		mHttpRequests.Enqueue(_httpRequest);
	}

	private void updateHttpRequests()
	{
		// The reply is taken on the frame after the request went out (the frame waits for the post), so
		// runs and tests repeat.
		if (mCurrentHttpRequest != null)
		{
			HttpRequest request = mCurrentHttpRequest;
			mCurrentHttpRequest = null;
			request.finishRequest();
		}
		if (mCurrentHttpRequest == null && mHttpRequests.Count > 0)
		{
			mCurrentHttpRequest = mHttpRequests.Dequeue();
			mCurrentHttpRequest.startRequest();
		}
	}

	#endregion

	#region 跑酷流程

	/// <summary>
	/// A new run (from UIManagerOz.OnPlayClicked or the settlement's play again): the caller then
	/// opens the pre-run prop panel, and the run counts down once that panel has closed.
	/// </summary>
	public void OnPlayClickedUI()
	{
		Player.Reset();
		// The run's track: the piece types of the environment set it runs on.
		TrackBuilder.SharedInstance.LoadEnvironmentSet(TrackBuilder.SharedInstance.CurrentEnvironmentSetId);
		IsPaused = false;
		Time.timeScale = 1.0f;
		Player.initRun();
		mIsWaitingForProps = true;

		if (!AudioManager.SharedInstance.IsGameMusicPlaying())
		{
			AudioManager.SharedInstance.StartGameMusic();
		}
		Umeng.Analytics.EventBegin("GamePlayTime");
	}

	/// <summary>
	/// Stops the run and the boss (GamePlayer.Reset calls it when a run is left or restarted).
	/// </summary>
	public void resetRun()
	{
		StopAllCoroutines();
		mIsWaitingForProps = false;
		mIsRunning = false;
		mIsWaitingForRevive = false;
		IsGameOver = false;
		IsHandlingEndGame = false;
		mReviveCount = 0;
		mMeterNor = 0f;
		mDistance = 0f;
		mBasicInfoId = null;
		mNextCoinMeter = 0f;
		mNextBonusItemMeter = 0f;
		mNextAngelPieceMeter = 0f;
		mNextDevilPieceMeter = 0f;
		if (mIsBossStarted)
		{
			mIsBossStarted = false;
			TrackBuilder.SharedInstance.LoadEnvironmentSet(mEnvironmentSetBeforeBoss);
			mMonster.mIsStartBossFight = false;
			// The boss stays active (its model hidden) so that its skills, marked by Reset, remove
			// themselves and their obstacles on the next frame.
			mMonster.Reset();
		}
	}

	public void MoveCameraToTemple()
	{
		// The temple is the start of the track, where the runner stands between runs.
		GameCamera.SharedInstance.cameraState = CameraState.gamplay;
		GameCamera.SharedInstance.transform.position = GameCamera.SharedInstance.mOffset;
	}

	private IEnumerator countDown()
	{
		MHUIManager.mSharedInstance.showInGameView(true);
		MHUIInGameView inGameView = MHUIManager.mSharedInstance.mInGameView;
		for (int i = 3; i > 0; i--)
		{
			inGameView.setCountDown(i);
			yield return new WaitForSeconds(1.0f);
		}
		// "0" is the go: the runner starts while it shows, with the props used on the pre-run panel.
		inGameView.setCountDown(0);
		mIsRunning = true;
		useInitialProps();
		yield return new WaitForSeconds(1.0f);
		inGameView.setCountDown(-1);
	}

	// Prop 1000 runs its EffectTrue metres at once; 1001 shields the runner for its EffectTrue seconds.
	private void useInitialProps()
	{
		foreach (MHUIUsePropItem item in MHUIManager.mSharedInstance.mUsePropView.mPropList)
		{
			if (!item.mIsUsed)
			{
				continue;
			}
			UIInfo.InitialPropNode propNode = item.mInitialPropNode;
			float effect = float.Parse(propNode.EffectTrue[int.Parse(propNode.Level) - 1].ToString());
			if (propNode.Id.Equals("1000"))
			{
				updateSpeed();
				advance(effect / mSpeed);
			}
			else if (propNode.Id.Equals("1001"))
			{
				Player.mShieldTime = effect;
			}
		}
	}

	private void advance(float _deltaTime)
	{
		updateSpeed();
		float meters = mSpeed * _deltaTime;
		if (meters <= 0f)
		{
			return;
		}
		Player.moveForward(meters);
		Player.updateMP(_deltaTime);
		mDistance += meters;
		if (OzSkyBox != null)
		{
			OzSkyBox.transform.position = Player.CurrentPosition;
		}

		// The HUD counts whole metres, one at a time, so none of its milestones is skipped.
		mMeterNor += meters;
		while (mMeterNor >= 1.0f)
		{
			mMeterNor -= 1.0f;
			MHUIManager.mSharedInstance.mInGameView.setScore(1);
		}

		BonusItemProtoData bonusItemProtoData = BonusItemProtoData.SharedInstance;
		while (isPassed(ref mNextCoinMeter, bonusItemProtoData.MinDistanceBetweenCoinRuns))
		{
			Player.collectCoins(mCOINS_PER_RUN);
		}
		while (isPassed(ref mNextBonusItemMeter, bonusItemProtoData.MinDistanceBetweenBonusItems))
		{
			// The props, not the wing pieces, which have their own spacings.
			Player.collectBonusItem((BonusItem.BonusItemType)Random.Range(0, (int)BonusItem.BonusItemType.AngelWingPiece));
		}
		while (isPassed(ref mNextAngelPieceMeter, bonusItemProtoData.mMinDistanceBetweenAngelWingPiece))
		{
			Player.collectBonusItem(BonusItem.BonusItemType.AngelWingPiece);
		}
		while (isPassed(ref mNextDevilPieceMeter, bonusItemProtoData.mMinDistanceBetweenDevilWingPiece))
		{
			Player.collectBonusItem(BonusItem.BonusItemType.DevilWingPiece);
		}

		if (!mIsBossStarted && mDistance >= MHConstant.mBOSS_START_METER)
		{
			startBossFight();
		}
	}

	/// <summary>
	/// Speed (metres per second) of the basic info row in force: the HUD moves to the next row at
	/// 1000, 2000, 8000 and 15000 metres.
	/// </summary>
	private void updateSpeed()
	{
		string id = "0001";
		if (mDistance >= 15000f)
		{
			id = "0005";
		}
		else if (mDistance >= 8000f)
		{
			id = "0004";
		}
		else if (mDistance >= 2000f)
		{
			id = "0003";
		}
		else if (mDistance >= 1000f)
		{
			id = "0002";
		}
		if (!id.Equals(mBasicInfoId))
		{
			mBasicInfoId = id;
			UIInfo.BasicInfoNode basicInfoNode = new UIInfo.BasicInfoNode(UIDataControl.getInstance.mBasicInfoTable[id] as Hashtable);
			mSpeed = float.Parse(basicInfoNode.Speed);
		}
	}

	// True once the run is past the next mark of a spacing; the mark then moves on by the spacing.
	private bool isPassed(ref float _nextMeter, float _spacing)
	{
		if (_spacing <= 0f)
		{
			return false;
		}
		if (_nextMeter <= 0f)
		{
			_nextMeter = _spacing;
		}
		if (mDistance < _nextMeter)
		{
			return false;
		}
		_nextMeter += _spacing;
		return true;
	}

	/// <summary>
	/// The runner is dead: a new player's first run goes on to tutorial step 7; otherwise the revive
	/// view, while a revive is allowed, or the settlement.
	/// </summary>
	private void handleEndGame()
	{
		IsGameOver = true;
		IsHandlingEndGame = true;

		if (PlayerPrefs.GetInt("bll_tutorial_index", -1) < mFIRST_MENU_TUTORIAL_INDEX)
		{
			PlayerPrefs.SetInt("bll_tutorial_index", mFIRST_MENU_TUTORIAL_INDEX);
			MHUIManager.mSharedInstance.mTutorialView.init(Tutorial.TutorialStep.Step7, Tutorial.TutorialItemStep.ItemStep0);
			return;
		}

		if (mReviveCount < mMaxReviveCount)
		{
			mReviveCount++;
			mIsWaitingForRevive = true;
			MHUIManager.mSharedInstance.showReviveView(true);
			MHUIManager.mSharedInstance.mReviveView.initView();
		}
		else
		{
			mReviveCount = 0;
			MHUIManager.mSharedInstance.showSettlementView();
		}
	}

	// The revive view counts down by itself; at 0 it is closed, which opens the settlement.
	private void checkReviveCountdown()
	{
		MHUIReviveView reviveView = MHUIManager.mSharedInstance.mReviveView;
		if (reviveView != null && reviveView.gameObject.activeSelf && reviveView.mTimeSinceCountdownStarted <= 0f)
		{
			reviveView.closeView();
		}
	}

	#endregion

	#region Boss

	// The boss stops attacking while the runner is dead; a revived runner gets the attacks back.
	private void onRevived()
	{
		if (mIsBossStarted && mMonster.mIsStartBossFight && !mMonster.mIsDeath && mMonster.HasFlownIn)
		{
			mMonster.resetMonsterAttackTimerTask();
		}
	}

	private void startBossFight()
	{
		mIsBossStarted = true;
		mBossStartDistance = mDistance;
		mEnvironmentSetBeforeBoss = TrackBuilder.SharedInstance.CurrentEnvironmentSetId;
		TrackBuilder.SharedInstance.LoadEnvironmentSet(7);

		mMonster.gameObject.SetActive(true);
		mMonster.mCurrentDistanceSinceBoss = 0;
		mMonster.addMonsterAnimationListener();
		mMonster.mIsStartBossFight = true;
		mMonster.flyIn();
	}

	private void updateBoss()
	{
		if (!mIsBossStarted || !mMonster.mIsStartBossFight)
		{
			return;
		}
		// The boss hides itself when its death clip ends: the run goes back to its own track.
		if (mMonster.mIsDeath && !mMonster.gameObject.activeSelf)
		{
			mMonster.mIsStartBossFight = false;
			TrackBuilder.SharedInstance.LoadEnvironmentSet(mEnvironmentSetBeforeBoss);
			return;
		}
		mMonster.mCurrentDistanceSinceBoss = (int)(mDistance - mBossStartDistance);
		mMonster.doUpdate();
	}

	#endregion
}
