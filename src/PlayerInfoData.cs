/*
 * Keeps the player's profile in memory and in PlayerPrefs. readPlayerInfo loads the saved JSON
 * string, or the shipped default when nothing is saved, and turns it into mPlayerInfoNode through
 * MHJson. Callers change that node's members directly and then call savePlayerInfo, which copies
 * each listed member into a Hashtable and writes it back as JSON. readPlayerInfo has to run before
 * anything reads mPlayerInfoNode.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The player's profile. It is kept as one JSON string in PlayerPrefs; a new player starts
/// from the default profile shipped as Resources/Config/PlayerInfo.json. The encoded counters
/// are saved as their plain values: the node constructor encodes them again on reading.
/// </summary>
public class PlayerInfoData
{
	/// <summary>
	/// Both readPlayerInfo and savePlayerInfo use this PlayerPrefs key for the whole profile, so
	/// they must agree on it.
	/// </summary>
	private const string mPLAYER_INFO_KEY = "player_info";

	private static PlayerInfoData mInstance;

	public static PlayerInfoData getInstance
	{
		get
		{
			// The instance is made on first access, but no profile is loaded until readPlayerInfo
			// is called.
			if (mInstance == null)
			{
				mInstance = new PlayerInfoData();
			}
			return mInstance;
		}
	}

	// 玩家信息（结构体，调用者直接修改其成员，所以是字段）
	public UIInfo.PlayerInfoNode mPlayerInfoNode;

	// 读取玩家信息：已保存的，或新玩家的默认信息
	public void readPlayerInfo()
	{
		string json = PlayerPrefs.GetString(mPLAYER_INFO_KEY, string.Empty);
		// GetString returns the empty default when nothing has been saved yet, so a new player
		// starts from the shipped profile.
		if (json.Length == 0)
		{
			json = (Resources.Load("Config/PlayerInfo") as TextAsset).text;
		}
		// MHJson gives objects as Hashtables and in-range integers as int, which is the shape the
		// node constructor receives.
		mPlayerInfoNode = new UIInfo.PlayerInfoNode(MHJson.jsonDecode(json) as Hashtable);
	}

	// 保存玩家信息
	public void savePlayerInfo()
	{
		UIInfo.PlayerInfoNode n = mPlayerInfoNode;
		// Only the keys listed here are written, so a node member left out of this list is not
		// kept between sessions.
		Hashtable table = new Hashtable();
		table["version"] = n.version;
		table["characterID"] = n.characterID;
		table["gold"] = n.gold;
		table["highScores"] = n.highScores;
		table["farthestDistance"] = n.farthestDistance;
		table["timestamp"] = n.timestamp;
		table["signDay"] = n.signDay;
		table["signCardCount"] = n.signCardCount;
		table["resurrectionCoin"] = n.resurrectionCoin;
		table["luckDrawCount"] = n.luckDrawCount;
		table["todayRunTimes"] = n.todayRunTimes;
		table["todayHadGold"] = n.todayHadGold;
		table["todayHadScore"] = n.todayHadScore;
		table["todayMeter"] = n.todayMeter;
		table["todayUseProp"] = n.todayUseProp;
		table["todayUseCharacterSkillUnDeath"] = n.todayUseCharacterSkillUnDeath;
		table["todayUseWingSkillUnDeath"] = n.todayUseWingSkillUnDeath;
		table["doubleCoin"] = n.doubleCoin;
		table["angelWings"] = n.angelWings;
		table["devilWings"] = n.devilWings;
		table["getgold"] = n.getgold;
		table["luckyCount"] = n.luckyCount;
		table["youleFragment"] = n.youleFragment;
		table["changeCount"] = n.changeCount;
		table["slideCount"] = n.slideCount;
		table["useGoldNumber"] = n.useGoldNumber;
		table["obstacles"] = n.obstacles;
		table["doubleCoinOnce"] = n.doubleCoinOnce;
		table["gradeLv"] = n.gradeLv;
		table["gradeGoldAdd"] = n.gradeGoldAdd;
		table["superBoost"] = n.superBoost;
		table["buyFirstCharge"] = n.buyFirstCharge;
		table["runPartyDis"] = n.runPartyDis;
		table["runPartyObstacles"] = n.runPartyObstacles;
		table["runPartyUseProp"] = n.runPartyUseProp;
		table["characterInfo"] = n.characterInfo;
		table["everydayTask"] = n.everydayTask;
		table["achieveTask"] = n.achieveTask;
		table["integralTask"] = n.integralTask;
		table["activity"] = n.activity;
		table["store"] = n.store;
		table["prop"] = n.prop;
		table["wings"] = n.wings;
		table["runPartyAward"] = n.runPartyAward;
		PlayerPrefs.SetString(mPLAYER_INFO_KEY, MHJson.jsonEncode(table));
		// Save writes PlayerPrefs to storage now, not just when the application quits.
		PlayerPrefs.Save();
	}
}
