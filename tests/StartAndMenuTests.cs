/*
 * Runs the game in the test engine against a local game server to check start-up and login, the
 * main menu's labels and gift-pack buttons, saved settings, the exit dialog, the notice and the
 * network error view. Each test stops its server in a finally block, so a failed assertion still
 * frees the port. Steps hand state to one another through PlayerPrefs and the PlayerInfoData
 * singleton. A test writes values there, calls Restart to load MainScene again against the same
 * server, then reads what the login reply and the menu did with them.
 */
extern alias server;
using System.Collections;
using System.Net.Http;
using System.Threading.Tasks;
using com.cysato.game.balala3d.protoc;
using UnityEngine;
using Xunit;

// The start and login, the main menu, the settings, the exit dialog, the notice and the
// network error view.
[Collection("Engine")]
public class StartAndMenuTests
{
	/// <summary>
	/// Both getters read the static field on every access, so after Restart they return whatever
	/// instance the reloaded scene has set.
	/// </summary>
	static MHUIManager UM { get { return MHUIManager.mSharedInstance; } }
	static MHUILoginView Menu { get { return MHUIManager.mSharedInstance.mLoginView; } }

	// A second start of the game against the same server: MainScene loaded again, run until the login reply.
	static void Restart()
	{
		Application.LoadLevel("MainScene");
		// This wait does not check SharedInstance for null, so it relies on a GameController
		// already existing from the earlier start.
		Assert.True(PlayerLoop.RunUntil(() => GameController.SharedInstance.mUserCommand != null, 600));
	}

	static Hashtable Activity(string id)
	{
		// Returns null for a missing id or a non-Hashtable value, because the Hashtable indexer
		// gives null for a missing key and "as" gives null on a type mismatch.
		return PlayerInfoData.getInstance.mPlayerInfoNode.activity[id] as Hashtable;
	}

