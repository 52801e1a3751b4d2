/*
 * Loads the main scene against an in-process server host on a loopback port and steps frames until
 * the login reply is in. One test points the server URL at a closed port so a request fails, then
 * restores it and resends from the network-error view. Another seeds a pending bill in player
 * prefs and checks that start-up asks the host about it. StartMainScene and
 * StartMainSceneKeepingPrefs are shared helpers for the other test classes.
 */
extern alias server;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class NetworkTests
{
	public static int FreePort()
	{
		// Binding port 0 makes the OS choose a free port, which is read from LocalEndpoint before
		// the listener is released.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	// Loads MainScene as the host does, against a server stand-in on a free loopback port, and runs
	// frames until the login reply has arrived.
	public static server::GameServerHost StartMainScene()
	{
		TestEngine.Fresh();
		return StartMainSceneKeepingPrefs();
	}

	public static server::GameServerHost StartMainSceneKeepingPrefs()
	{
		server::GameServerHost host = new server::GameServerHost(FreePort());
		host.Start();
		MHConstant.mSERVER_URL = host.Url;
		GameScenes.Register();
		Application.LoadLevel("MainScene");
		// A non-null mUserCommand marks the login reply; the assert fails if it has not come
		// within the limit of 600.
		Assert.True(PlayerLoop.RunUntil(() => GameController.SharedInstance.mUserCommand != null, 600));
		return host;
	}

	[Fact]
	public void FailedRequestOpensTheErrorViewAndItsSendEventResends()
	{
		server::GameServerHost host = StartMainScene();
		try
		{
			string live = MHConstant.mSERVER_URL;
			// A fresh port nothing listens on makes the rank request fail, so the error view opens
			// and no rank info arrives.
			MHConstant.mSERVER_URL = "http://127.0.0.1:" + FreePort() + "/";
			MHUIRankListView rank = MHUIManager.mSharedInstance.mRankListView;
			rank.sendToRank();
			MHUINetWorkErrorView error = MHUIManager.mSharedInstance.mNetWorkErrorView;
			Assert.True(PlayerLoop.RunUntil(() => error.gameObject.activeSelf, 600));
			Assert.Null(rank.mMyRankInfo.userid);

			MHConstant.mSERVER_URL = live;
			error.sendEvent();
			Assert.False(error.gameObject.activeSelf);
			Assert.True(PlayerLoop.RunUntil(() => rank.mMyRankInfo.userid != null, 600));
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void PendingBillIsCheckedAtStartAndStaysUnpaid()
	{
		TestEngine.Fresh();
		PlayerPrefs.SetString("360_order", "{\"B1\":\"3016\"}");
		MHConstant.mUMENG_APP_CHANNEL = "10";
		try
		{
			server::GameServerHost host = StartMainSceneKeepingPrefs();
			PlayerLoop.RunSeconds(2f);
			host.Stop();
			// With channel "10", start-up asks the host about the saved bill B1, and the host
			// records that check.
			Assert.Equal(new[] { "B1" }, host.CheckedBills);
		}
		finally
		{
			// The channel is a static field, so it is reset to "2" for the tests that run after
			// this one, even if an assert fails.
			MHConstant.mUMENG_APP_CHANNEL = "2";
		}
		Assert.Equal("1000", PlayerInfoData.getInstance.mPlayerInfoNode.gold);
		// The bill is unpaid, so gold stays at the starting 1000 and B1 stays in the saved order
		// JSON.
		Assert.Contains("B1", PlayerPrefs.GetString("360_order"));
	}
}
