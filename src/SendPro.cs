using System;

/// <summary>
/// Command ids of the game's server. Each request goes to MHConstant.mSERVER_URL + id, and the id
/// is also what callers put in Header.reqCode and use as the key of their loading spinner.
/// </summary>
public class SendPro
{
	public static string mLOGIN_COMMAND_ID			= "1001";	// login: ResponseQueryCheck, with the UserCommand
	public static string mCHECK_COMMAND_ID			= "1002";	// sign one check-in day: ResponseQueryCheck
	public static string mQUERY_ID					= "1003";	// free jewel egg cooldown: ResponseLotteryCd
	public static string mBREAK_EGG_ID				= "1004";	// use the free jewel egg: ResponseLotteryCd
	public static string mRANK_COMMAND_ID			= "1005";	// rank lists: ResponseRank
	public static string mRANK_AWARD_ID				= "1006";	// claim a rank award: ResponseRank
	public static string mUPLOADING_COMMAND_ID		= "1007";	// score of a run: ResponseUploadUserData
	public static string mMAIL_COMMAND_ID			= "1008";	// claim or read a mail: ResponseAwardEmail
	public static string mSTATISTICS_PAY_ID			= "1009";	// report money paid: ResponseSMSPayment
	public static string mGET_QQ_NUM				= "1010";	// send a QQ number: ResponseQQ
	public static string m360_PAY_ID				= "1011";	// new 360 bill number: ResponseQihooBillNo
	public static string m360_PAY_CHECK_ID			= "1012";	// 360 bill status: ResponseBillStatus
	public static string mIOS_PAY_ID				= "1013";	// verify an iOS receipt: ResponseIosPayCheckCommand
}
