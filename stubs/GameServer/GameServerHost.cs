// The game's server: not rebuilt, a plain stand-in. It listens on loopback and answers each
// command of SendPro from its own state in memory (per access key), computed from the requests.
// Wire: the client POSTs the protobuf bytes of a RequestCommand to Url + command id; the answer is
// 200 with the bytes of a ResponseCommand whose data holds the reply message of that command and
// whose header is the caller's header with the server's values set. errorCommand is set when the
// server refuses the command. 360 bills are unpaid unless a test marks them paid; the iOS receipt check always
// refuses (code 2001), as the billing stand-in answers unpaid. A GET of Url + "notice" answers the notice page.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using ProtoBuf.Meta;
using com.cysato.game.balala3d.protoc;

public class GameServerHost
{
	/// <summary>The server's clock; "today" is its date. A test may replace it.</summary>
	public Func<DateTime> Now = () => DateTime.Now;

	// Server settings sent in every reply header.
	public string GiftSwitch = "0";
	public string RankSwitch = "1";
	public string QbActivity = "1";

	// Test-only: 360 bill numbers that the bill check answers as paid ("1"). The start never fills it.
	public HashSet<string> PaidBills = new HashSet<string>();

	// Test-only: the bill numbers that the bill check was asked about, in order.
	public List<string> CheckedBills = new List<string>();

	const int OK = 1000;
	const int REFUSED = 1001;
	const int RANK_ROWS = 50;
	const int AWARD_RANKS = 3;
	static readonly TimeSpan EGG_COOLDOWN = TimeSpan.FromHours(24);

	// Check-in rewards of the 7 days, as {Type, Number}: 1 gold, 2 fragments, 4 make-up card,
	// 5 revive coin, 6 super sprint.
	static readonly string[,] SIGN_REWARDS = { { "1", "300" }, { "5", "1" }, { "1", "600" }, { "4", "1" }, { "6", "2" }, { "2", "3" }, { "1", "1000" } };

	HttpListener mListener;
	Thread mThread;
	Dictionary<string, ServerPlayer> mPlayers = new Dictionary<string, ServerPlayer>();
	int mLastMailId;
	int mLastBill;

	public GameServerHost(int port)
	{
		Url = "http://127.0.0.1:" + port + "/";
	}

	public string Url { get; private set; }

	public void Start()
	{
		mListener = new HttpListener();
		mListener.Prefixes.Add(Url);
		mListener.Start();
		mThread = new Thread(Serve);
		mThread.IsBackground = true;
		mThread.Start();
	}

	public void Stop()
	{
		if (mListener == null)
		{
			return;
		}
		mListener.Close();
		mThread.Join();
		mListener = null;
	}

