/*
 * Tests that load data tables, save a player profile and update tasks, each starting from
 * TestEngine.Fresh() and reaching the game only through its singletons (UIDataControl,
 * PlayerInfoData, TaskFactory, TaskControl). One test checks that table rows point at ids that
 * other tables or the default profile hold. Another saves a changed profile and reads it back into
 * a new node. A third drives TaskControl.updateTask through the day, achievement, score and
 * activity categories, then re-runs init with mIsANewDay set to see what a new day resets.
 */
using System.Collections;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs tests in one collection one after another, so these tests never share the engine
/// singletons with another test at the same time.
/// </summary>
[Collection("Engine")]
public class DataTests
{
	[Fact]
	public void TablesLoadWithTheIdsTheViewsLookUp()
	{
		TestEngine.Fresh();
		UIDataControl data = UIDataControl.getInstance;
		// Ids 5000 to 5004 inclusive are five characters; each one's WeaponID must name a weapon
		// whose Level1 gold price parses to a positive int.
		for (int i = 5000; i <= 5004; i++)
		{
			UIInfo.CharacterInfoNode character = new UIInfo.CharacterInfoNode(data.mCharacterInfoTable["" + i] as Hashtable);
			Hashtable weapon = data.mWeaponTable[character.WeaponID] as Hashtable;
			Assert.True(int.Parse(new UIInfo.WeaponInfoNode(weapon["Level1"] as Hashtable).PriceGold) > 0);
		}
		ArrayList gold = data.mStoreInfoNormalTable["GoldStore"] as ArrayList;
		Assert.True(gold.Count >= 5);
		foreach (Hashtable row in data.mStoreInfoNormalTable["PropStore"] as ArrayList)
		{
			UIInfo.PropStoreNode prop = new UIInfo.PropStoreNode(row);
			// Each prop store row's Id must have an entry in the player's own store table.
			Assert.NotNull(PlayerInfoData.getInstance.mPlayerInfoNode.store[prop.Id]);
		}
		for (int i = 1; i <= 3; i++)
		{
			UIInfo.BossLevelNode level = new UIInfo.BossLevelNode(data.mBossLevelTable["" + i] as Hashtable);
			// For boss levels 1 to 3, each attack in the sequence needs a matching time, so the
			// two lists have the same count.
			Assert.Equal(level.AttackSequence.Count, level.AttackSequenceTime.Count);
		}
		foreach (Hashtable row in data.mGradeArray)
		{
			Assert.True(new UIInfo.GradeNode(row).Award.Count >= 2);
		}
	}

	[Fact]
	public void NewPlayerGetsTheDefaultProfileAndASavedOneReadsBack()
	{
		TestEngine.Fresh();
		UIInfo.PlayerInfoNode info = PlayerInfoData.getInstance.mPlayerInfoNode;
		Assert.Equal("5000", info.characterID);
		Assert.Equal("1", (info.characterInfo["5000"] as Hashtable)["isHad"]);

		PlayerInfoData.getInstance.mPlayerInfoNode.gold = "4321";
		PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount = "3";
		PlayerInfoData.getInstance.mPlayerInfoNode.highScores = "9000";
		(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"] as Hashtable)["Number"] = "6";
		PlayerInfoData.getInstance.savePlayerInfo();

		// A second start reads the same file.
		string file = PlayerPrefs.FilePath;
		PlayerPrefs.FilePath = file;
		// A new empty node means the values checked below can only have come from readPlayerInfo
		// reading what savePlayerInfo wrote.
		PlayerInfoData.getInstance.mPlayerInfoNode = new UIInfo.PlayerInfoNode();
		PlayerInfoData.getInstance.readPlayerInfo();
		info = PlayerInfoData.getInstance.mPlayerInfoNode;
		Assert.Equal("4321", info.gold);
		Assert.Equal("3", info.luckDrawCount);
		Assert.Equal("9000", info.highScores);
		Assert.Equal("6", (info.prop["1001"] as Hashtable)["Number"]);
	}

	/// <summary>
	/// Linear search by Id compared as a string; it returns null when no daily task matches.
	/// </summary>
	static Hashtable daily(string id)
	{
		foreach (Hashtable task in PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask)
		{
			if (task["Id"].ToString() == id)
			{
				return task;
			}
		}
		return null;
	}

	[Fact]
	public void UpdateTaskMovesOnlyTasksOfThatTypeAndFinishesAtTheGoal()
	{
		TestEngine.Fresh();
		// With mIsANewDay false, init keeps daily progress; the test sets it to true near the end
		// to check the reset.
		TaskFactory.getInstance.mIsANewDay = false;
		TaskControl.getInstance.init();
		UIInfo.PlayerInfoNode info = PlayerInfoData.getInstance.mPlayerInfoNode;

		// Day: task 2001 is type "1" with goal 2000; a run's total moves it, a larger one finishes it.
		TaskControl.getInstance.updateTask(TaskInfo.Category.Day, TaskInfo.Type.oneType, 1500);
		// "Goal" holds progress, not the target: 1500 is stored as is, and 2500 is capped at 2000
		// with isFinish set to "1".
		Assert.Equal("1500", daily("2001")["Goal"]);
		Assert.Equal("0", daily("2001")["isFinish"]);
		Assert.Equal("0", daily("2002")["Goal"]);
		TaskControl.getInstance.updateTask(TaskInfo.Category.Day, TaskInfo.Type.oneType, 2500);
		Assert.Equal("2000", daily("2001")["Goal"]);
		Assert.Equal("1", daily("2001")["isFinish"]);

		// Achievement "40" counts up by the value passed.
		TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, "40", 1);
		TaskControl.getInstance.updateTask(TaskInfo.Category.Achievement, "40", 1);
		// Progress adds up: two calls of 1 give "2".
		Assert.Equal("2", (info.achieveTask["2105"] as Hashtable)["Goal"]);

		// Score: the second task of the current set is type "17".
		TaskControl.getInstance.updateTask(TaskInfo.Category.Score, TaskInfo.Type.seventeenType, 25000);
		ArrayList states = info.integralTask["Task"] as ArrayList;
		// A score of 25000 finishes only the type "17" task at index 1; index 0 stays open.
		Assert.Equal("1", (states[1] as Hashtable)["isFinish"]);
		Assert.Equal("0", (states[0] as Hashtable)["isFinish"]);

		// Activity: 7010 is type "43" with goal 1.
		TaskControl.getInstance.updateTask(TaskInfo.Category.Activity, "43", 1);
		Assert.Equal("1", (info.activity["7010"] as Hashtable)["isFinish"]);
		Assert.Equal("0", (info.activity["7011"] as Hashtable)["isFinish"]);

		// A new day clears the daily tasks and counters and keeps the rest.
		PlayerInfoData.getInstance.mPlayerInfoNode.todayRunTimes = "3";
		TaskFactory.getInstance.mIsANewDay = true;
		TaskControl.getInstance.init();
		Assert.Equal("0", daily("2001")["isFinish"]);
		Assert.Equal("0", PlayerInfoData.getInstance.mPlayerInfoNode.todayRunTimes);
		// Achievement progress of "2" survives the new-day reset.
		Assert.Equal("2", (PlayerInfoData.getInstance.mPlayerInfoNode.achieveTask["2105"] as Hashtable)["Goal"]);
	}
}
