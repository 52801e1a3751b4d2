/// <summary>
/// The game's bridge to its Android side (AndroidActivity): channel, phone number, exit, more games
/// and the payment SDKs. Each call is handed on as it is; the callers keep their own channel checks.
/// </summary>
public class UnityCallAndroid
{
	private static UnityCallAndroid mInstance;

	public static UnityCallAndroid getInstance()
	{
		if (mInstance == null)
		{
			mInstance = new UnityCallAndroid();
		}
		return mInstance;
	}

	public string getAppChannel()
	{
		return AndroidActivity.getAppChannel();
	}

	public string getPhoneNumber()
	{
		return AndroidActivity.getPhoneNumber();
	}

	public void onExit()
	{
		AndroidActivity.onExit();
	}

	public void viewMoreGames()
	{
		AndroidActivity.viewMoreGames();
	}

	// The SDK calls _successFn on the object named _goName once the player has paid.
	public void pay(string _code, string _goName, string _successFn)
	{
		AndroidActivity.pay(_code, _goName, _successFn);
	}

	// 360: the SDK first asks the object for a bill number through _orderFn.
	public void payFor360(string _code, string _goName, string _successFn, string _orderFn)
	{
		AndroidActivity.payFor360(_code, _goName, _successFn, _orderFn);
	}

	public void do360Pay(string _name, string _code, string _price, string _uid, string _uname, string _billNo, string _goName, string _callbackFn)
	{
		AndroidActivity.do360Pay(_name, _code, _price, _uid, _uname, _billNo, _goName, _callbackFn);
	}
}