	[Fact]
	public void StartPlaysTheMovieOnceThenLogsInWithTheNewDayResets()
	{
		TestEngine.Fresh();
		// Music is off before the first start, and sound_state is left unset; the volume checks
		// below show the defaults this produces.
		PlayerPrefs.SetString("music_state", "false");
		server::GameServerHost host = new server::GameServerHost(NetworkTests.FreePort());
		host.Start();
		try
		{
			// Must be set before the first scene loads, since the login request reads this URL.
			MHConstant.mSERVER_URL = host.Url;
			GameScenes.Register();
			Application.LoadLevel(0);
			Assert.True(PlayerLoop.RunUntil(() => Application.loadedLevelName == "LoginScene", 300));
			// The pref is set to 1 once the start movie has played.
			Assert.Equal(1, PlayerPrefs.GetInt("moviePlayer", -1));
			PlayerLoop.RunSeconds(2.5f);
			Object.FindObjectOfType<MHFirstScreenView>().startLoadingGame();
			// Both parts are checked because GameController may not exist yet when LoginScene
			// first runs.
			Assert.True(PlayerLoop.RunUntil(() => GameController.SharedInstance != null && GameController.SharedInstance.mUserCommand != null, 600));

			// The saved "false" gives music volume 0, and the unset sound state gives volume 1.
			Assert.Equal(0f, AudioManager.SharedInstance.MusicVolume);
			Assert.Equal(1f, AudioManager.SharedInstance.SoundVolume);
			Assert.False(string.IsNullOrEmpty(GameController.SharedInstance.mHeader.access_key));
			// The access key from the login reply is stored as only_user_id, which later starts
			// and direct uploads reuse.
			Assert.Equal(GameController.SharedInstance.mHeader.access_key, PlayerPrefs.GetString("only_user_id"));
			Assert.NotNull(GameController.SharedInstance.mUserCommand.userInfo);
			Assert.Equal(7, UM.mCheckInfo.Count);
			// These are the values a new day sets on a fresh profile; the next test changes each
			// of them to show that a same-day start leaves them alone.
			Assert.Equal("2", PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoinOnce);
			Assert.True(Menu.mDoubelCoinObj.activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("shouchongdalibao"));
			Assert.Equal(1, PlayerPrefs.GetInt("everydayTask_luckyCount"));
			Assert.Equal(0, PlayerPrefs.GetInt("prop1_new", -1));
			// Task 43 (log in) of the run party is done; today's sign-in is open, so its red dot shows
			// and no notice opens.
			Assert.Equal("1", Activity("7010")["isFinish"]);
			Assert.True(Menu.mTipsObj6.activeSelf);
			Assert.False(UM.mNoticeView.gameObject.activeSelf);
			// PlayerLoop collects exceptions raised during the frames it ran, so the whole start
			// must have run without one.
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void SecondStartOnTheSameDayDoesNoNewDayReset()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			string key = PlayerPrefs.GetString("only_user_id");
			// Each changed value differs from what a new-day reset writes, for example
			// doubleCoinOnce "1" instead of "2".
			PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoinOnce = "1";
			(PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask[0] as Hashtable)["Goal"] = "500";
			// Saved so that the reloaded scene reads the changed values rather than defaults.
			PlayerInfoData.getInstance.savePlayerInfo();
			PlayerPrefs.SetInt("shouchongdalibao", 0);
			PlayerPrefs.SetInt("prop1_new", 2);

			Restart();
			// The same key after the restart shows that the login reused the stored identity.
			Assert.Equal(key, PlayerPrefs.GetString("only_user_id"));
			Assert.Equal("1", PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoinOnce);
			Assert.False(Menu.mDoubelCoinObj.activeSelf);
			Assert.Equal("500", (PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask[0] as Hashtable)["Goal"]);
			Assert.Equal(0, PlayerPrefs.GetInt("shouchongdalibao"));
			Assert.Equal(2, PlayerPrefs.GetInt("prop1_new"));
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public async Task MenuShowsWeekRankGradeAndTheUnboughtGiftPacksAndItsButtonsLeadToTheirScreens()
	{
		TestEngine.Fresh();
		// moxianlibao counts as bought, and moxianlibao_time holds the countdown's seconds left.
		PlayerPrefs.SetInt("moxianlibao", 1);
		PlayerPrefs.SetInt("moxianlibao_time", 100);
		PlayerInfoData.getInstance.mPlayerInfoNode.gradeLv = "3";
		PlayerInfoData.getInstance.mPlayerInfoNode.highScores = "8800";
		PlayerInfoData.getInstance.savePlayerInfo();
		// Unlike StartMainScene, this keeps the prefs and player data written above.
		server::GameServerHost host = NetworkTests.StartMainSceneKeepingPrefs();
		try
		{
			// No score uploaded yet this week.
			PlayerLoop.RunSeconds(3f);
			Assert.Equal("未上榜", Menu.mRankLab.text);
			// This week's score reaches the server (as a run's settlement sends it): first of the week.
			RequestCommand upload = new RequestCommand
			{
				header = new Header { access_key = PlayerPrefs.GetString("only_user_id") },
				requestUploadUserData = new RequestUploadUserData { uploadUserData = new UploadUserData { score = 9000 } }
			};
			// Posts straight to the host with the stored key, bypassing the client, so only the
			// next login's rank reply can show the result.
			using (HttpClient client = new HttpClient())
				Assert.True((await client.PostAsync(host.Url + SendPro.mUPLOADING_COMMAND_ID, new ByteArrayContent(MHTool.protobufEncode(upload)))).IsSuccessStatusCode);

			Restart();
			PlayerLoop.RunSeconds(2f);
			// The score label shows the local highScores of 8800, not the uploaded 9000.
			Assert.Equal("8800", Menu.mScoreLab.text);
			Assert.Equal("本周排行第1名", Menu.mRankLab.text);
			Assert.True(Menu.mRankSp.enabled);
			Assert.Equal("rank_1", Menu.mRankSp.spriteName);
			Assert.Equal("grade_3", Menu.mGradeSp.spriteName);
			Assert.True(Menu.mDoubelCoinObj.activeSelf);
			Assert.False(Menu.mMoxianLibaoBtn.activeSelf);
			// Only the unbought packs are listed, in this order, and they are stacked at y 200 and
			// 100.
			Assert.Equal(new[] { Menu.mNewPlayerBtn, Menu.mXianshiBtn }, Menu.mLibaoBtns);
			Assert.Equal(200f, Menu.mNewPlayerBtn.transform.localPosition.y);
			Assert.Equal(100f, Menu.mXianshiBtn.transform.localPosition.y);
			// 100 seconds is 00:01:40; after the seconds the test has already run, the label reads
			// 00:01:3x.
			Assert.StartsWith("00:01:3", Menu.mTimeLab.text);

			Menu.showShop();
			PlayerLoop.RunSeconds(2f);
			Assert.True(UM.mShopView.gameObject.activeSelf);
			Assert.False(Menu.gameObject.activeSelf);
			// The shop is left through its back handler before play, so the prop view opens from
			// the menu.
			UM.mShopView.gameObject.SendMessage("back");
			Menu.OnPlayClicked();
			PlayerLoop.RunSeconds(1f);
			Assert.True(UM.mUsePropView.gameObject.activeSelf);
			Assert.False(Menu.gameObject.activeSelf);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void EveryGiftPackBoughtLeavesNoButtonNoCountdownAndNoFault()
	{
		TestEngine.Fresh();
		foreach (string pack in new[] { "moxianlibao", "newplayergift", "xianshigift" })
			PlayerPrefs.SetInt(pack, 1);
		server::GameServerHost host = NetworkTests.StartMainSceneKeepingPrefs();
		try
		{
			PlayerLoop.RunSeconds(3f);
			// With all three packs bought, no button is placed and no countdown task is started,
			// so the label stays empty.
			Assert.Empty(Menu.mLibaoBtns);
			Assert.False(Menu.mNewPlayerBtn.activeSelf);
			Assert.Null(Menu.mDaojishiTask);
			Assert.Equal("", Menu.mTimeLab.text);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void LuckyCountIsGrantedOnceForTheFirstLoginAndOnceForTwoDailyTasksOfTheDay()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			// The first login of the day grants one lucky count.
			Assert.Equal("1", PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount);
			Assert.True(Menu.mTipsObj4.activeSelf);
			(PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask[0] as Hashtable)["isFinish"] = "1";
			UM.showLoginView(true);
			// With a single daily task finished, no further count is granted.
			Assert.Equal("1", PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount);
			Assert.True(Menu.mTipsObj.activeSelf);

			(PlayerInfoData.getInstance.mPlayerInfoNode.everydayTask[1] as Hashtable)["isFinish"] = "2";
			UM.showLoginView(true);
			// The second call adds nothing: the grant is given once, and the pref drops from 1 to
			// 0.
			UM.showLoginView(true);
			Assert.Equal("2", PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount);
			Assert.Equal(0, PlayerPrefs.GetInt("everydayTask_luckyCount"));
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void SettingsFlipSaveAndDriveTheVolumesAndReopenAsSaved()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			MHUISettingView setting = UM.mSettingView;
			Menu.showSetting();
			// Each message flips its switch; both start on, so after one flip each both are off
			// and saved as "false".
			setting.gameObject.SendMessage("isOpenMusic");
			setting.gameObject.SendMessage("isOpenSound");
			Assert.Equal("false", PlayerPrefs.GetString("music_state"));
			Assert.Equal("false", PlayerPrefs.GetString("sound_state"));
			Assert.Equal("close_btn", setting.mMusicOnOrOffSp.spriteName);
			// The sound ball sits at x -15 when off and at 80 when on.
			Assert.Equal(-15f, setting.mSoundBallSp.transform.localPosition.x);
			Assert.Equal(0f, AudioManager.SharedInstance.MusicVolume);
			Assert.Equal(0f, AudioManager.SharedInstance.SoundVolume);

			// Sound is flipped back on before closing, so only music stays off into the next
			// start.
			setting.gameObject.SendMessage("isOpenSound");
			setting.gameObject.SendMessage("back");
			Assert.False(setting.gameObject.activeSelf);

			// The next start applies the saved states, and the panel opens as they were left.
			Restart();
			Assert.Equal(0f, AudioManager.SharedInstance.MusicVolume);
			Assert.Equal(1f, AudioManager.SharedInstance.SoundVolume);
			Menu.showSetting();
			Assert.Equal("close_btn", UM.mSettingView.mMusicOnOrOffSp.spriteName);
			Assert.Equal("open_btn", UM.mSettingView.mSoundOnOrOffSp.spriteName);
			Assert.Equal(80f, UM.mSettingView.mSoundBallSp.transform.localPosition.x);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void BackKeyOpensTheExitDialogAndExitSavesTheGiftCountdown()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			MHUIExitGameView exit = UM.mExitGameView;
			Input.PressKey(KeyCode.Escape);
			// One frame is run so that an Update reads the pressed key.
			PlayerLoop.RunFrame();
			Assert.True(exit.gameObject.activeSelf);
			exit.gameObject.SendMessage("close");
			Assert.False(exit.gameObject.activeSelf);

			Input.PressKey(KeyCode.Escape);
			// Two seconds pass so that the menu countdown drops below a full day.
			PlayerLoop.RunSeconds(2f);
			long left = Menu.mLastTime;
			exit.gameObject.SendMessage("exitGame");
			// The countdown starts from 86400 seconds; after the seconds run so far it lies
			// between 86390 and 86399.
			Assert.InRange(left, 86390, 86399);
			Assert.Equal((int)left, PlayerPrefs.GetInt("moxianlibao_time"));
			// The quit is recorded by PlayerLoop instead of ending the process.
			Assert.True(PlayerLoop.QuitRequested);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void BackKeyInTheShopReturnsToTheScreenThatOpenedIt()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			Menu.showChoose();
			PlayerLoop.RunSeconds(2f);
			UM.mChooseView.showShopView();
			PlayerLoop.RunSeconds(2f);
			Assert.True(UM.mShopView.gameObject.activeSelf);

			// The choose view, shown during the shop's Update, first runs in the next frame: it does not read this press.
			Input.PressKey(KeyCode.Escape);
			PlayerLoop.RunFrame();
			// The back key returns to the choose view that opened the shop, not to the menu.
			Assert.True(UM.mChooseView.gameObject.activeSelf);
			Assert.False(Menu.gameObject.activeSelf);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void ExitGoToSuggestsRunPartyThenEggsThenShop()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			MHUIExitGameView exit = UM.mExitGameView;
			UM.showExitGameView(true);
			// Activities are still unfinished at this point, so goTo opens the run party.
			exit.goTo();
			PlayerLoop.RunSeconds(2f);
			Assert.True(UM.mRunPartyView.gameObject.activeSelf);

			foreach (DictionaryEntry de in PlayerInfoData.getInstance.mPlayerInfoNode.activity)
				(de.Value as Hashtable)["isFinish"] = "2";
			PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount = "2";
			// goWhere only recomputes mGoWhere, and luckDrawCount decides between its two cases:
			// "2" gives EggFrenzy and "0" gives Shop.
			exit.goWhere();
			Assert.Equal(MHUIExitGameView.GoWhere.EggFrenzy, exit.mGoWhere);
			PlayerInfoData.getInstance.mPlayerInfoNode.luckDrawCount = "0";
			exit.goWhere();
			Assert.Equal(MHUIExitGameView.GoWhere.Shop, exit.mGoWhere);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void NoticeOpensOnceTodayIsSignedLoadsItsPageAndItsCloseOffersTheNextPack()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			MHConstant.mANDROID_NOTICE_URL = host.Url + "notice";
			// Today is open, so the sign-in opens itself and no notice shows; sign today.
			PlayerLoop.RunSeconds(2f);
			Assert.False(UM.mNoticeView.gameObject.activeSelf);
			UM.mSignView.mSignItems[0].collect();
			// Waits until the sign-in status of the first day becomes "1".
			Assert.True(PlayerLoop.RunUntil(() => UM.mCheckInfo[0].check_day_status == "1", 300));
			// GiftSwitch on the host and the bought xianshigift pref both shape what the next
			// start offers.
			host.GiftSwitch = "1";
			PlayerPrefs.SetInt("xianshigift", 1);

			Restart();
			MHUINoticeView notice = UM.mNoticeView;
			Assert.True(notice.gameObject.activeSelf);
			UniWebView web = notice.GetComponent<UniWebView>();
			// The notice URL carries the user id plus channel and youle parameters.
			Assert.Equal(host.Url + "notice?uid=" + PlayerPrefs.GetString("only_user_id") + "&channel=2&youle=1", web.url);
			bool loaded = false;
			// Handler attached after the URL check; loaded becomes true only on a successful load.
			web.OnLoadComplete += (view, success, error) => loaded = success;
			Assert.True(PlayerLoop.RunUntil(() => loaded, 300));

			notice.closeNotice();
			Assert.False(notice.gameObject.activeSelf);
			Assert.False(UM.mXianshiDialog.gameObject.activeSelf);
			// Because xianshigift is bought, closing the notice offers the moxian pack instead.
			Assert.True(UM.mMoxianLibaoDialog.gameObject.activeSelf);

			UM.showMoxianLibaoDialog(false);
			PlayerLoop.RunFrame();
			UM.showNoticeView(true);
			// closeNotice2 closes the notice without offering a pack.
			notice.closeNotice2();
			Assert.False(notice.gameObject.activeSelf);
			Assert.False(UM.mMoxianLibaoDialog.gameObject.activeSelf);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void ClosingTheErrorViewDropsTheFailedRequest()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			string live = MHConstant.mSERVER_URL;
			// A free port has no listener, so the rank request fails and shows the error view.
			MHConstant.mSERVER_URL = "http://127.0.0.1:" + NetworkTests.FreePort() + "/";
			MHUIRankListView rank = UM.mRankListView;
			rank.sendToRank();
			MHUINetWorkErrorView error = UM.mNetWorkErrorView;
			Assert.True(PlayerLoop.RunUntil(() => error.gameObject.activeSelf, 600));

			// The live URL is restored before closing, so the null userid below shows that closing
			// dropped the request rather than sending it again.
			MHConstant.mSERVER_URL = live;
			error.closeDialog();
			Assert.False(error.gameObject.activeSelf);
			PlayerLoop.RunSeconds(2f);
			Assert.Null(rank.mMyRankInfo.userid);
		}
		finally
		{
			host.Stop();
		}
	}
}
