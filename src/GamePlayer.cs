using UnityEngine;
using System.Collections;

/// <summary>
/// The runner: its place on the track, dying and death, revive, the run's coins, the MP meter and
/// the weapon of the current character. Menu pieces hang on it too: the idle character's wing
/// root and the choose and rank cameras.
/// </summary>
public class GamePlayer : MonoBehaviour
{
	public static GamePlayer SharedInstance;

	// Tags of what the runner can run into. A pickup tagged with a BonusItemType name is that item.
	public const string mTAG_OBSTACLE = "Obstacle";
	public const string mTAG_ENEMY = "Enemy";
	public const string mTAG_COIN = "Coin";
	public const string mTAG_BOMB = "Bomb";

	// Seconds between hitting an obstacle and being dead.
	public const float mDYING_TIME = 1.0f;
	// How far a revive moves the runner on, past what killed it.
	public const float mSAFE_SPOT_DISTANCE = 10.0f;

	/// <summary>
	/// The character shown in the menus; its wings are put under mWingRoot.
	/// </summary>
	[System.Serializable]
	public class IdlePlayer
	{
		public GameObject mWingRoot;
	}

	/// <summary>
	/// The run's weapon: score and MP for each enemy beaten (weapon table, current character's level).
	/// </summary>
	public class Weapon
	{
		public int mEnemyScoreAdd;
		public float mEnemyMPAdd;
	}

	public GameObject mChooseCamera;
	public GameObject mRankCamera;
	public IdlePlayer mIdlePlayer = new IdlePlayer();
	public MPSystem mMPSystem = new MPSystem();
	[HideInInspector]
	public Weapon mWeapon = new Weapon();
	// Seconds of run left under a shield: an obstacle is knocked away instead of killing.
	[HideInInspector]
	public float mShieldTime;

	private Transform mCachedTransform;
	private int mCoinCountTotal;

	public Transform CachedTransform
	{
		get
		{
			if (mCachedTransform == null)
			{
				mCachedTransform = transform;
			}
			return mCachedTransform;
		}
	}

	public Vector3 CurrentPosition
	{
		get { return CachedTransform.position; }
	}

	public bool Dying { get; private set; }

	public bool IsDead { get; set; }

	/// <summary>
	/// Coins of this run; the HUD's coin count follows it.
	/// </summary>
	public int CoinCountTotal
	{
		get { return mCoinCountTotal; }
		set
		{
			mCoinCountTotal = value;
			MHUIManager.mSharedInstance.mInGameView.setCoinCount(mCoinCountTotal);
		}
	}

	void Awake()
	{
		SharedInstance = this;
		mCachedTransform = transform;
	}

	/// <summary>
	/// Ready for a run: the current character's weapon and MP meter, and the coin doubler.
	/// </summary>
	public void initRun()
	{
		string characterID = PlayerInfoData.getInstance.mPlayerInfoNode.characterID;
		UIInfo.CharacterInfoNode characterInfoNode = new UIInfo.CharacterInfoNode(UIDataControl.getInstance.mCharacterInfoTable[characterID] as Hashtable);
		UIInfo.HadCharacterInfoNode hadCharacterInfoNode = new UIInfo.HadCharacterInfoNode(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo[characterID] as Hashtable);
		UIInfo.WeaponInfoNode weaponInfoNode = new UIInfo.WeaponInfoNode(
			(UIDataControl.getInstance.mWeaponTable[characterInfoNode.WeaponID] as Hashtable)["Level" + hadCharacterInfoNode.weaponLv] as Hashtable);
		mWeapon.mEnemyScoreAdd = int.Parse(weaponInfoNode.EnemyScore);
		mWeapon.mEnemyMPAdd = float.Parse(weaponInfoNode.EnemyMP);
		// Coins count twice with the bought double coins (doubleCoin "2") or on the day's first run.
		UIInfo.PlayerInfoNode info = PlayerInfoData.getInstance.mPlayerInfoNode;
		MHUIManager.mSharedInstance.mInGameView.mDoubleCoin = info.doubleCoin.Equals("2") || info.doubleCoinOnce.Equals("2") ? 2 : 1;

		mMPSystem.initMPSystem();
	}

