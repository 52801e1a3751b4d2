extern alias server;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class HostTests
{
	[Fact]
	public void MainSceneShowsTheMenuWithTheSavedBestScoreAndRank()
	{
		TestEngine.Fresh();
		PlayerInfoData.getInstance.mPlayerInfoNode.highScores = "8800";
		PlayerInfoData.getInstance.savePlayerInfo();
		server::GameServerHost host = NetworkTests.StartMainSceneKeepingPrefs();
		try
		{
			PlayerLoop.RunSeconds(3f);
			MHUILoginView menu = MHUIManager.mSharedInstance.mLoginView;
			Assert.True(menu.gameObject.activeInHierarchy);
			Assert.Equal("8800", menu.mScoreLab.text);
			// No score uploaded yet this week.
			Assert.Equal("未上榜", menu.mRankLab.text);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}
}
