// Stand-in for the game's native Android activity (the Java side that UnityCallAndroid calls): channel and
// phone number from the environment, exit, more games, and billing. Billing answers unpaid: pay only logs the
// order and never calls back, unless a test sets PaySucceeds; the 360 path asks the game for a bill, then
// reports the bill number back, and the game's server says whether it was paid.
using System;
using UnityEngine;

public static class AndroidActivity
{
	const string DEFAULT_CHANNEL = "2";

	// Test-only: when true, pay() reports success to the game. Only a test's own code sets it.
	public static bool PaySucceeds;

	// The app's channel from GAME_CHANNEL (default "2"). Always an ordinary Android channel: "0", the editor's,
	// is never answered.
	public static string getAppChannel()
	{
		string channel = Environment.GetEnvironmentVariable("GAME_CHANNEL");
		if (string.IsNullOrEmpty(channel) || channel == "0") return DEFAULT_CHANNEL;
		return channel;
	}

	public static string getPhoneNumber()
	{
		return Environment.GetEnvironmentVariable("GAME_PHONE_NUMBER") ?? "";
	}

	public static void onExit()
	{
		Debug.Log("AndroidActivity.onExit()");
		Application.Quit();
	}

	public static void viewMoreGames()
	{
		Debug.Log("AndroidActivity.viewMoreGames()");
	}

	public static void pay(string code, string goName, string successFn)
	{
		Debug.Log("AndroidActivity.pay(" + code + ", " + goName + ", " + successFn + "): " + (PaySucceeds ? "paid" : "unpaid"));
		if (PaySucceeds) Send(goName, successFn, null);
	}

	// The 360 path: asks the game's object for a bill number through its order method.
	public static void payFor360(string code, string goName, string successFn, string orderFn)
	{
		Debug.Log("AndroidActivity.payFor360(" + code + ", " + goName + ", " + successFn + ", " + orderFn + ")");
		Send(goName, orderFn, null);
	}

	// Reports back to the game's object with the bill number; the game then asks its server about the bill.
	public static void do360Pay(string name, string code, string price, string uid, string uname, string billNo, string goName, string callbackFn)
	{
		Debug.Log("AndroidActivity.do360Pay(" + name + ", " + code + ", " + price + ", " + uid + ", " + uname + ", " + billNo + ", " + goName + ", " + callbackFn + ")");
		Send(goName, callbackFn, billNo);
	}

	static void Send(string goName, string fn, string arg)
	{
		GameObject go = GameObject.Find(goName);
		if (go == null)
		{
			Debug.LogWarning("AndroidActivity: no object " + goName + " for " + fn);
			return;
		}
		if (arg == null) go.SendMessage(fn);
		else go.SendMessage(fn, arg);
	}
}
