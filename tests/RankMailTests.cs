/*
 * Other devices are played by posting protobuf-encoded RequestCommand bodies straight to the host.
 * This puts scores and claimed mails on the server that this client never sent. The client's own
 * requests go through its view methods, and PlayerLoop.RunSeconds steps frames so the replies are
 * handled before the asserts. Views come from MHUIManager.mSharedInstance and player state from
 * the PlayerInfoData singleton. Each test stops the host in a finally block.
 */
extern alias server;
using System.Net.Http;
using com.cysato.game.balala3d.protoc;
using UnityEngine;
using Xunit;

// The rank list, the mails with the event exchange, the QQ promo.
[Collection("Engine")]
public class RankMailTests
{
	// What another device sends to the server (a player's score, a mail claimed there).
	static void Post(server::GameServerHost host, string cmd, RequestCommand request)
	{
		// Result blocks until the post completes, so the server state is in place before the
		// client acts; the reply is disposed unread.
		using (HttpClient client = new HttpClient())
			client.PostAsync(host.Url + cmd, new ByteArrayContent(MHTool.protobufEncode(request))).Result.Dispose();
	}

	static void Upload(server::GameServerHost host, string key, int score)
	{
		// The access key picks the player: the client's own key is the only_user_id pref, so any
		// other key, such as "rival", is a second player.
		Post(host, SendPro.mUPLOADING_COMMAND_ID, new RequestCommand { header = new Header { access_key = key },
			requestUploadUserData = new RequestUploadUserData { uploadUserData = new UploadUserData { score = score } } });
	}

	static MHUIManager UI { get { return MHUIManager.mSharedInstance; } }
	static UIInfo.PlayerInfoNode Player { get { return PlayerInfoData.getInstance.mPlayerInfoNode; } }

	// The menu's rank button: the cutscene, then the screen and the server's reply.
	static MHUIRankListView OpenRankList()
	{
		UI.mLoginView.showRankListView();
		PlayerLoop.RunSeconds(3f);
		return UI.mRankListView;
	}

	static string Row(MHUIRankListItem row)
	{
		// Joins name, score and background sprite, so that my_item marks the own row and
		// other_item every other row.
		return row.mNameLab.text + " " + row.mScoreLab.text + " " + row.transform.Find("BgItemSp").GetComponent<UISprite>().spriteName;
	}

	[Fact]
	public void RankListShowsBothPlayersMarksMineAndClaimsTheWeekAward()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			Upload(host, "rival", 9000);
			Upload(host, PlayerPrefs.GetString("only_user_id"), 5000);
			MHUIRankListView rank = OpenRankList();
			MHUIRankListMyView my = rank.mRankListMyView;
			// The rival's 9000 ranks above the own 5000, so the player is second both this week
			// and in history.
			Assert.Equal("恭喜您，您本周排行第2名！", my.mWeekRankLab.text);
			Assert.Equal("您的历史积分排行第2名！", my.mTotalRankLab.text);
			Assert.Equal("x30000", my.mAwardItem1.mAwardNumberLab.text);
			Assert.Equal("revive_icon", my.mAwardItem2.mAwardIconSp.spriteName);
			Assert.Equal("x5", my.mAwardItem2.mAwardNumberLab.text);

			rank.checkWeekView();
			Assert.Equal(new[] { "玩家2 9000 other_item", "玩家1 5000 my_item" }, rank.mRankListWeekView.mRankListItems.ConvertAll(Row));

			rank.checkMyView();
			my.mAwardItem1.getAward();
			PlayerLoop.RunSeconds(1f);
			// The 30000 award takes gold from the starting 1000 to 31000, and the rank view's gold
			// label shows the same.
			Assert.Equal("31000", Player.gold);
			Assert.Equal("31000", rank.mGoldNumLab.text);
			Assert.Equal("[FFFF00]领取[00ff00]金币x30000[FFFF00]!", UI.mRewardsTips.mTipsLab.text);
			// Only the claimed award item hides; the revive-coin item stays to be claimed.
			Assert.False(my.mAwardItem1.gameObject.activeSelf);
			Assert.True(my.mAwardItem2.gameObject.activeSelf);

