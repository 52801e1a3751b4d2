using System.IO;
using UnityEngine;

/// <summary>
/// Starts each engine test from nothing: no objects, a new PlayerPrefs file, the game's data loaded.
/// Tests that touch the engine run in the "Engine" collection, one at a time.
/// </summary>
public static class TestEngine
{
	public static void Fresh()
	{
		PlayerLoop.Reset();
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName() + ".json");
		UIDataControl.getInstance.init();
		PlayerInfoData.getInstance.readPlayerInfo();
	}
}