	// One request at a time, so the state needs no lock.
	void Serve()
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = mListener.GetContext();
			}
			catch (Exception)
			{
				return; // closed by Stop
			}
			try
			{
				Answer(context);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("GameServer: " + e);
				context.Response.StatusCode = 500;
				context.Response.Close();
			}
		}
	}

	void Answer(HttpListenerContext context)
	{
		string cmdId = context.Request.Url.AbsolutePath.Trim('/');
		MemoryStream body = new MemoryStream();
		context.Request.InputStream.CopyTo(body);
		body.Position = 0;

		// The notice page that the menu's web view loads (MHConstant.mANDROID_NOTICE_URL).
		if (context.Request.HttpMethod == "GET" && cmdId == "notice")
		{
			byte[] page = System.Text.Encoding.UTF8.GetBytes("<html><body><h3>公告</h3><p>每天登录签到领取奖励，每周排行前三名可领取排行奖励。</p></body></html>");
			context.Response.StatusCode = 200;
			context.Response.ContentType = "text/html; charset=utf-8";
			context.Response.ContentLength64 = page.Length;
			context.Response.OutputStream.Write(page, 0, page.Length);
			context.Response.Close();
			return;
		}

		ResponseCommand reply = null;
		if (context.Request.HttpMethod == "POST")
		{
			RequestCommand request = null;
			try
			{
				request = (RequestCommand)RuntimeTypeModel.Default.Deserialize(body, null, typeof(RequestCommand));
			}
			catch (Exception)
			{
				// not a RequestCommand: answered 400
			}
			if (request != null)
			{
				reply = Reply(cmdId, request);
			}
		}
		if (reply == null)
		{
			context.Response.StatusCode = 400;
			context.Response.Close();
			return;
		}
		byte[] bytes = Encode(reply);
		context.Response.StatusCode = 200;
		context.Response.ContentType = "application/octet-stream";
		context.Response.ContentLength64 = bytes.Length;
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	/// <summary>
	/// The reply envelope for one command, or null for an unknown command.
	/// </summary>
	ResponseCommand Reply(string cmdId, RequestCommand request)
	{
		Header asked = request.header ?? new Header();
		ServerPlayer player = PlayerFor(asked.access_key);
		if (asked.role_id != 0)
		{
			player.RoleId = asked.role_id;
		}
		DateTime now = Now();

		ResponseCommand reply = new ResponseCommand();
		reply.header = new Header
		{
			access_key = player.Key,
			role_id = asked.role_id,
			reqCode = cmdId,
			channel = asked.channel,
			giftSwitch = GiftSwitch,
			youle = asked.youle,
			rankSwitch = RankSwitch,
			phone_number = asked.phone_number,
			qb_activity = QbActivity
		};

		object data;
		if (cmdId == SendPro.mLOGIN_COMMAND_ID)
		{
			data = Login(player, now, reply);
		}
		else if (cmdId == SendPro.mCHECK_COMMAND_ID)
		{
			data = CheckIn(player, now, request.requestQueryCheck, reply);
		}
		else if (cmdId == SendPro.mRANK_COMMAND_ID)
		{
			data = Rank(player, now);
		}
		else if (cmdId == SendPro.mRANK_AWARD_ID)
		{
			data = RankAward(player, now, request.requestAward, reply);
		}
		else if (cmdId == SendPro.mUPLOADING_COMMAND_ID)
		{
			data = Upload(player, now, request.requestUploadUserData, reply);
		}
		else if (cmdId == SendPro.mMAIL_COMMAND_ID)
		{
			data = Mail(player, now, request.requestAwardEmail, reply);
		}
		else if (cmdId == SendPro.mQUERY_ID)
		{
			data = new ResponseLotteryCd { cd_times = EggCooldown(player, now) };
		}
		else if (cmdId == SendPro.mBREAK_EGG_ID)
		{
			data = BreakEgg(player, now, reply);
		}
		else if (cmdId == SendPro.mSTATISTICS_PAY_ID)
		{
			data = PayReport(request.requestSMSPayment);
		}
		else if (cmdId == SendPro.mGET_QQ_NUM)
		{
			data = QQ(request.requestQQ);
		}
		else if (cmdId == SendPro.m360_PAY_ID)
		{
			mLastBill++;
			string bill = "Q" + now.ToString("yyyyMMddHHmmss") + mLastBill.ToString("D4");
			data = new ResponseQihooBillNo { qihooBillNo = bill };
		}
		else if (cmdId == SendPro.m360_PAY_CHECK_ID)
		{
			if (request.requestBillStatus != null)
			{
				CheckedBills.Add(request.requestBillStatus.billNo);
			}
			bool paid = request.requestBillStatus != null && PaidBills.Contains(request.requestBillStatus.billNo);
			data = new ResponseBillStatus { status = paid ? "1" : "0" };
		}
		else if (cmdId == SendPro.mIOS_PAY_ID)
		{
			data = new ResponseIosPayCheckCommand { resultCode = Code(2001, "receipt not verified") };
		}
		else
		{
			return null;
		}
		reply.data = Encode(data);
		return reply;
	}

	/// <summary>
	/// The player of an access key. An empty key gets a new player with a new key; an unknown
	/// key (a server restart) gets a new player under that key.
	/// </summary>
	ServerPlayer PlayerFor(string key)
	{
		if (string.IsNullOrEmpty(key))
		{
			key = Guid.NewGuid().ToString("N");
		}
		ServerPlayer player;
		if (mPlayers.TryGetValue(key, out player))
		{
			return player;
		}
		player = new ServerPlayer { Key = key, Seq = mPlayers.Count + 1 };
		player.Name = "玩家" + player.Seq;
		player.Mails.Add(NewMail("1", "新手礼物", "欢迎来到游戏，送上一份见面礼！", new string[] { "1", "2000", "4", "1" }));
		player.Mails.Add(NewMail("2", "游戏公告", "每天登录签到领取奖励，每周排行前三名可领取排行奖励。", new string[0]));
		mPlayers.Add(key, player);
		return player;
	}

	// email_type "1" carries rewards to claim, other types are read only. rewards: type, num, ...
	UserEmailInfo NewMail(string type, string title, string content, string[] rewards)
	{
		mLastMailId++;
		UserEmailInfo mail = new UserEmailInfo { email_type = type, title = title, content = content, email_id = "" + mLastMailId };
		for (int i = 0; i + 1 < rewards.Length; i += 2)
		{
			mail.rewardInfo.Add(new RewardInfo { reward_type = rewards[i], num = rewards[i + 1] });
		}
		return mail;
	}

	ResponseQueryCheck Login(ServerPlayer player, DateTime now, ResponseCommand reply)
	{
		DateTime today = now.Date;
		reply.header.is_new_day = player.LastLoginDay != today;
		player.LastLoginDay = today;
		player.LoginDays.Add(today);
		reply.userCommand = UserCommandOf(player, now);
		return new ResponseQueryCheck { resultCode = Code(OK, ""), checkComand = CheckCommandOf(player, today) };
	}

	UserCommand UserCommandOf(ServerPlayer player, DateTime now)
	{
		UserCommand command = new UserCommand();
		command.userInfo = new UserInfo
		{
			total_days = player.LoginDays.Count,
			week_rank = "" + RankOf(WeekList(now), player),
			summary_rank = "" + RankOf(SummaryList(), player)
		};
		command.userEmailInfo.AddRange(player.Mails);
		command.marqueeInfo = new MarqueeInfo();
		command.marqueeInfo.marquee.Add("欢迎来到游戏！每天登录签到领取奖励。");
		command.marqueeInfo.marquee.Add("本周排行前三名可在排行榜领取奖励！");
		// 1005: extra reward for high scores; 1006: the prop collecting event.
		command.activityInfo = new ActivityInfo();
		command.activityInfo.activityStatus.Add(new ActivityStatus { activity_id = "1005", activity_status = "1" });
		command.activityInfo.activityStatus.Add(new ActivityStatus { activity_id = "1006", activity_status = "1" });
		return command;
	}

	/// <summary>
	/// The 7 days of the current check-in cycle. A cycle starts at the first login and again once
	/// 7 days have passed. Status "1" signed, "0" today and not signed, "2" missed (can be made
	/// up), "3" still to come.
	/// </summary>
	CheckCommand CheckCommandOf(ServerPlayer player, DateTime today)
	{
		int index = DayInCycle(player, today);
		CheckCommand command = new CheckCommand();
		for (int i = 0; i < 7; i++)
		{
			string status;
			if (player.Signed[i])
			{
				status = "1";
			}
			else if (i < index)
			{
				status = "2";
			}
			else if (i == index)
			{
				status = "0";
			}
			else
			{
				status = "3";
			}
			command.checkInfo.Add(new CheckInfo { check_day_num = i + 1, check_day_status = status });
		}
		// A JSON array of {"Id","Name","Item":{"Type","Number"}}, one per day.
		List<Dictionary<string, object>> rewards = new List<Dictionary<string, object>>();
		for (int i = 0; i < 7; i++)
		{
			Dictionary<string, object> item = new Dictionary<string, object>();
			item["Type"] = SIGN_REWARDS[i, 0];
			item["Number"] = SIGN_REWARDS[i, 1];
			Dictionary<string, object> day = new Dictionary<string, object>();
			day["Id"] = "" + (i + 1);
			day["Name"] = "第" + (i + 1) + "天";
			day["Item"] = item;
			rewards.Add(day);
		}
		command.rewardJsonInfo = System.Text.Json.JsonSerializer.Serialize(rewards,
			new System.Text.Json.JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
		return command;
	}

	// Today's index in the player's cycle (0-6), starting a new cycle when needed.
	int DayInCycle(ServerPlayer player, DateTime today)
	{
		int index = (today - player.CycleStart).Days;
		if (player.CycleStart == DateTime.MinValue || index < 0 || index >= 7)
		{
			player.CycleStart = today;
			player.Signed = new bool[7];
			index = 0;
		}
		return index;
	}

	/// <summary>
	/// Signs today or makes up a missed day of the cycle; any other day is refused.
	/// </summary>
	ResponseQueryCheck CheckIn(ServerPlayer player, DateTime now, RequestQueryCheck asked, ResponseCommand reply)
	{
		DateTime today = now.Date;
		int index = DayInCycle(player, today);
		int day = (asked != null && asked.checkInfo != null) ? asked.checkInfo.check_day_num - 1 : -1;
		ResultCode result;
		if (day >= 0 && day <= index && !player.Signed[day])
		{
			player.Signed[day] = true;
			result = Code(OK, "");
		}
		else
		{
			result = Refuse(reply, "这一天不能签到");
		}
		return new ResponseQueryCheck { resultCode = result, checkComand = CheckCommandOf(player, today) };
	}

	static DateTime WeekStart(DateTime now)
	{
		return now.Date.AddDays(-(((int)now.DayOfWeek + 6) % 7));
	}

	// Players with a score this week, best first (the earlier player first on a tie).
	List<ServerPlayer> WeekList(DateTime now)
	{
		DateTime week = WeekStart(now);
		return mPlayers.Values.Where(p => p.ScoreWeek == week && p.WeekBestScore >= 0)
			.OrderByDescending(p => p.WeekBestScore).ThenBy(p => p.Seq).ToList();
	}

	List<ServerPlayer> SummaryList()
	{
		return mPlayers.Values.Where(p => p.BestScore >= 0)
			.OrderByDescending(p => p.BestScore).ThenBy(p => p.Seq).ToList();
	}

	// 1 = best, -1 = not ranked.
	static int RankOf(List<ServerPlayer> list, ServerPlayer player)
	{
		int index = list.IndexOf(player);
		return index < 0 ? -1 : index + 1;
	}

	// The rank whose award the player may claim, or "-1".
	string WeekAward(ServerPlayer player, DateTime now)
	{
		int rank = RankOf(WeekList(now), player);
		return (rank >= 1 && rank <= AWARD_RANKS && player.WeekAwardTaken != WeekStart(now)) ? "" + rank : "-1";
	}

	string SummaryAward(ServerPlayer player)
	{
		int rank = RankOf(SummaryList(), player);
		return (rank >= 1 && rank <= AWARD_RANKS && !player.SummaryAwardTaken) ? "" + rank : "-1";
	}

	ResponseRank Rank(ServerPlayer player, DateTime now)
	{
		List<ServerPlayer> week = WeekList(now);
		List<ServerPlayer> summary = SummaryList();
		ResponseRank rank = new ResponseRank();
		rank.responseWeekRank = new RankList();
		for (int i = 0; i < week.Count && i < RANK_ROWS; i++)
		{
			rank.responseWeekRank.rankInfo.Add(new RankInfo { useid = week[i].Key, name = week[i].Name, role_id = week[i].RoleId, score = week[i].WeekBestScore, rank = i + 1 });
		}
		rank.responseSumaryRank = new RankList();
		for (int i = 0; i < summary.Count && i < RANK_ROWS; i++)
		{
			rank.responseSumaryRank.rankInfo.Add(new RankInfo { useid = summary[i].Key, name = summary[i].Name, role_id = summary[i].RoleId, score = summary[i].BestScore, rank = i + 1 });
		}
		bool weekScore = player.ScoreWeek == WeekStart(now) && player.WeekBestScore >= 0;
		rank.selfRankInfo = new SelfRankInfo
		{
			userid = player.Key,
			name = player.Name,
			role_id = player.RoleId,
			summary_best_score = Math.Max(player.BestScore, 0),
			summary_rank = RankOf(summary, player),
			week_best_score = weekScore ? player.WeekBestScore : 0,
			week_rank = RankOf(week, player),
			myWeekAward = WeekAward(player, now),
			mySummaryAward = SummaryAward(player)
		};
		rank.resultCode = Code(OK, "");
		return rank;
	}

	/// <summary>
	/// rank_type "1" claims this week's award, "2" the all-time award; each once.
	/// </summary>
	ResponseRank RankAward(ServerPlayer player, DateTime now, RequestAward asked, ResponseCommand reply)
	{
		string type = asked != null ? asked.rank_type : "";
		bool granted = false;
		if (type == "1" && WeekAward(player, now) != "-1")
		{
			player.WeekAwardTaken = WeekStart(now);
			granted = true;
		}
		else if (type == "2" && SummaryAward(player) != "-1")
		{
			player.SummaryAwardTaken = true;
			granted = true;
		}
		ResponseRank rank = Rank(player, now);
		if (!granted)
		{
			rank.resultCode = Refuse(reply, "没有可领取的排行奖励");
		}
		return rank;
	}

	ResponseUploadUserData Upload(ServerPlayer player, DateTime now, RequestUploadUserData asked, ResponseCommand reply)
	{
		if (asked == null || asked.uploadUserData == null || asked.uploadUserData.score < 0)
		{
			return new ResponseUploadUserData { resultCode = Refuse(reply, "no score") };
		}
		int score = asked.uploadUserData.score;
		player.BestScore = Math.Max(player.BestScore, score);
		DateTime week = WeekStart(now);
		if (player.ScoreWeek != week)
		{
			player.ScoreWeek = week;
			player.WeekBestScore = -1;
		}
		player.WeekBestScore = Math.Max(player.WeekBestScore, score);
		return new ResponseUploadUserData { resultCode = Code(OK, "") };
	}

	/// <summary>
	/// Claims a reward mail or marks a read-only mail read: 1000 the first time, after which the
	/// mail is gone. The reply carries the remaining mails in userCommand.
	/// </summary>
	ResponseAwardEmail Mail(ServerPlayer player, DateTime now, RequestAwardEmail asked, ResponseCommand reply)
	{
		string id = asked != null ? asked.email_id : "";
		UserEmailInfo mail = player.Mails.Find(m => m.email_id == id);
		ResultCode result;
		if (mail != null)
		{
			player.Mails.Remove(mail);
			result = Code(OK, "");
		}
		else
		{
			result = Code(REFUSED, "邮件已过期");
		}
		reply.userCommand = UserCommandOf(player, now);
		return new ResponseAwardEmail { resultCode = result };
	}

	static long EggCooldown(ServerPlayer player, DateTime now)
	{
		return player.FreeEggAt <= now ? 0 : (long)Math.Ceiling((player.FreeEggAt - now).TotalSeconds);
	}

	// Uses the free jewel egg when it is free; otherwise refused.
	ResponseLotteryCd BreakEgg(ServerPlayer player, DateTime now, ResponseCommand reply)
	{
		if (EggCooldown(player, now) == 0)
		{
			player.FreeEggAt = now + EGG_COOLDOWN;
		}
		else
		{
			Refuse(reply, "免费砸蛋还在冷却");
		}
		return new ResponseLotteryCd { cd_times = EggCooldown(player, now) };
	}

	ResponseSMSPayment PayReport(RequestSMSPayment asked)
	{
		double price;
		if (asked != null && double.TryParse(asked.price, NumberStyles.Float, CultureInfo.InvariantCulture, out price) && price > 0)
		{
			return new ResponseSMSPayment { resultCode = Code(OK, "") };
		}
		return new ResponseSMSPayment { resultCode = Code(REFUSED, "金额无效") };
	}

	// A QQ number is 5 to 11 digits.
	ResponseQQ QQ(RequestQQ asked)
	{
		string qq = asked != null ? asked.qq.Trim() : "";
		if (qq.Length >= 5 && qq.Length <= 11 && qq.All(c => c >= '0' && c <= '9'))
		{
			return new ResponseQQ { resultCode = Code(OK, "提交成功") };
		}
		return new ResponseQQ { resultCode = Code(REFUSED, "请输入正确的QQ号！") };
	}

	static ResultCode Code(int code, string msg)
	{
		return new ResultCode { code = code, msg = msg };
	}

	// Marks the reply refused and gives the matching result code.
	static ResultCode Refuse(ResponseCommand reply, string text)
	{
		reply.errorCommand = new ErrorCommand { code = REFUSED, errortxt = text };
		return Code(REFUSED, text);
	}

	static byte[] Encode(object message)
	{
		MemoryStream stream = new MemoryStream();
		RuntimeTypeModel.Default.Serialize(stream, message);
		return stream.ToArray();
	}
}