			my.showLibao();
			Assert.True(UI.mXianshiDialog.gameObject.activeSelf);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	// A second tap before the reply: the server refuses the award already taken, and that reply must grant nothing.
	[Fact]
	public void RefusedRankAwardGrantsNothing()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			Upload(host, PlayerPrefs.GetString("only_user_id"), 5000);
			MHUIRankListAwardItem award = OpenRankList().mRankListMyView.mAwardItem1;
			award.getAward();
			award.getAward();
			PlayerLoop.RunSeconds(1f);
			// Alone in the list the player is first: the first claim adds 50000 (1000 to 51000),
			// and the reply to the second claim must add nothing.
			Assert.Equal("51000", Player.gold);
		}
		finally
		{
			host.Stop();
		}
	}

	// The list seen before grows by a player who scored more: every row shows the new order.
	[Fact]
	public void GrowingWeekListRefreshesTheRowsItHad()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			Upload(host, PlayerPrefs.GetString("only_user_id"), 5000);
			MHUIRankListView rank = OpenRankList();
			rank.checkWeekView();
			// Only the own score is uploaded, so the week view builds a single row.
			Assert.Single(rank.mRankListWeekView.mRankListItems);

			Upload(host, "rival", 9000);
			// Going back and opening the list again makes the client fetch it again, now with two
			// players.
			rank.back();
			rank = OpenRankList();
			rank.checkWeekView();
			Assert.Equal(new[] { "玩家2 9000 other_item", "玩家1 5000 my_item" }, rank.mRankListWeekView.mRankListItems.ConvertAll(Row));
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void MailListClaimsTheRewardMailAndReadsTheNotice()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			UI.mLoginView.showMailSystemView();
			MHUIMailSystemView mail = UI.mMailSystemView;
			MHUIMailSystemItem gift = mail.mMailItems[0].GetComponent<MHUIMailSystemItem>();
			// The list starts with two mails: a reward mail first, which shows the claim button
			// and not the read button, and a notice after it.
			Assert.Equal(2, mail.mMailItems.Count);
			Assert.True(gift.mGetAwardBtn.activeSelf);
			Assert.False(gift.mCheckContentBtn.activeSelf);

			gift.sendToMailCommand();
			PlayerLoop.RunSeconds(1f);
			// The claim adds 2000 gold (1000 to 3000) and one sign card.
			Assert.Equal("3000", Player.gold);
			Assert.Equal("1", Player.signCardCount);
			Assert.Equal("[FFFF00]领取成功!", UI.mRewardsTips.mTipsLab.text);
			PlayerLoop.RunSeconds(2f);
			// The tip hides by itself within two more seconds.
			Assert.False(UI.mRewardsTips.gameObject.activeSelf);

			MHUIMailSystemItem notice = mail.mMailItems[0].GetComponent<MHUIMailSystemItem>();
			// The claimed mail leaves the list, which moves the notice to index 0.
			Assert.Single(mail.mMailItems);
			Assert.True(notice.mCheckContentBtn.activeSelf);
			notice.showEmailContent();
			Assert.Equal("游戏公告", mail.mMailSystemContent.mTitleLab.text);

			// Sending the notice's command closes the content view, and with the list now empty
			// the no-mail info shows.
			mail.mMailSystemContent.sendToMailCommand();
			PlayerLoop.RunSeconds(1f);
			Assert.False(mail.mMailSystemContent.gameObject.activeSelf);
			Assert.True(mail.mNoMailInfo.activeSelf);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			host.Stop();
		}
	}

	// The mail was claimed on another device after this one listed it.
	[Fact]
	public void MailGoneFromTheServerShowsExpiredAndGrantsNothing()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			UI.mLoginView.showMailSystemView();
			MHUIMailSystemItem gift = UI.mMailSystemView.mMailItems[0].GetComponent<MHUIMailSystemItem>();
			// The post uses the client's own key and the listed email_id, so the server has
			// removed that mail before the client asks for it.
			Post(host, SendPro.mMAIL_COMMAND_ID, new RequestCommand { header = new Header { access_key = PlayerPrefs.GetString("only_user_id") },
				requestAwardEmail = new RequestAwardEmail { email_id = gift.mEmailInfoNode.email_id } });
			gift.sendToMailCommand();
			PlayerLoop.RunSeconds(1f);
			Assert.Equal("[FFFF00]邮件已过期!", UI.mRewardsTips.mTipsLab.text);
			// The expired reply grants nothing (gold stays 1000), and only one mail item is left
			// in the list.
			Assert.Equal("1000", Player.gold);
			Assert.Single(UI.mMailSystemView.mMailItems);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void ExchangeTradesTheCollectedItemsAndRefusesWhenOneIsMissing()
	{
		server::GameServerHost host = NetworkTests.StartMainScene();
		try
		{
			// The exchange panel reads the collected items from these prefs, which is why its
			// label shows 1/1.
			PlayerPrefs.SetInt("has_xigua", 1);
			PlayerPrefs.SetInt("prop1", 1);
			UI.mLoginView.showMailSystemView();
			UI.mMailSystemView.showEx();
			MHUIMailExchangeView ex = UI.mMailSystemView.mExchangePanel;
			Assert.True(ex.mGroup.activeSelf);
			Assert.Equal("1/1", ex.mXIguaLabs[0].text);

			ex.btn1();
			// btn1 trades the items for 3000 gold (1000 to 4000) and sets the other item's label
			// to 0/1.
			Assert.Equal("4000", Player.gold);
			Assert.Equal("0/1", ex.mXuegaoLabs[0].text);
			Assert.Equal("[00ff00]领取成功！", UI.mRewardsTips.mTipsLab.text);

			ex.btn1();
			// With the items spent, the second trade is refused and gold stays 4000.
			Assert.Equal("4000", Player.gold);
			Assert.Equal("[00ff00]兑换物品不足！", UI.mRewardsTips.mTipsLab.text);
		}
		finally
		{
			host.Stop();
		}
	}

	// yyb_hasget "2": the player has logged in on two days, so the number may be sent.
	[Fact]
	public void QQPromoAsksForANumberThenSendsIt()
	{
		TestEngine.Fresh();
		PlayerPrefs.SetString("yyb_hasget", "2");
		// Fresh ran before the pref was set, and this loader does not call it again, so the seeded
		// value reaches the scene.
		server::GameServerHost host = NetworkTests.StartMainSceneKeepingPrefs();
		try
		{
			UI.mLoginView.showYYB();
			YybUI yyb = UI.mYYBUI;
			yyb.showDialog();
			yyb.mYybDialog.confirmBtn();
			// The empty number is refused with a tip at once, with no frames run.
			Assert.Equal("[00ff00]请输入您的QQ号！", UI.mRewardsTips.mTipsLab.text);

			yyb.mYybDialog.mInputLab.text = "12345678";
			yyb.mYybDialog.confirmBtn();
			PlayerLoop.RunSeconds(1f);
			// Once the number is taken, yyb_hasget becomes "1", the got mark shows, the get button
			// hides and the dialog closes.
			Assert.Equal("1", PlayerPrefs.GetString("yyb_hasget"));
			Assert.True(yyb.mHasGetObj.activeSelf);
			Assert.False(yyb.mGetBtn.activeSelf);
			Assert.False(yyb.mYybDialog.gameObject.activeSelf);
		}
		finally
		{
			host.Stop();
		}
	}

	[Fact]
	public void RefusedQQNumberShowsTheServersReasonAndKeepsTheOffer()
	{
		TestEngine.Fresh();
		PlayerPrefs.SetString("yyb_hasget", "2");
		server::GameServerHost host = NetworkTests.StartMainSceneKeepingPrefs();
		try
		{
			UI.mLoginView.showYYB();
			UI.mYYBUI.showDialog();
			UI.mYYBUI.mYybDialog.mInputLab.text = "qq";
			// A second of frames lets the refusal arrive; the pref stays "2" and the dialog stays
			// open for another try.
			UI.mYYBUI.mYybDialog.confirmBtn();
			PlayerLoop.RunSeconds(1f);
			Assert.Equal("[00ff00]请输入正确的QQ号！", UI.mRewardsTips.mTipsLab.text);
			Assert.Equal("2", PlayerPrefs.GetString("yyb_hasget"));
			Assert.True(UI.mYYBUI.mYybDialog.gameObject.activeSelf);
		}
		finally
		{
			host.Stop();
		}
	}
}
