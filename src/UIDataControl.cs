/*
 * Loads every config table once, from JSON text assets, into public fields that other code reads
 * by id. init must run before any reader, such as TaskControl, touches a table, or those fields
 * stay null. Calling init again reloads every table and replaces the old objects.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The game's config tables. Each is a JSON file shipped in Resources/Config: a table keyed
/// by id is a Hashtable, a list of rows an ArrayList.
/// </summary>
public class UIDataControl
{
	private static UIDataControl mInstance;

	public static UIDataControl getInstance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new UIDataControl();
			}
			return mInstance;
		}
	}

	public Hashtable mBasicInfoTable;			// 跑道基础配置 "0001".."0005"
	public Hashtable mCharacterInfoTable;		// 角色 "5000".."5004"
	public Hashtable mCharacterLevelTable;		// 角色升级加成 "1001".."1006"
	public Hashtable mWeaponTable;				// 武器，按WeaponID，Level0..Level5
	public Hashtable mStoreInfoNormalTable;		// 商城 "GoldStore"、"PropStore"（ArrayList）
	public Hashtable mEverydayTaskTable;		// 每日任务
	public Hashtable mAchieveTaskTable;			// 成就任务
	public Hashtable mIntegralTaskTable;		// 积分任务，按组 "1","2",...
	public Hashtable mRankListTable;			// 排行榜奖励 "1401".."1406"
	public Hashtable mLuckTurntableTable;		// 幸运转盘 "1201".."1208"
	public Hashtable mTurnoverActivityTable;	// 砸蛋 "jindan"、"zuanshi"（ArrayList）
	public Hashtable mActivityTable;			// 活动 "1005"
	public ArrayList mGradeArray;				// 等级
	public ArrayList mNightSkyKitArray;			// 翅膀 1101..1106
	public Hashtable mWingSkillTable;			// 翅膀技能
	public ArrayList mRunPartyArray;			// 跑酷派对任务 7010..7014
	public Hashtable mRunPartyAwardTable;		// 跑酷派对宝箱 "7101".."7103"
	public Hashtable mInitialPropTable;			// 起始道具 "1000".."1002"
	public Hashtable mBossTable;				// Boss（一行：Hp、Gold）
	public Hashtable mBossLevelTable;			// Boss阶段 "1".."3"

	public void init()
	{
		// Each table's field ends up null when the decoded top-level value is not of the cast
		// type, for example an ArrayList where a Hashtable is expected.
		mBasicInfoTable = load("BasicInfo") as Hashtable;
		mCharacterInfoTable = load("CharacterInfo") as Hashtable;
		mCharacterLevelTable = load("CharacterLevel") as Hashtable;
		mWeaponTable = load("Weapon") as Hashtable;
		mStoreInfoNormalTable = load("StoreInfoNormal") as Hashtable;
		mEverydayTaskTable = load("EverydayTask") as Hashtable;
		mAchieveTaskTable = load("AchieveTask") as Hashtable;
		mIntegralTaskTable = load("IntegralTask") as Hashtable;
		mRankListTable = load("RankList") as Hashtable;
		mLuckTurntableTable = load("LuckTurntable") as Hashtable;
		mTurnoverActivityTable = load("TurnoverActivity") as Hashtable;
		mActivityTable = load("Activity") as Hashtable;
		// These four are lists of rows rather than id-keyed tables, so readers go through them in
		// order, as TaskControl does with mRunPartyArray.
		mGradeArray = load("Grade") as ArrayList;
		mNightSkyKitArray = load("NightSkyKit") as ArrayList;
		mWingSkillTable = load("WingSkill") as Hashtable;
		mRunPartyArray = load("RunParty") as ArrayList;
		mRunPartyAwardTable = load("RunPartyAward") as Hashtable;
		mInitialPropTable = load("InitialProp") as Hashtable;
		mBossTable = load("Boss") as Hashtable;
		mBossLevelTable = load("BossLevel") as Hashtable;
	}

	private object load(string _name)
	{
		// Resources.Load takes a path relative to a Resources folder and without the file
		// extension. If the asset is missing or is not a TextAsset, asset is null and reading its
		// text throws, which ends init at that table.
		TextAsset asset = Resources.Load("Config/" + _name) as TextAsset;
		return MHJson.jsonDecode(asset.text);
	}
}
