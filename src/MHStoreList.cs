/*
 * Maps a store item ID string to an item category, to an iOS in-app purchase product ID, and to
 * the in-game rewards for a completed payment. The three public static methods are separate
 * switches on the same 21 ID strings: "0" to "10", the gold tiers "3011", "3012" and "3014" to
 * "3016", and "4001", "4002", "4008", "5001" and "5003". checkItemTypes and getIOSStorePayID only
 * translate IDs and have no side effects. give360Order changes the shared PlayerInfoData
 * singleton's player record, which keeps counters as strings. For some gift packs it also writes a
 * PlayerPrefs flag and hides a login-view button, and then it always saves the player info.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every member is static, so callers use the class directly and never need an instance. An ID
/// added to one switch below also needs a matching case in the other two, because each method falls
/// back to its own default for IDs it does not know.
/// </summary>
public class MHStoreList
{
    #region Dictionary
    // 类型对象
    static Dictionary<string, int> m_types;
    // 庄付宝对象
    static Dictionary<string, int> m_zhuangfubao;
    // IOS 支付对象
    static Dictionary<string, int> m_iOSStorePayList;

    #endregion

    #region Enum

    // 道具类型
    public enum ItemTypes
    {
        /// <summary>
        /// checkItemTypes never returns Null; unmatched IDs come back as Default.
        /// </summary>
        Null = 0,

        // 金币
        Gold_10000 = 1,
        /// <summary>
        /// Each gold tier is named after the coins give360Order adds for its ID: "3011" adds 10000,
        /// "3012" adds 25000, "3014" adds 55000, "3015" adds 118000 and "3016" adds 180000. No ID
        /// maps to "3013".
        /// </summary>
        Gold_25000 = 2,
        Gold_55000 = 3,
        Gold_118000 = 4,
        Gold_180000 = 5,

        // 金币加倍卡
        Double_Coin = 6,

        // 复活卡
        Resurrection_Coin = 7,
        /// <summary>
        /// Dead_resurrect comes from ID "0", which adds one resurrection coin. Resurrection_Coin
        /// comes from "4002", which adds five.
        /// </summary>
        Dead_resurrect = 8,
        
        // 翅膀
        Meixue = 9,
        /// <summary>
        /// Meixue ("5001") and Xiaolan ("5003") are granted by setting isHad on characterInfo
        /// entries "5001" and "5003". They do not touch the wings table.
        /// </summary>
        Xiaolan = 10,

        // 抽奖
        Luck_Draw_1 = 11,
        /// <summary>
        /// Luck_Draw_1 ("1") adds 8888 gold. Luck_Draw_6 ("2") adds 44440 gold, which is 5 × 8888,
        /// plus three angel or devil wings chosen at random.
        /// </summary>
        Luck_Draw_6 = 12,

        // 强化道具
        Upgrade_Weapon = 13,

        // 神秘道具
        Devil_Wings = 14,

        // 首充礼包
        First_Charge = 15,

        // 长玩礼包
        Changwan_Libao = 16,

        // 魔仙礼包
        Moxian_Libao = 17,

        // 飞星礼包
        Feixing_Libao = 18,

        // 新手礼包
        NewPlayer_Libao = 19,

        // 限时大礼
        Xianshi_Libao = 20,

        // 一键满级
        Onekey_Full_Lv = 21,

        /// <summary>
        /// Default is the fallback for any ID outside the known set, including a null ID.
        /// </summary>
        Default = 22
    }

    #endregion

    #region Function

    // 检查道具类型
    public static MHStoreList.ItemTypes checkItemTypes(string _id)
    {
        // 获得该道具的类型
        MHStoreList.ItemTypes tempItemTypes = MHStoreList.ItemTypes.Default;

        // A C# string switch matches case labels exactly and is case-sensitive. A null _id matches
        // no label and goes to default, so the method never throws.
        switch (_id)
        {
            case "0":
                tempItemTypes = MHStoreList.ItemTypes.Dead_resurrect;
                break;
            case "1":
                tempItemTypes = MHStoreList.ItemTypes.Luck_Draw_1;
                break;
            case "2":
                tempItemTypes = MHStoreList.ItemTypes.Luck_Draw_6;
                break;
            case "3":
                tempItemTypes = MHStoreList.ItemTypes.Upgrade_Weapon;
                break;
            case "4":
                tempItemTypes = MHStoreList.ItemTypes.First_Charge;
                break;
            case "5":
                tempItemTypes = MHStoreList.ItemTypes.Changwan_Libao;
                break;
            case "6":
                tempItemTypes = MHStoreList.ItemTypes.Moxian_Libao;
                break;
            case "7":
                tempItemTypes = MHStoreList.ItemTypes.Feixing_Libao;
                break;
            case "8":
                tempItemTypes = MHStoreList.ItemTypes.NewPlayer_Libao;
                break;
            case "9":
                tempItemTypes = MHStoreList.ItemTypes.Xianshi_Libao;
                break;
            case "10":
                tempItemTypes = MHStoreList.ItemTypes.Onekey_Full_Lv;
                break;

            // IDs from here on are the shop's numeric item IDs. The small IDs above them belong to
            // the gift packs and one-off purchases.
            case "3011":
                tempItemTypes = ItemTypes.Gold_10000;
                break;
            case "3012":
                tempItemTypes = ItemTypes.Gold_25000;
                break;
            case "3014":
                tempItemTypes = ItemTypes.Gold_55000;
                break;
            case "3015":
                tempItemTypes = ItemTypes.Gold_118000;
                break;
            case "3016":
                tempItemTypes = ItemTypes.Gold_180000;
                break;
            case "4001":
                tempItemTypes = ItemTypes.Double_Coin;
                break;
            case "4002":
                tempItemTypes = ItemTypes.Resurrection_Coin;
                break;
            case "5001":
                tempItemTypes = ItemTypes.Meixue;
                break;
            case "5003":
                tempItemTypes = ItemTypes.Xiaolan;
                break;
            case "4008":
                tempItemTypes = ItemTypes.Devil_Wings;
                break;
            // This repeats the initial value on purpose, so an unknown ID ends up as Default
            // either way.
            default:
                tempItemTypes = MHStoreList.ItemTypes.Default;
                break;
        }
        return tempItemTypes;
    }

    /// <summary>
    /// Returns the iOS store product identifier for an item ID, or an empty string when none is
    /// set. Callers can check string.IsNullOrEmpty to tell whether the item can be bought through
    /// the iOS store. A null ID also returns empty.
    /// </summary>
    public static string getIOSStorePayID(string _id)
    {
        // Starting from empty means that any case which only breaks returns an empty string.
        string iOSStorePayID = string.Empty;
        switch (_id)
        {
            case "0":
                iOSStorePayID = "com.fendavio.balalarun3d.pay7";
                break;
            // IDs "1", "2", "4", "8" and "3011" have no iOS product, so they return empty even
            // though give360Order grants rewards for them.
            case "1":
                break;
            case "2":
                break;
            case "3":
                iOSStorePayID = "com.fendavio.balalarun3d.pay10";
                break;
            case "4":
                break;
            case "5":
                iOSStorePayID = "com.fendavio.balalarun3d.pay12";
                break;
            case "6":
                iOSStorePayID = "com.fendavio.balalarun3d.pay13";
                break;
            case "7":
                iOSStorePayID = "com.fendavio.balalarun3d.pay14";
                break;
            case "8":
                break;
            case "9":
                iOSStorePayID = "com.fendavio.balalarun3d.pay15";
                break;
            case "10":
                iOSStorePayID = "com.fendavio.balalarun3d.pay16";
                break;
            case "3011":
                break;
            case "3012":
                iOSStorePayID = "com.fendavio.balalarun3d.pay1";
                break;
            case "3014":
                iOSStorePayID = "com.fendavio.balalarun3d.pay2";
                break;
            case "3015":
                iOSStorePayID = "com.fendavio.balalarun3d.pay3";
                break;
            case "3016":
                iOSStorePayID = "com.fendavio.balalarun3d.pay4";
                break;
            case "4001":
                iOSStorePayID = "com.fendavio.balalarun3d.pay5";
                break;
            case "4002":
                iOSStorePayID = "com.fendavio.balalarun3d.pay6";
                break;
            case "5001":
                iOSStorePayID = "com.fendavio.balalarun3d.pay8";
                break;
            case "5003":
                iOSStorePayID = "com.fendavio.balalarun3d.pay9";
                break;
            case "4008":
                iOSStorePayID = "com.fendavio.balalarun3d.pay11";
                break;
            default:
                break;
        }
        return iOSStorePayID;
    }

    //  360支付成功,发货
    public static void give360Order(string _id)
    {
        // Each case reads a string counter from mPlayerInfoNode, parses it with int.Parse, adds
        // the reward and writes the sum back with ToString. If a stored value is not numeric,
        // int.Parse throws FormatException. In that case the counters already updated stay changed
        // and the save at the end does not run.
        switch (_id)
        {
            case "0":
                // For example, a resurrectionCoin of "3" becomes "4".
                PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + 1).ToString();
                break;
            case "1":
                PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 8888).ToString();
                break;
            case "2":
                // The gold is added before the wing roll, so both rewards land in the same save.
                PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 44440).ToString();

                // Random.Range with int arguments excludes the upper bound, so temp is 0 to 99.
                // Values below 50 give angel wings, which is an even 50/50 split.
                int temp = Random.Range(0, 100);
                if (temp < 50)
                {
                    PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + 3).ToString();
                }
                else
                {
                    PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + 3).ToString();
                }
                break;
            case "3":
                PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 268000).ToString();
                break;
            case "4":
                // characterInfo and the other tables are Hashtables of Hashtables. If key "5004"
                // is missing, the indexer returns null and reading ["isHad"] on it throws
                // NullReferenceException.
                if (((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"]))["isHad"].ToString().Equals("1"))
                {
                    // When character 5004 is already owned, the fragments are replaced by 800
                    // extra gold: 10000 + 888 + 800 = 11688 in total.
                    PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 10000 + 888 + 800).ToString();
                }
                else
                {
                    // When 5004 is not owned yet, the gold is 10888 and eight fragments are added
                    // instead.
                    PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 10000 + 888).ToString();
                    PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment) + 8).ToString();
                    // Fifteen fragments unlock character 5004. For example, 7 fragments plus 8
                    // gives 15 and sets isHad to "1", while 6 plus 8 gives 14 and the character
                    // stays locked. Once it is unlocked, the next purchase takes the 800-gold
                    // branch above.
                    if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment) >= 15)
                    {
                        ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"]))["isHad"] = "1";
                    }
                }
                // Every path through this pack adds two sign cards, a 50/50 roll of three angel or
                // devil wings, and two resurrection coins.
                PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + 2).ToString();

                int temp1 = Random.Range(0, 100);
                if (temp1 < 50)
                {
                    PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + 3).ToString();
                }
                else
                {
                    PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + 3).ToString();
                }

                PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + 2).ToString();

                // The first-charge flag is set to "1" for ID "4" and also for ID "5". Buying
                // either pack sets it.
                PlayerInfoData.getInstance.mPlayerInfoNode.buyFirstCharge = "1";
                break;
            // ID "5" grants exactly what ID "4" grants, including the first-charge flag.
            case "5":
                if (((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"]))["isHad"].ToString().Equals("1"))
                {
                    PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 10000 + 888 + 800).ToString();
                }
                else
                {
                    PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 10000 + 888).ToString();
                    PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment) + 8).ToString();
                    if (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.youleFragment) >= 15)
                    {
                        ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"]))["isHad"] = "1";
                    }
                }
                PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + 2).ToString();

                int temp2 = Random.Range(0, 100);
                if (temp2 < 50)
                {
                    PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + 3).ToString();
                }
                else
                {
                    PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + 3).ToString();
                }

                PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + 2).ToString();

                PlayerInfoData.getInstance.mPlayerInfoNode.buyFirstCharge = "1";
                break;
            case "6":
                ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5001"]))["isHad"] = "1";
                ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.wings["1101"]))["Have"] = "1";
                // This pack first unlocks character 5001 and wing 1101, then adds 10000 gold and
                // two lucky-draw counts.
                PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 10000).ToString();
                PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount) + 2).ToString();

                // Random.Range(0, 3) returns 0, 1 or 2 with equal odds. Exactly one of props 1000,
                // 1001 or 1002 gets +2; the prop's Number is stored as a string and converted both
                // ways.
                int tempNum3 = Random.Range(0, 3);
                if (tempNum3 == 0)
                {
                    int tempHadNumber3 = int.Parse(((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"]))["Number"].ToString());
                    ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"]))["Number"] = (tempHadNumber3 + 2).ToString();
                }
                else if (tempNum3 == 1)
                {
                    int tempHadNumber3 = int.Parse(((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"]))["Number"].ToString());
                    ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"]))["Number"] = (tempHadNumber3 + 2).ToString();
                }
                else
                {
                    int tempHadNumber3 = int.Parse(((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"]))["Number"].ToString());
                    ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"]))["Number"] = (tempHadNumber3 + 2).ToString();
                }

                // The flag is stored as 1 in PlayerPrefs, so the read-back on the next line
                // returns 1 rather than the -1 default, and the Moxian pack button on the login
                // view is deactivated. MHUIManager's shared instance and its login view must exist
                // at this point.
                PlayerPrefs.SetInt("moxianlibao", 1);
                int number = PlayerPrefs.GetInt("moxianlibao", -1);
                if (number == -1)
                {
                    NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn, true);
                }
                else
                {
                    NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mMoxianLibaoBtn, false);
                }

                break;
            case "7":
                PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.signCardCount) + 2).ToString();
                PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 8000).ToString();

                // As in ID "6", a single random prop out of 1000, 1001 and 1002 is chosen, but
                // this pack adds only one.
                int tempNum4 = Random.Range(0, 3);
                if (tempNum4 == 0)
                {
                    int tempHadNumber4 = int.Parse(((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"]))["Number"].ToString());
                    ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"]))["Number"] = (tempHadNumber4 + 1).ToString();
                }
                else if (tempNum4 == 1)
                {
                    int tempHadNumber4 = int.Parse(((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"]))["Number"].ToString());
                    ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"]))["Number"] = (tempHadNumber4 + 1).ToString();
                }
                else
                {
                    int tempHadNumber4 = int.Parse(((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"]))["Number"].ToString());
                    ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"]))["Number"] = (tempHadNumber4 + 1).ToString();
                }

                // One lucky-draw count is added here, compared with two for ID "6".
                PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.luckyCount) + 1).ToString();

                // Random.Range(0, 2) yields 0 or 1, so the 24 wings go to the angel or devil
                // counter with equal odds.
                int temp55 = Random.Range(0, 2);
                if (temp55 == 0)
                {
                    PlayerInfoData.getInstance.mPlayerInfoNode.angelWings = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.angelWings) + 24).ToString();
                }
                else
                {
                    PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + 24).ToString();
                }

                break;
            case "8":
                PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 8888).ToString();
                // Unlike the random single-prop grants, the new-player pack adds six to each of
                // props 1000, 1001 and 1002.
                int tempHadNumber = int.Parse(((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"]))["Number"].ToString());
                ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"]))["Number"] = (tempHadNumber + 6).ToString();
                int tempHadNumber1 = int.Parse(((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"]))["Number"].ToString());
                ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"]))["Number"] = (tempHadNumber1 + 6).ToString();
                int tempHadNumber2 = int.Parse(((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"]))["Number"].ToString());
                ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"]))["Number"] = (tempHadNumber2 + 6).ToString();

                // Storing 1 under "newplayergift" persists the purchase, and reading it straight
                // back makes the new-player button hidden.
                PlayerPrefs.SetInt("newplayergift", 1);
                int number1 = PlayerPrefs.GetInt("newplayergift", -1);
                if (number1 == -1)
                {
                    NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn, true);
                }
                else
                {
                    NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mNewPlayerBtn, false);
                }
                break;
            case "9":
                ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5003"]))["isHad"] = "1";
                ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.wings["1106"]))["Have"] = "1";
                // The limited-time pack unlocks character 5003 and wing 1106, adds 150000 gold,
                // and adds ten to each of the three props.
                PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 150000).ToString();

                int tempHadNumber30 = int.Parse(((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"]))["Number"].ToString());
                ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1000"]))["Number"] = (tempHadNumber30 + 10).ToString();
                int tempHadNumber31 = int.Parse(((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"]))["Number"].ToString());
                ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1001"]))["Number"] = (tempHadNumber31 + 10).ToString();
                int tempHadNumber32 = int.Parse(((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"]))["Number"].ToString());
                ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.prop["1002"]))["Number"] = (tempHadNumber32 + 10).ToString();

                // This uses the same persist-then-hide pattern as the other gift packs, here with
                // the "xianshigift" key and mXianshiBtn.
                PlayerPrefs.SetInt("xianshigift", 1);
                int number2 = PlayerPrefs.GetInt("xianshigift", -1);
                if (number2 == -1)
                {
                    NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn, true);
                }
                else
                {
                    NGUITools.SetActive(MHUIManager.mSharedInstance.mLoginView.mXianshiBtn, false);
                }
                break;
            case "10":
                // The one-key full-level item grants only 200000 gold here; no level field is
                // changed.
                PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 200000).ToString();
                break;
            case "3011":
                // These gold amounts match the Gold_* tiers that checkItemTypes returns for the
                // same IDs.
                PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 10000).ToString();
                break;
            case "3012":
                PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 25000).ToString();
                break;
            case "3014":
                PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 55000).ToString();
                break;
            case "3015":
                PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 118000).ToString();
                break;
            case "3016":
                PlayerInfoData.getInstance.mPlayerInfoNode.gold = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.gold) + 180000).ToString();
                break;
            case "4001":
                // doubleCoin is assigned "2" rather than incremented, so buying it again leaves
                // the value at "2".
                PlayerInfoData.getInstance.mPlayerInfoNode.doubleCoin = "2";
                break;
            case "4002":
                // The resurrection pack adds five coins, compared with one for ID "0".
                PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + 5).ToString();
                break;
            case "5001":
                ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5001"]))["isHad"] = "1";
                break;
            case "5003":
                ((System.Collections.Hashtable)(PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5003"]))["isHad"] = "1";
                break;
            case "4008":
                // The devil-wings item adds five to the devilWings counter, using the same
                // parse-add-format pattern as the other counters.
                PlayerInfoData.getInstance.mPlayerInfoNode.devilWings = (int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.devilWings) + 5).ToString();
                break;
            // Unknown and null IDs change nothing here, but control still falls through to
            // savePlayerInfo below. Every call therefore writes the current player record whatever
            // the ID.
            default:
                break;
        }

        // 保存游戏数
        PlayerInfoData.getInstance.savePlayerInfo();
    }
    #endregion
}
