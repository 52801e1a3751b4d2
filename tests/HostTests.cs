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

	// A pay callback typed as a tap is refused, as the platform alone calls it: the shop row grants nothing.
	[Fact]
	public void PayCallbackTypedAsATapIsRefusedAndGrantsNothing()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			Program.Command("tap mLoginView showShop");
			Assert.True(MHUIManager.mSharedInstance.mShopView.gameObject.activeInHierarchy);
			Program.Command("tap mGoldItems0 androidPaySuccess");
			Assert.Equal("1000", PlayerInfoData.getInstance.mPlayerInfoNode.gold);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}
}
