using System;

/// <summary>
/// The game's constants.
/// </summary>
public class MHConstant
{
	/// <summary>
	/// Key (24 bytes) and IV (8 bytes) of MH3DES for the encoded counters.
	/// </summary>
	public static string mENCODE_KEY_STR		= "mh3dRunnerCounterKey2013";
	public static string mENCODE_IV_STR			= "mhRunIV8";

	/// <summary>
	/// Channel of this build (an Android market). Set at start from the Android side; "0" is the
	/// editor's channel, which takes purchases as free, so the default is an ordinary one.
	/// </summary>
	public static string mUMENG_APP_CHANNEL		= "2";
	public static string mUMENG_APP_KEY			= "mh3dRunnerUmengAppKey001";
	// Set at start from the Android side; sent with the login.
	public static string mPHONE_NUMBER			= "";

	/// <summary>
	/// The game server: requests go to mSERVER_URL + SendPro id. GAME_SERVER_URL (ending in "/")
	/// overrides the local default.
	/// </summary>
	public static string mSERVER_URL			= serverUrl();
	public static string mANDROID_NOTICE_URL	= mSERVER_URL + "notice";

	/// <summary>
	/// Resources folders of the prefabs: atlases, effects, wings and the weapons shown in the menus.
	/// </summary>
	public static string mUI_ATLAS_PREFAB_PATH		= "UI_Atlas_Prefabs/";
	public static string mEFFECT_PREFAB_PATH		= "Effect_Prefabs/";
	public static string mWINGS_PREFAB_PATH			= "Wings_Prefabs/";
	public static string mWEAPON_SHOW_PREFAB_PATH	= "Weapon_Show_Prefabs/";

	/// <summary>
	/// Metres into a run at which the boss comes (GameController switches to the boss track set).
	/// </summary>
	public static int mBOSS_START_METER			= 500;

	private static string serverUrl()
	{
		string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		return string.IsNullOrEmpty(url) ? "http://127.0.0.1:8765/" : url;
	}
}
