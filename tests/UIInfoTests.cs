using System;
using System.Collections;
using System.Collections.Generic;
using Xunit;

public class UIInfoTests
{
	static readonly string[] mPlainKeys = {
		"version", "characterID", "gold", "highScores", "farthestDistance", "timestamp", "signDay", "signCardCount",
		"resurrectionCoin", "luckDrawCount", "todayRunTimes", "todayHadGold", "todayHadScore", "todayMeter",
		"todayUseProp", "todayUseCharacterSkillUnDeath", "todayUseWingSkillUnDeath", "doubleCoin", "angelWings",
		"devilWings", "getgold", "luckyCount", "youleFragment", "changeCount", "slideCount", "useGoldNumber",
		"obstacles", "doubleCoinOnce", "gradeLv", "gradeGoldAdd", "superBoost", "buyFirstCharge", "runPartyDis",
		"runPartyObstacles", "runPartyUseProp" };

	static Hashtable profile()
	{
		Hashtable table = new Hashtable();
		foreach (string key in mPlainKeys)
		{
			table[key] = "0";
		}
		table["gold"] = 1200;
		table["characterID"] = "5000";
		foreach (string key in new[] { "characterInfo", "achieveTask", "integralTask", "activity", "store", "prop", "wings", "runPartyAward" })
		{
			table[key] = new Hashtable();
		}
		table["everydayTask"] = new ArrayList();
		return table;
	}

	[Fact]
	public void EncodedCountersReadBackWhatWasWritten()
	{
		UIInfo.PlayerInfoNode node = new UIInfo.PlayerInfoNode(profile());
		Assert.Equal("1200", node.gold);
		node.gold = (int.Parse(node.gold) + 300).ToString();
		Assert.Equal("1500", node.gold);
		node.luckDrawCount = "7";
		Assert.Equal("7", node.luckDrawCount);
		Assert.Equal("0", node.resurrectionCoin);
		Assert.Equal("5000", node.characterID);
	}

	[Fact]
	public void MissingKeyThrowsByTableKind()
	{
		Hashtable table = profile();
		table.Remove("signDay");
		Assert.Throws<NullReferenceException>(() => new UIInfo.PlayerInfoNode(table));

		Dictionary<string, object> dict = new Dictionary<string, object>();
		foreach (DictionaryEntry entry in table)
		{
			dict[(string)entry.Key] = entry.Value;
		}
		Assert.Throws<KeyNotFoundException>(() => new UIInfo.PlayerInfoNode(dict));
	}
}