	/// <summary>
	/// Back at the start of the track with nothing of the last run; the run itself stops too.
	/// </summary>
	public void Reset()
	{
		StopAllCoroutines();
		Dying = false;
		IsDead = false;
		mCoinCountTotal = 0;
		mShieldTime = 0f;
		CachedTransform.position = Vector3.zero;
		CachedTransform.rotation = Quaternion.identity;
		mMPSystem.resetMPSystem();
		GameController.SharedInstance.resetRun();
	}

	public void moveForward(float _meters)
	{
		CachedTransform.position = CachedTransform.position + CachedTransform.forward * _meters;
	}

	public void addMP(float _mp)
	{
		mMPSystem.addMP(_mp);
	}

	/// <summary>
	/// Once the meter has filled, the runner is transformed and the meter drains (mCutDownValue a
	/// second) until it is nearly empty again.
	/// </summary>
	public void updateMP(float _deltaTime)
	{
		if (mMPSystem.IsMetamorphosisStatistics)
		{
			mMPSystem.addMP(mMPSystem.mCutDownValue * _deltaTime);
		}
	}

	// The HUD scores and gives MP for each coin on its own; the doubler counts it once or twice.
	public void collectCoins(int _count)
	{
		for (int i = 0; i < _count; i++)
		{
			CoinCountTotal += MHUIManager.mSharedInstance.mInGameView.mDoubleCoin;
			MHUIManager.mSharedInstance.mInGameView.setCoinScore(1);
		}
	}

	public void collectBonusItem(BonusItem.BonusItemType _bonusItemType)
	{
		MHUIManager.mSharedInstance.mInGameView.setPropTipsContent(_bonusItemType);
	}

	/// <summary>
	/// What the runner ran into: an obstacle kills it unless it is shielded, an enemy is beaten by the
	/// weapon, a coin or a pickup is taken, and a bomb thrown back hits the boss.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		if (Dying || IsDead)
		{
			return;
		}
		GameObject obj = other.gameObject;
		BonusItem.BonusItemType bonusItemType;
		if (obj.CompareTag(mTAG_OBSTACLE) && mShieldTime > 0f)
		{
			obj.SetActive(false);
		}
		else if (obj.CompareTag(mTAG_OBSTACLE))
		{
			die();
		}
		else if (obj.CompareTag(mTAG_ENEMY))
		{
			obj.SetActive(false);
			MHUIManager.mSharedInstance.mInGameView.setObstacle(1);
		}
		else if (obj.CompareTag(mTAG_COIN))
		{
			obj.SetActive(false);
			collectCoins(1);
		}
		else if (obj.CompareTag(mTAG_BOMB))
		{
			obj.SetActive(false);
			Monster monster = GameController.SharedInstance.mMonster;
			if (monster != null && monster.mIsStartBossFight)
			{
				monster.beAttacked();
			}
		}
		else if (System.Enum.TryParse(obj.tag, out bonusItemType))
		{
			obj.SetActive(false);
			collectBonusItem(bonusItemType);
		}
	}

	private void die()
	{
		Dying = true;
		StartCoroutine(dying());
	}

	private IEnumerator dying()
	{
		yield return new WaitForSeconds(mDYING_TIME);
		Dying = false;
		IsDead = true;
	}

	/// <summary>
	/// Puts the dead runner on, past what killed it, for a revive.
	/// </summary>
	public bool MovePlayerToNextSafeSpot()
	{
		moveForward(mSAFE_SPOT_DISTANCE);
		return true;
	}

	public void Resurrect()
	{
		StopAllCoroutines();
		Dying = false;
		IsDead = false;
		mMPSystem.resurrect();
	}
}
