// Stand-in for the Umeng analytics SDK (Umeng.Analytics, Umeng.GA): each call writes one log line through
// UnityEngine.Debug.Log, e.g. "Umeng.GA.Pay(2, 10, 1)", and does nothing else.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Umeng
{
	public static class Analytics
	{
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { UmengLog.Call("Analytics.StartWithAppKeyAndChannelId", appKey, channelId); }
		public static void Event(string eventId) { UmengLog.Call("Analytics.Event", eventId); }
		public static void Event(string eventId, string label) { UmengLog.Call("Analytics.Event", eventId, label); }
		public static void Event(string eventId, Dictionary<string, string> attributes, int value) { UmengLog.Call("Analytics.Event", eventId, attributes, value); }
		public static void EventBegin(string eventId) { UmengLog.Call("Analytics.EventBegin", eventId); }
		public static void EventEnd(string eventId) { UmengLog.Call("Analytics.EventEnd", eventId); }
		public static void PageBegin(string pageName) { UmengLog.Call("Analytics.PageBegin", pageName); }
		public static void PageEnd(string pageName) { UmengLog.Call("Analytics.PageEnd", pageName); }
	}

	public static class GA
	{
		public enum BonusSource
		{
			玩家赠送 = 1,
		}

		public static void Pay(double cash, int source, double coin) { UmengLog.Call("GA.Pay", cash, source, coin); }
		public static void Pay(double cash, int source, string item, int amount, double price) { UmengLog.Call("GA.Pay", cash, source, item, amount, price); }
		public static void Buy(string item, int amount, double price) { UmengLog.Call("GA.Buy", item, amount, price); }
		public static void Use(string item, int amount) { UmengLog.Call("GA.Use", item, amount); }
		public static void Use(string item, int amount, double price) { UmengLog.Call("GA.Use", item, amount, price); }
		public static void Bonus(string item, int amount, double price, BonusSource source) { UmengLog.Call("GA.Bonus", item, amount, price, source); }
		public static void FailLevel(string level) { UmengLog.Call("GA.FailLevel", level); }
	}

	static class UmengLog
	{
		public static void Call(string method, params object[] args)
		{
			string[] parts = new string[args.Length];
			for (int i = 0; i < args.Length; i++) parts[i] = Text(args[i]);
			UnityEngine.Debug.Log("Umeng." + method + "(" + string.Join(", ", parts) + ")");
		}

		static string Text(object arg)
		{
			Dictionary<string, string> map = arg as Dictionary<string, string>;
			if (map != null)
			{
				List<string> pairs = new List<string>();
				foreach (KeyValuePair<string, string> kv in map) pairs.Add(kv.Key + "=" + kv.Value);
				return "{" + string.Join(", ", pairs) + "}";
			}
			return Convert.ToString(arg, CultureInfo.InvariantCulture);
		}
	}
}
