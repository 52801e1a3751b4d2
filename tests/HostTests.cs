extern alias server;
using System.Collections;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class HostTests
{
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

	// A handler whose button is hidden is refused, as no player can tap it: at Lv.30 the level-up buttons hide,
	// and a typed levelUp neither levels the character nor takes gold. Another character's panel shows them
	// again, and its level-up goes through for gold.
	[Fact]
	public void HandlerWhoseButtonIsHiddenIsRefused()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			Hashtable meiqi = PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5000"] as Hashtable;
			Hashtable meixue = PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5001"] as Hashtable;
			meiqi["level"] = "30";
			meixue["isHad"] = "1";
			PlayerInfoData.getInstance.mPlayerInfoNode.gold = "100000";
			Program.Command("tap mLoginView showChoose");
			Program.Command("tap mChooseView showLvUpView");
			Program.Command("tap mChooseView levelUp");
			Assert.Equal("30", meiqi["level"]);
			Assert.Equal("100000", PlayerInfoData.getInstance.mPlayerInfoNode.gold);

			foreach (string handler in new[] { "showMeixue", "showLvUpView", "showLvUpView", "levelUp" })
				Program.Command("tap mChooseView " + handler);
			Assert.Equal("2", meixue["level"]);
			Assert.Equal("98800", PlayerInfoData.getInstance.mPlayerInfoNode.gold);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}
}
