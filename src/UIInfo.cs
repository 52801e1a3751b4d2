/*
 * Holds records built from server or configuration data, each as a value type nested in UIInfo.
 * Every record can be filled from a Hashtable whose keys match its field names, PlayerInfoNode
 * also accepts a Dictionary<string, object>, and most records add a second constructor that takes
 * each field directly. Scalar entries become strings through ToString, while nested entries keep
 * the source's Hashtable, ArrayList or List reference through an as cast, so a missing or wrongly
 * typed nested entry gives null instead of an exception. Eight player counters, the store item
 * Number and the weapon PriceGold are held only as DESEncode output with the MHConstant key and
 * IV, and their properties decode on every read and encode on every write. The records call none
 * of each other and share no state beyond the collection references they hold.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 服务器消息
/// </summary>
public class UIInfo
{
    #region 通用信息
    /// <summary>
    /// 通用信息节点类型
    /// </summary>
    public struct BasicInfoNode
    {
        /// <summary>
        /// Reads eleven entries by exact key and turns each into text with ToString, so callers
        /// parse numbers back when they need them. The Hashtable indexer returns null for an absent
        /// key and the ToString that follows then throws NullReferenceException, so a table lacking
        /// any one of these keys, or holding null under one, stops construction; a null table
        /// throws at the first read.
        /// </summary>
        public BasicInfoNode(Hashtable table)
        {
            // Speed is kept as text even though it is a rate; if the source stored it as a float,
            // ToString formats it with the current culture, so parsing it back should use that
            // same culture.
            Speed                           = table["Speed"].ToString();
            // Sentinel values survive only as text: a stored -1 becomes "-1", so any test for it
            // compares strings or parses first.
            GoldScore                       = table["GoldScore"].ToString();
            EnemyChance                     = table["EnemyChance"].ToString();
            Name                            = table["Name"].ToString();
            PropChance                      = table["PropChance"].ToString();
            MeterScore                      = table["MeterScore"].ToString();
            GoldChance                      = table["GoldChance"].ToString();
            // Because Id goes through ToString, an entry stored as the number 3 and one stored as
            // the string "3" both give "3" and compare equal afterwards.
            Id                              = table["Id"].ToString();
            DevilPiece                      = table["DevilPiece"].ToString();
            AngelPiece                      = table["AngelPiece"].ToString();
            GoldMP                          = table["GoldMP"].ToString();
        }
        /// <summary>
        /// Builds the record from values already in hand, without a table. Each parameter shares
        /// its field's name, so the this. prefix is what makes each line write the field instead of
        /// reassigning the parameter. Nothing is checked, so nulls and non-numeric text pass
        /// straight through.
        /// </summary>
        public BasicInfoNode(string Speed, string GoldScore, string EnemyChance, string Name, string PropChance, string MeterScore, string GoldChance, string Id, string DevilPiece, string AngelPiece, string GoldMP)
        {
            this.Speed                      = Speed;
            this.GoldScore                  = GoldScore;
            this.EnemyChance                = EnemyChance;
            this.Name                       = Name;
            this.PropChance                 = PropChance;
            this.MeterScore                 = MeterScore;
            this.GoldChance                 = GoldChance;
            this.Id                         = Id;
            this.DevilPiece                 = DevilPiece;
            this.AngelPiece                 = AngelPiece;
            this.GoldMP                     = GoldMP;
        }
        /// <summary>
        /// 滑行速度(米/秒)
        /// </summary>
        public string Speed;
        /// <summary>
        /// 金币*积分倍数(-1不需要计算)
        /// </summary>
        public string GoldScore;
        /// <summary>
        /// 敌人出现几率
        /// </summary>
        public string EnemyChance;
        /// <summary>
        /// 难度名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 道具出现几率
        /// </summary>
        public string PropChance;
        /// <summary>
        /// 米数*积分倍数(-1不需要计算)
        /// </summary>
        public string MeterScore;
        /// <summary>
        /// 金币出现几率
        /// </summary>
        public string GoldChance;
        /// <summary>
        /// 难度Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 消灭恶魔获得的碎片(-1用普通，-2用Boss)
        /// </summary>
        public string DevilPiece;
        /// <summary>
        /// 消灭天使获得的碎片(-1用普通，-2用Boss)
        /// </summary>
        public string AngelPiece;
        /// <summary>
        /// 吃金币时给炮弹能量(-1不需要计算，-2鸡蛋)
        /// </summary>
        public string GoldMP;
    }
    #endregion

    #region 角色信息
    /// <summary>
    /// 角色信息节点类型
    /// </summary>
    public struct CharacterInfoNode
    {
        /// <summary>
        /// Reads ten entries: nine go through ToString and throw when their key is absent, while
        /// Price is taken with an as cast and is simply null when the key is absent or its value is
        /// not a Hashtable. Code reading Price must therefore test for null even after construction
        /// succeeds.
        /// </summary>
        public CharacterInfoNode(Hashtable table)
        {
            Id                              = table["Id"].ToString();
            Name                            = table["Name"].ToString();
            NormalSkill                     = table["NormalSkill"].ToString();
            ChangeSkill                     = table["ChangeSkill"].ToString();
            // The cast hands over the same Hashtable object the source holds, not a copy, so a
            // change made through this field is seen by the source table and by every copy of this
            // struct.
            Price                           = table["Price"] as Hashtable;
            MP                              = table["MP"].ToString();
            WeaponID                        = table["WeaponID"].ToString();
            NormalID                        = table["NormalID"].ToString();
            ChangeID                        = table["ChangeID"].ToString();
            CD                              = table["CD"].ToString();
        }
        /// <summary>
        /// Stores the Price reference exactly as passed, null included; copying the struct later
        /// copies only that reference, so all copies share one price table.
        /// </summary>
        public CharacterInfoNode(string Id, string Name, string NormalSkill, string ChangeSkill, Hashtable Price, string MP, string WeaponID, string NormalID, string ChangeID, string CD)
        {
            this.Id                         = Id;
            this.Name                       = Name;
            this.NormalSkill                = NormalSkill;
            this.ChangeSkill                = ChangeSkill;
            this.Price                      = Price;
            this.MP                         = MP;
            this.WeaponID                   = WeaponID;
            this.NormalID                   = NormalID;
            this.ChangeID                   = ChangeID;
            this.CD                         = CD;
        }
        /// <summary>
        /// 角色Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 角色名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 普通时的技能
        /// </summary>
        public string NormalSkill;
        /// <summary>
        /// 释放后变形期间技能
        /// </summary>
        public string ChangeSkill;
        /// <summary>
        /// 消耗(Table）
        /// </summary>
        public Hashtable Price;
        /// <summary>
        /// 每发炮弹所需要的最大能量
        /// </summary>
        public string MP;
        /// <summary>
        /// 使用的武器设定
        /// </summary>
        public string WeaponID;
        /// <summary>
        /// 普通时的炮弹Id
        /// </summary>
        public string NormalID;
        /// <summary>
        /// 变形期间的炮弹Id
        /// </summary>
        public string ChangeID;
        /// <summary>
        /// 恢复CD所需要的时间单位秒
        /// </summary>
        public string CD;
    }
    /// <summary>
    /// 玩家角色信息已拥有节点类型
    /// </summary>
    public struct HadCharacterInfoNode
    {
        /// <summary>
        /// Keys here are all lower camel case (isHad, weaponLv, level), and a Hashtable built with
        /// the default comparer matches string keys case-sensitively, so a source using IsHad would
        /// make this constructor throw NullReferenceException.
        /// </summary>
        public HadCharacterInfoNode(Hashtable table)
        {
            // isHad is text, so an ownership test must match how the source stored it: a bool true
            // becomes "True", while an integer 1 becomes "1".
            isHad                           = table["isHad"].ToString();
            weaponLv                        = table["weaponLv"].ToString();
            level                           = table["level"].ToString();
        }
        /// <summary>
        /// Takes the three values in field order; like the table form it stores whatever text it is
        /// given without checking that weaponLv or level parse as numbers.
        /// </summary>
        public HadCharacterInfoNode(string isHad, string weaponLv, string level)
        {
            this.isHad                      = isHad;
            this.weaponLv                   = weaponLv;
            this.level                      = level;
        }
        /// <summary>
        /// 角色是否拥有
        /// </summary>
        public string isHad;
        /// <summary>
        /// 炮弹等级
        /// </summary>
        public string weaponLv;
        /// <summary>
        /// 角色等级
        /// </summary>
        public string level;
    }
    #endregion

    #region 价格
    /// <summary>
    /// 价格节点类型
    /// </summary>
    public struct CharacterPriceNode
    {
        /// <summary>
        /// Turns Type, Price and PriceTC into text; a table {Type: 2, Price: 500, PriceTC: 400}
        /// gives "2", "500" and "400", and any of the three keys missing throws
        /// NullReferenceException.
        /// </summary>
        public CharacterPriceNode(Hashtable table)
        {
            Type                            = table["Type"].ToString();
            Price                           = table["Price"].ToString();
            PriceTC                         = table["PriceTC"].ToString();
        }
        /// <summary>
        /// Stores the three strings as given; the Type code is not checked against the two kinds
        /// listed on the field.
        /// </summary>
        public CharacterPriceNode(string Type, string Price, string PriceTC)
        {
            this.Type                       = Type;
            this.Price                      = Price;
            this.PriceTC                    = PriceTC;
        }
        /// <summary>
        /// 价格类型 1、金币 2、宝石
        /// </summary>
        public string Type;
        /// <summary>
        /// 价格
        /// </summary>
        public string Price;
        /// <summary>
        /// 新价格
        /// </summary>
        public string PriceTC;
    }
    #endregion

    #region 武器
    /// <summary>
    /// 武器信息节点类型
    /// </summary>
    public struct WeaponInfoNode
    {
        /// <summary>
        /// The only constructor for this record reads eight keys; PriceGold is encoded on the way
        /// in and its plain text is not kept anywhere in the struct, while the other seven entries
        /// stay plain text. A record made with new WeaponInfoNode() or default skips this path and
        /// leaves every field, the encoded price included, null.
        /// </summary>
        public WeaponInfoNode(Hashtable table)
        {
            // The value read from the PriceGold key lands in the private field in encoded form;
            // this matches what the PriceGold setter would store, since both make the same
            // DESEncode call with MHConstant.mENCODE_KEY_STR and MHConstant.mENCODE_IV_STR.
            _p_priceGold                    = MH3DES.DESEncode(table["PriceGold"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            Attack                          = table["Attack"].ToString();
            PowerEffect                     = table["PowerEffect"].ToString();
            EnemyScore                      = table["EnemyScore"].ToString();
            PowerName                       = table["PowerName"].ToString();
            EnemyMP                         = table["EnemyMP"].ToString();
            AmmoMP                          = table["AmmoMP"].ToString();
            Cd                              = table["Cd"].ToString();
        }
        /// <summary>
        /// 购买衣服信息花费的金币
        /// </summary>
        private string _p_priceGold;
        /// <summary>
        /// Every get decodes and every set encodes again, so the plain value exists only for the
        /// length of a call; read it once into a local if it is used repeatedly. Because this is a
        /// struct, setting PriceGold on a copy held in a local leaves the original untouched, and
        /// the changed copy has to be stored back.
        /// </summary>
        public string PriceGold
        {
            get
            {
                // The key and IV passed here must stay equal to those used when the value was
                // encoded, since the constructor and setter encode with these same two constants.
                string _p_temp              = MH3DES.DESDecode(_p_priceGold, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                return _p_temp;
            }
            set
            {
                // The incoming text is encoded before it is stored; a caller holding a number
                // converts it first, e.g. PriceGold = 300.ToString().
                string _p_temp              = MH3DES.DESEncode(value, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                _p_priceGold                = _p_temp;
            }
        }
        /// <summary>
        /// 炮弹伤害
        /// </summary>
        public string Attack;
        /// <summary>
        /// 开炮穿过去后的粒子效果
        /// </summary>
        public string PowerEffect;
        /// <summary>
        /// 击毁敌人获得的分数(百分比增减)
        /// </summary>
        public string EnemyScore;
        /// <summary>
        /// 当前角色的能力名称
        /// </summary>
        public string PowerName;
        /// <summary>
        /// 击毁敌人获得的魔力(百分比增减)
        /// </summary>
        public string EnemyMP;
        /// <summary>
        /// 消耗火药获得魔力的比例(百分比增减)
        /// </summary>
        public string AmmoMP;
        /// <summary>
        /// 冷却时间
        /// </summary>
        public string Cd;
    }
    /// <summary>
    /// 武器节点类型
    /// </summary>
    public struct WeaponNode
    {
        /// <summary>
        /// Reads six per-level tables plus Id and Name; the level entries use as casts, so a level
        /// that is absent or not a Hashtable becomes null without error, whereas a missing Id or
        /// Name throws NullReferenceException. A source with only Level1 to Level5 therefore builds
        /// fine with Level0 null.
        /// </summary>
        public WeaponNode(Hashtable table)
        {
            // If the source marks an unused level with a number such as -1, the cast to Hashtable
            // yields null, so callers see null here rather than -1.
            Level0                          = table["Level0"] as Hashtable;
            Level1                          = table["Level1"] as Hashtable;
            Level2                          = table["Level2"] as Hashtable;
            Level3                          = table["Level3"] as Hashtable;
            Level4                          = table["Level4"] as Hashtable;
            Level5                          = table["Level5"] as Hashtable;
            Id                              = table["Id"].ToString();
            Name                            = table["Name"].ToString();
        }
        /// <summary>
        /// Takes the six level tables in Level0 to Level5 order, then Id and Name; the tables are
        /// held by reference and shared with the caller.
        /// </summary>
        public WeaponNode(Hashtable Level0, Hashtable Level1, Hashtable Level2, Hashtable Level3, Hashtable Level4, Hashtable Level5, string Id, string Name)
        {
            this.Level0                     = Level0;
            this.Level1                     = Level1;
            this.Level2                     = Level2;
            this.Level3                     = Level3;
            this.Level4                     = Level4;
            this.Level5                     = Level5;
            this.Id                         = Id;
            this.Name                       = Name;
        }
        /// <summary>
        /// 6级炮弹时的属性值，不需要的话请填写-1
        /// </summary>
        public Hashtable Level0;
        /// <summary>
        /// 1级炮弹时的属性值
        /// </summary>
        public Hashtable Level1;
        /// <summary>
        /// 2级炮弹时的属性值
        /// </summary>
        public Hashtable Level2;
        /// <summary>
        /// 3级炮弹时的属性值
        /// </summary>
        public Hashtable Level3;
        /// <summary>
        /// 4级炮弹时的属性值
        /// </summary>
        public Hashtable Level4;
        /// <summary>
        /// 5级炮弹时的属性值
        /// </summary>
        public Hashtable Level5;
        /// <summary>
        /// 炮弹Id 
        /// </summary>
        public string Id;
        /// <summary>
        /// 炮弹名称
        /// </summary>
        public string Name;
    }
    #endregion

    #region 签到1
    /// <summary>
    /// 签到1节点类型
    /// </summary>
    public struct SignIn1Node
    {
        /// <summary>
        /// Item is taken by an as cast, so only Id and Name are required keys; an Item entry stored
        /// as a list gives null here rather than an exception.
        /// </summary>
        public SignIn1Node(Hashtable table)
        {
            // SignIn2Node reads the same Item key as an ArrayList, so a given source entry fits
            // only one of the two records: passed to both, it leaves Item null in one of them.
            Item                            = table["Item"] as Hashtable;
            Id                              = table["Id"].ToString();
            Name                            = table["Name"].ToString();
        }
        /// <summary>
        /// Stores Item by reference with Id and Name; the contents of Item are not checked.
        /// </summary>
        public SignIn1Node(Hashtable Item, string Id, string Name)
        {
            this.Item                       = Item;
            this.Id                         = Id;
            this.Name                       = Name;
        }
        /// <summary>
        /// 放入一个Hastable，7个属性
        /// </summary>
        public Hashtable Item;
        /// <summary>
        /// 签到天数Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 签到天数描述
        /// </summary>
        public string Name;
    }
    #endregion

    #region 签到2
    /// <summary>
    /// 签到2节点类型
    /// </summary>
    public struct SignIn2Node
    {
        /// <summary>
        /// Same layout as SignIn1Node except that Item must be an ArrayList; a Hashtable under Item
        /// makes the cast return null while Id and Name still load.
        /// </summary>
        public SignIn2Node(Hashtable table)
        {
            Item                            = table["Item"] as ArrayList;
            Id                              = table["Id"].ToString();
            Name                            = table["Name"].ToString();
        }
        public SignIn2Node(ArrayList Item, string Id, string Name)
        {
            this.Item                       = Item;
            this.Id                         = Id;
            this.Name                       = Name;
        }
        /// <summary>
        /// 放入一个Table，7个属性
        /// </summary>
        public ArrayList Item;
        /// <summary>
        /// 签到天数Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 签到天数描述
        /// </summary>
        public string Name;
    }
    #endregion

    #region 商城
    /// <summary>
    /// 金币商城物品节点类型
    /// </summary>
    public struct GoldStoreItemNode
    {
        /// <summary>
        /// Reads six keys; Number is encoded on entry and reachable afterwards only through the
        /// Number property, while CardTime, Gift, Id, Name and PriceRMB stay plain text. There is
        /// no field-by-field constructor, so new GoldStoreItemNode() leaves _p_number null.
        /// </summary>
        public GoldStoreItemNode(Hashtable table)
        {
            CardTime                        = table["CardTime"].ToString();
            Gift                            = table["Gift"].ToString();
            Id                              = table["Id"].ToString();
            Name                            = table["Name"].ToString();
            // Number is converted to text and then encoded; writing _p_number directly stores the
            // same result the Number setter would produce.
            _p_number                       = MH3DES.DESEncode(table["Number"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            PriceRMB                        = table["PriceRMB"].ToString();
        }
        /// <summary>
        /// Decodes on each get and encodes on each set around the private _p_number. To change the
        /// count by a delta, read, parse, add and write back: Number = (int.Parse(Number) +
        /// 5).ToString() turns "10" into an encoded "15".
        /// </summary>
        public string Number
        {
            get
            {
                string _p_temp              = MH3DES.DESDecode(_p_number, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                return _p_temp;
            }
            set
            {
                string _p_temp              = MH3DES.DESEncode(value, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                _p_number                   = _p_temp;
            }
        }
        /// <summary>
        /// 卡片时间
        /// </summary>
        public string CardTime;
        /// <summary>
        /// 赠送
        /// </summary>
        public string Gift;
        /// <summary>
        /// 物品Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 物品名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 数量
        /// </summary>
        private string _p_number;
        /// <summary>
        /// 人民币价格
        /// </summary>
        public string PriceRMB;
    }
    /// <summary>
    /// 道具商城节点类型
    /// </summary>
    public struct PropStoreNode
    {
        /// <summary>
        /// Reads ten keys, eight as text and EffectTrue and Price as ArrayLists through as casts,
        /// so only the two lists may be absent without an exception. Unlike GoldStoreItemNode,
        /// Number here is kept as plain text, and Price is a list here whereas CharacterInfoNode
        /// reads its Price as a Hashtable.
        /// </summary>
        public PropStoreNode(Hashtable table)
        {
            BuyType                         = table["BuyType"].ToString();
            EffectType                      = table["EffectType"].ToString();
            EffectName                      = table["EffectName"].ToString();
            // EffectTrue becomes null when the entry is missing or is not an ArrayList, so code
            // iterating it has to guard for null.
            EffectTrue                      = table["EffectTrue"] as ArrayList;
            Id                              = table["Id"].ToString();
            IDmapping                       = table["IDmapping"].ToString();
            Name                            = table["Name"].ToString();
            Number                          = table["Number"].ToString();
            Place                           = table["Place"].ToString();
            // Price keeps the source's ArrayList reference, so edits through this field also
            // change the list inside the source table.
            Price                           = table["Price"] as ArrayList;
        }
        /// <summary>
        /// Stores all ten values in parameter order; both lists are kept by reference.
        /// </summary>
        public PropStoreNode(string BuyType, string EffectType, string EffectName, ArrayList EffectTrue, string Id, string IDmapping, string Name, string Number, string Place, ArrayList Price)
        {
            this.BuyType                    = BuyType;
            this.EffectType                 = EffectType;
            this.EffectName                 = EffectName;
            this.EffectTrue                 = EffectTrue;
            this.Id                         = Id;
            this.IDmapping                  = IDmapping;
            this.Name                       = Name;
            this.Number                     = Number;
            this.Place                      = Place;
            this.Price                      = Price;
        }
        /// <summary>
        /// 购买类型
        /// </summary>
        public string BuyType;
        /// <summary>
        /// 效果类型
        /// </summary>
        public string EffectType;
        /// <summary>
        /// 效果名称
        /// </summary>
        public string EffectName;
        /// <summary>
        /// 实际道具效果
        /// </summary>
        public ArrayList EffectTrue;
        /// <summary>
        /// 道具Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 对应Id
        /// </summary>
        public string IDmapping;
        /// <summary>
        /// 道具名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 数量
        /// </summary>
        public string Number;
        /// <summary>
        /// 位置
        /// </summary>
        public string Place;
        /// <summary>
        /// 价格
        /// </summary>
        public ArrayList Price;
    }
    #endregion

    #region 玩家信息
    /// <summary>
    /// 玩家信息
    /// </summary>
    public struct PlayerInfoNode
    {
        /// <summary>
        /// Reads the same 44 keys as the Hashtable overload, 35 scalar and 9 nested. A Dictionary
        /// indexer throws KeyNotFoundException for an absent key before ToString or the as cast
        /// runs, so with this overload even the nine nested entries are mandatory; a key present
        /// with a null value still throws NullReferenceException on the scalar lines and gives null
        /// on the nested ones.
        /// </summary>
        public PlayerInfoNode(Dictionary<string, object> table)
        {
            version                                 = table["version"].ToString();
            characterID                             = table["characterID"].ToString();
            // gold is read as text and immediately encoded; signCardCount, resurrectionCoin,
            // luckDrawCount, angelWings, devilWings, luckyCount and youleFragment follow the same
            // pattern, and all eight are readable only through their properties afterwards.
            _p_gold                                 = MH3DES.DESEncode(table["gold"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            highScores                              = table["highScores"].ToString();
            farthestDistance                        = table["farthestDistance"].ToString();
            timestamp                               = table["timestamp"].ToString();
            signDay                                 = table["signDay"].ToString();
            _p_signCardCount                        = MH3DES.DESEncode(table["signCardCount"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            _p_resurrectionCoin                     = MH3DES.DESEncode(table["resurrectionCoin"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            _p_luckDrawCount                        = MH3DES.DESEncode(table["luckDrawCount"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            // todayRunTimes and the other today counters are plain text, not encoded, so they are
            // read and written directly; adding to one still needs a parse and a ToString.
            todayRunTimes                           = table["todayRunTimes"].ToString();
            todayHadGold                            = table["todayHadGold"].ToString();
            todayHadScore                           = table["todayHadScore"].ToString();
            todayMeter                              = table["todayMeter"].ToString();
            todayUseProp                            = table["todayUseProp"].ToString();
            todayUseCharacterSkillUnDeath           = table["todayUseCharacterSkillUnDeath"].ToString();
            todayUseWingSkillUnDeath                = table["todayUseWingSkillUnDeath"].ToString();
            doubleCoin                              = table["doubleCoin"].ToString();
            _p_angelWings                           = MH3DES.DESEncode(table["angelWings"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            _p_devilWings                           = MH3DES.DESEncode(table["devilWings"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            // getgold is plain text even though gold, read a few keys earlier, is encoded; this
            // struct does nothing to keep the two in step.
            getgold                                 = table["getgold"].ToString();
            _p_luckyCount                           = MH3DES.DESEncode(table["luckyCount"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            _p_youleFragment                        = MH3DES.DESEncode(table["youleFragment"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            changeCount                             = table["changeCount"].ToString();
            slideCount                              = table["slideCount"].ToString();
            useGoldNumber                           = table["useGoldNumber"].ToString();
            obstacles                               = table["obstacles"].ToString();
            doubleCoinOnce                          = table["doubleCoinOnce"].ToString();
            gradeLv                                 = table["gradeLv"].ToString();
            gradeGoldAdd                            = table["gradeGoldAdd"].ToString();
            superBoost                              = table["superBoost"].ToString();
            buyFirstCharge                          = table["buyFirstCharge"].ToString();
            runPartyDis                             = table["runPartyDis"].ToString();
            runPartyObstacles                       = table["runPartyObstacles"].ToString();
            runPartyUseProp                         = table["runPartyUseProp"].ToString();
            // Nine nested collections follow, each taken with an as cast; the struct keeps the
            // source's own objects, so every copy of the struct and the source table point at the
            // same characterInfo, prop, wings and other collections.
            characterInfo                           = table["characterInfo"] as Hashtable;
            // everydayTask is the only nested entry cast to ArrayList; the other eight are cast to
            // Hashtable, so a source that sends everydayTask as a keyed table gets null here.
            everydayTask                            = table["everydayTask"] as ArrayList;
            achieveTask                             = table["achieveTask"] as Hashtable;
            integralTask                            = table["integralTask"] as Hashtable;
            activity                                = table["activity"] as Hashtable;
            store                                   = table["store"] as Hashtable;
            prop                                    = table["prop"] as Hashtable;
            wings                                   = table["wings"] as Hashtable;
            runPartyAward                           = table["runPartyAward"] as Hashtable;
        }
        /// <summary>
        /// Mirrors the Dictionary overload key for key and in the same order; a key added to one
        /// has to be added to the other. With a Hashtable an absent scalar key throws
        /// NullReferenceException, but an absent nested key just leaves that collection null, so
        /// this overload accepts a partial player record that the Dictionary overload rejects.
        /// </summary>
        public PlayerInfoNode(Hashtable table)
        {
            version                                 = table["version"].ToString();
            characterID                             = table["characterID"].ToString();
            _p_gold                                 = MH3DES.DESEncode(table["gold"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            highScores                              = table["highScores"].ToString();
            farthestDistance                        = table["farthestDistance"].ToString();
            timestamp                               = table["timestamp"].ToString();
            signDay                                 = table["signDay"].ToString();
            _p_signCardCount                        = MH3DES.DESEncode(table["signCardCount"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            _p_resurrectionCoin                     = MH3DES.DESEncode(table["resurrectionCoin"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            _p_luckDrawCount                        = MH3DES.DESEncode(table["luckDrawCount"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            todayRunTimes                           = table["todayRunTimes"].ToString();
            todayHadGold                            = table["todayHadGold"].ToString();
            todayHadScore                           = table["todayHadScore"].ToString();
            todayMeter                              = table["todayMeter"].ToString();
            todayUseProp                            = table["todayUseProp"].ToString();
            todayUseCharacterSkillUnDeath           = table["todayUseCharacterSkillUnDeath"].ToString();
            todayUseWingSkillUnDeath                = table["todayUseWingSkillUnDeath"].ToString();
            doubleCoin                              = table["doubleCoin"].ToString();
            _p_angelWings                           = MH3DES.DESEncode(table["angelWings"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            _p_devilWings                           = MH3DES.DESEncode(table["devilWings"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            getgold                                 = table["getgold"].ToString();
            _p_luckyCount                           = MH3DES.DESEncode(table["luckyCount"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            _p_youleFragment                        = MH3DES.DESEncode(table["youleFragment"].ToString(), MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
            changeCount                             = table["changeCount"].ToString();
            slideCount                              = table["slideCount"].ToString();
            useGoldNumber                           = table["useGoldNumber"].ToString();
            obstacles                               = table["obstacles"].ToString();
            doubleCoinOnce                          = table["doubleCoinOnce"].ToString();
            gradeLv                                 = table["gradeLv"].ToString();
            gradeGoldAdd                            = table["gradeGoldAdd"].ToString();
            superBoost                              = table["superBoost"].ToString();
            buyFirstCharge                          = table["buyFirstCharge"].ToString();
            runPartyDis                             = table["runPartyDis"].ToString();
            runPartyObstacles                       = table["runPartyObstacles"].ToString();
            runPartyUseProp                         = table["runPartyUseProp"].ToString();
            characterInfo                           = table["characterInfo"] as Hashtable;
            everydayTask                            = table["everydayTask"] as ArrayList;
            achieveTask                             = table["achieveTask"] as Hashtable;
            integralTask                            = table["integralTask"] as Hashtable;
            activity                                = table["activity"] as Hashtable;
            store                                   = table["store"] as Hashtable;
            prop                                    = table["prop"] as Hashtable;
            wings                                   = table["wings"] as Hashtable;
            runPartyAward                           = table["runPartyAward"] as Hashtable;
        }
        
        /// <summary>
        /// Decodes _p_gold on each read and encodes on each write, with the same key and IV the
        /// constructors use. Adding 10 gold is gold = (int.Parse(gold) + 10).ToString(); because
        /// PlayerInfoNode is a struct, doing this on a local copy leaves any stored copy at its old
        /// value until the copy is written back.
        /// </summary>
        public string gold
        {
            get
            {
                string _p_temp                      = MH3DES.DESDecode(_p_gold, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                return _p_temp;
            }
            set
            {
                string _p_temp                      = MH3DES.DESEncode(value, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                _p_gold                             = _p_temp;
            }
        }
        /// <summary>
        /// Same decode-on-read, encode-on-write pair as gold, over _p_signCardCount; after
        /// construction this property is the only member that reads or writes that field.
        /// </summary>
        public string signCardCount
        {
            get
            {
                string _p_temp                      = MH3DES.DESDecode(_p_signCardCount, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                return _p_temp;
            }
            set
            {
                string _p_temp                      = MH3DES.DESEncode(value, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                _p_signCardCount                    = _p_temp;
            }
        }
        /// <summary>
        /// resurrectionCoin follows the gold pattern: spending one coin is a read, a parse, a
        /// subtraction and a set, so a stored "3" goes back as an encoded "2".
        /// </summary>
        public string resurrectionCoin
        {
            get
            {
                string _p_temp                      = MH3DES.DESDecode(_p_resurrectionCoin, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                return _p_temp;
            }
            set
            {
                string _p_temp                      = MH3DES.DESEncode(value, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                _p_resurrectionCoin                 = _p_temp;
            }
        }
        /// <summary>
        /// Reads and writes _p_luckDrawCount only through DESDecode and DESEncode; code that needs
        /// the count as a number parses the returned text.
        /// </summary>
        public string luckDrawCount
        {
            get
            {
                string _p_temp                      = MH3DES.DESDecode(_p_luckDrawCount, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                return _p_temp;
            }
            set
            {
                string _p_temp                      = MH3DES.DESEncode(value, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                _p_luckDrawCount                    = _p_temp;
            }
        }
        /// <summary>
        /// angelWings and devilWings are separate encoded counters with their own backing fields;
        /// setting one does not touch the other.
        /// </summary>
        public string angelWings
        {
            get
            {
                string _p_temp                      = MH3DES.DESDecode(_p_angelWings, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                return _p_temp;
            }
            set
            {
                string _p_temp                      = MH3DES.DESEncode(value, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                _p_angelWings                       = _p_temp;
            }
        }
        public string devilWings
        {
            get
            {
                string _p_temp                      = MH3DES.DESDecode(_p_devilWings, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                return _p_temp;
            }
            set
            {
                string _p_temp                      = MH3DES.DESEncode(value, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                _p_devilWings                       = _p_temp;
            }
        }
        /// <summary>
        /// luckyCount is encoded like gold, so incrementing it means a decode, a parse, an add, an
        /// encode and a store each time.
        /// </summary>
        public string luckyCount
        {
            get
            {
                string _p_temp                      = MH3DES.DESDecode(_p_luckyCount, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                return _p_temp;
            }
            set
            {
                string _p_temp                      = MH3DES.DESEncode(value, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                _p_luckyCount                       = _p_temp;
            }
        }
        /// <summary>
        /// Last of the eight encoded counters; as with the others, the struct holds no plain copy
        /// of the value, so a plain read goes through this getter.
        /// </summary>
        public string youleFragment
        {
            get
            {
                string _p_temp                      = MH3DES.DESDecode(_p_youleFragment, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                return _p_temp;
            }
            set
            {
                string _p_temp                      = MH3DES.DESEncode(value, MHConstant.mENCODE_KEY_STR, MHConstant.mENCODE_IV_STR);
                _p_youleFragment                    = _p_temp;
            }
        }
        
        /// <summary>
        /// 版本号
        /// </summary>
        public string version;
        /// <summary>
        /// 角色Id
        /// </summary>
        public string characterID;
        /// <summary>
        /// 玩家金币
        /// </summary>
        private string _p_gold;
        /// <summary>
        /// 历史最高分
        /// </summary>
        public string highScores;
        /// <summary>
        /// 历史最高奔跑距离
        /// </summary>
        public string farthestDistance;
        /// <summary>
        /// 时间戳
        /// </summary>
        public string timestamp;
        /// <summary>
        /// 连续签到天数
        /// </summary>
        public string signDay;
        /// <summary>
        /// 玩家的签到卡片数量
        /// </summary>
        private string _p_signCardCount;
        /// <summary>
        /// 复活币数量
        /// </summary>
        private string _p_resurrectionCoin;
        /// <summary>
        /// 玩家转盘次数
        /// </summary>
        private string _p_luckDrawCount;
        /// <summary>
        /// 玩家当天跑道次数
        /// </summary>
        public string todayRunTimes;
        /// <summary>
        /// 玩家今天金币
        /// </summary>
        public string todayHadGold;
        /// <summary>
        /// 玩家今天获得分数
        /// </summary>
        public string todayHadScore;
        /// <summary>
        /// 玩家今天奔跑距离
        /// </summary>
        public string todayMeter;
        /// <summary>
        /// 玩家今天使用道具数量
        /// </summary>
        public string todayUseProp;
        /// <summary>
        /// 玩家今天使用无敌盾次数
        /// </summary>
        public string todayUseCharacterSkillUnDeath;
        /// <summary>
        /// 玩家今天使用翅膀无敌盾次数
        /// </summary>
        public string todayUseWingSkillUnDeath;
        /// <summary>
        /// 玩家下一次跑道是否能获得双倍的奖励
        /// </summary>
        public string doubleCoin;
        /// <summary>
        /// 天使翅膀碎片
        /// </summary>
        private string _p_angelWings;
        /// <summary>
        /// 恶魔翅膀碎片
        /// </summary>
        private string _p_devilWings;
        /// <summary>
        /// 玩家历史金币数量
        /// </summary>
        public string getgold;
        /// <summary>
        /// 幸运转一次获得奖励之前点击次数
        /// </summary>
        private string _p_luckyCount;
        /// <summary>
        /// 幸运碎片
        /// </summary>
        private string _p_youleFragment;
        /// <summary>
        /// 累计跑道上切换角色次数
        /// </summary>
        public string changeCount;
        /// <summary>
        /// 累计跑到侧滑的次数
        /// </summary>
        public string slideCount;
        /// <summary>
        /// 上一次奔跑使用金币时间戳
        /// </summary>
        public string useGoldNumber;
        /// <summary>
        /// 玩家到达跑道终点的时间戳
        /// </summary>
        public string obstacles;
        /// <summary>
        /// 玩家双倍领取金币，是，有
        /// </summary>
        public string doubleCoinOnce;
        /// <summary>
        /// 当前等级
        /// </summary>
        public string gradeLv;
        /// <summary>
        /// 等级额外获得金币
        /// </summary>
        public string gradeGoldAdd;
        /// <summary>
        /// 玩家是否启用超级助推
        /// </summary>
        public string superBoost;
        /// <summary>
        /// 是否购买过首充礼包
        /// </summary>
        public string buyFirstCharge;
        /// <summary>
        /// 玩家跑酷派对活动跑道距离
        /// </summary>
        public string runPartyDis;
        /// <summary>
        /// 玩家跑酷派对遇到的障碍数量
        /// </summary>
        public string runPartyObstacles;
        /// <summary>
        /// 玩家跑酷派对使用道具数量
        /// </summary>
        public string runPartyUseProp;
        /// <summary>
        /// 所有角色的具体信息
        /// </summary>
        public Hashtable characterInfo;
        /// <summary>
        /// 每日任务
        /// </summary>
        public ArrayList everydayTask;
        /// <summary>
        /// 成就任务
        /// </summary>
        public Hashtable achieveTask;
        /// <summary>
        /// 积分任务
        /// </summary>
        public Hashtable integralTask;
        /// <summary>
        /// 跑酷派对
        /// </summary>
        public Hashtable activity;
        /// <summary>
        /// 商城的限时
        /// </summary>
        public Hashtable store;
        /// <summary>
        /// 背包道具集合
        /// </summary>
        public Hashtable prop;
        /// <summary>
        /// 所有角色的翅膀信息
        /// </summary>
        public Hashtable wings;
        /// <summary>
        /// 跑酷派对活动充值礼包
        /// </summary>
        public Hashtable runPartyAward;
    }
    /// <summary>
    /// 排行榜获取我的信息
    /// </summary>
    public struct MyRankInfo
    {
        /// <summary>
        /// 加入渠道 -1 没有加入任何渠道
        /// </summary>
        public string userid;
        /// <summary>
        /// 玩家姓名
        /// </summary>
        public string name;
        /// <summary>
        /// 角色id
        /// </summary>
        public string role_id;
        /// <summary>
        /// 总积分分数
        /// </summary>
        public string summary_best_score;
        /// <summary>
        /// 总积分排名  -1未上榜
        /// </summary>
        public string summary_rank;
        /// <summary>
        /// 周积分分数
        /// </summary>
        public string week_best_score;
        /// <summary>
        /// 周积分排名 -1未上榜
        /// </summary>
        public string week_rank;
        /// <summary>
        /// 周积分领取奖励的Id，-1未领取
        /// </summary>
        public string myWeekAward;
        /// <summary>
        /// 总积分领取到的名次
        /// </summary>
        public string mySummaryAward;
        /// <summary>
        /// The only constructor reads nine lower-case, underscore-separated keys and throws
        /// NullReferenceException if any is missing. Rank values such as -1 arrive as "-1", so a
        /// not-ranked check compares against that text or parses first.
        /// </summary>
        public MyRankInfo(Hashtable table)
        {
            userid                          = table["userid"].ToString();
            name                            = table["name"].ToString();
            role_id                         = table["role_id"].ToString();
            summary_best_score              = table["summary_best_score"].ToString();
            summary_rank                    = table["summary_rank"].ToString();
            week_best_score                 = table["week_best_score"].ToString();
            week_rank                       = table["week_rank"].ToString();
            // myWeekAward and mySummaryAward are text too; comparing a rank with an award position
            // needs both parsed, since as ordinal strings "10" sorts before "9".
            myWeekAward                     = table["myWeekAward"].ToString();
            mySummaryAward                  = table["mySummaryAward"].ToString();
        }
    }

    /// <summary>
    /// 排行榜最终领取节点类型
    /// </summary>
    public struct RankNode
    {
        /// <summary>
        /// Reads five keys with its own spelling: the player id comes from "useid", not the
        /// "userid" that MyRankInfo reads, so a table shaped for MyRankInfo throws
        /// NullReferenceException here at the first read. There is no field-by-field constructor.
        /// </summary>
        public RankNode(Hashtable table)
        {
            useid                           = table["useid"].ToString();
            name                            = table["name"].ToString();
            role_id                         = table["role_id"].ToString();
            score                           = table["score"].ToString();
            rank                            = table["rank"].ToString();
        }
        /// <summary>
        /// 玩家id
        /// </summary>
        public string useid;
        /// <summary>
        /// 玩家名称
        /// </summary>
        public string name;
        /// <summary>
        /// 玩家角色id
        /// </summary>
        public string role_id;
        /// <summary>
        /// 玩家分数
        /// </summary>
        public string score;
        /// <summary>
        /// 玩家排名
        /// </summary>
        public string rank;
    }

    /// <summary>
    /// 排行榜奖励节点类型
    /// </summary>
    public struct RankAwardNode
    {
        /// <summary>
        /// Turns Number, AwardType, Id and Name into text and throws on any missing key; Number
        /// stays text, so a total over several awards parses each before summing.
        /// </summary>
        public RankAwardNode(Hashtable table)
        {
            Number                          = table["Number"].ToString();
            AwardType                       = table["AwardType"].ToString();
            Id                              = table["Id"].ToString();
            Name                            = table["Name"].ToString();
        }
        /// <summary>
        /// Stores the four strings in parameter order; AwardType is not checked against any known
        /// set.
        /// </summary>
        public RankAwardNode(string Number, string AwardType, string Id, string Name)
        {
            this.Number                     = Number;
            this.AwardType                  = AwardType;
            this.Id                         = Id;
            this.Name                       = Name;
        }
        /// <summary>
        /// 数量
        /// </summary>
        public string Number;
        /// <summary>
        /// 奖励类型
        /// </summary>
        public string AwardType;
        /// <summary>
        /// 物品id
        /// </summary>
        public string Id;
        /// <summary>
        /// 物品名称
        /// </summary>
        public string Name;
    }
    /// <summary>
    /// 玩家每日任务节点类型
    /// </summary>
    public struct PlayerInfoEveryDayTaskNode
    {
        /// <summary>
        /// Reads Id, Name, isFinish and Goal as required text; Goal stays text, so a progress check
        /// parses it before comparing with a count.
        /// </summary>
        public PlayerInfoEveryDayTaskNode(Hashtable table)
        {
            Id                              = table["Id"].ToString();
            Name                            = table["Name"].ToString();
            isFinish                        = table["isFinish"].ToString();
            Goal                            = table["Goal"].ToString();
        }
        public PlayerInfoEveryDayTaskNode(string Id, string Name, string isFinish, string Goal)
        {
            this.Id                         = Id;
            this.Name                       = Name;
            this.isFinish                   = isFinish;
            this.Goal                       = Goal;
        }
        /// <summary>
        /// 任务Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 任务名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 是否完成
        /// </summary>
        public string isFinish;
        /// <summary>
        /// 任务目标
        /// </summary>
        public string Goal;
    }
    /// <summary>
    /// 玩家成就任务节点类型
    /// </summary>
    public struct playerInfoAchieveTaskNode
    {
        /// <summary>
        /// Same shape as the everyday task record without Name: Id, isFinish and Goal, all three
        /// required and all stored as text.
        /// </summary>
        public playerInfoAchieveTaskNode(Hashtable table)
        {
            Id                              = table["Id"].ToString();
            isFinish                        = table["isFinish"].ToString();
            Goal                            = table["Goal"].ToString();
        }
        public playerInfoAchieveTaskNode(string Id, string isFinish, string Goal)
        {
            this.Id                         = Id;
            this.isFinish                   = isFinish;
            this.Goal                       = Goal;
        }
        /// <summary>
        /// 任务Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 是否完成
        /// </summary>
        public string isFinish;
        /// <summary>
        /// 任务目标
        /// </summary>
        public string Goal;
    }
    /// <summary>
    /// 成就任务节点类型
    /// </summary>
    public struct AchieveNode
    {
        /// <summary>
        /// Award is read as text here, whereas the task-definition records below read their Award
        /// entries as collections; a source that sends Award as a Hashtable would store its type
        /// name, "System.Collections.Hashtable", since that is what Hashtable.ToString returns.
        /// </summary>
        public AchieveNode(Hashtable table)
        {
            Award                           = table["Award"].ToString();
            Id                              = table["Id"].ToString();
            Intro                           = table["Intro"].ToString();
            Name                            = table["Name"].ToString();
            Number                          = table["Number"].ToString();
        }
        public AchieveNode(string Award, string Id, string Intro, string Name, string Number)
        {
            this.Award                      = Award;
            this.Id                         = Id;
            this.Intro                      = Intro;
            this.Name                       = Name;
            this.Number                     = Number;
        }
        /// <summary>
        /// 奖励ID
        /// </summary>
        public string Award;
        /// <summary>
        /// 任务Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 任务简介
        /// </summary>
        public string Intro;
        /// <summary>
        /// 任务名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 任务数字
        /// </summary>
        public string Number;
    }
    /// <summary>
    /// 主界面任务节点类型
    /// </summary>
    public struct TaskScoreNode
    {
        /// <summary>
        /// Award and Task are both cast to ArrayList, so either may be null without error while Id
        /// is required; a Hashtable under Task also gives null.
        /// </summary>
        public TaskScoreNode(Hashtable table)
        {
            Award                           = table["Award"] as ArrayList;
            Id                              = table["Id"].ToString();
            Task                            = table["Task"] as ArrayList;
        }
        public TaskScoreNode(ArrayList Award, string Id, ArrayList Task)
        {
            this.Award                      = Award;
            this.Id                         = Id;
            this.Task                       = Task;
        }
        /// <summary>
        /// 任务奖励Id
        /// </summary>
        public ArrayList Award;
        /// <summary>
        /// 任务Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 任务目标
        /// </summary>
        public ArrayList Task;
    }
    /// <summary>
    /// 主界面任务奖励节点类型
    /// </summary>
    public struct TaskScoreAwardNode
    {
        /// <summary>
        /// Two required keys, Number and Type, both kept as text; a reward of 50 of type 1 becomes
        /// "50" and "1".
        /// </summary>
        public TaskScoreAwardNode(Hashtable table)
        {
            Number                          = table["Number"].ToString();
            Type                            = table["Type"].ToString();
        }
        public TaskScoreAwardNode(string Number, string Type)
        {
            this.Number                     = Number;
            this.Type                       = Type;
        }
        /// <summary>
        /// 数量
        /// </summary>
        public string Number;
        /// <summary>
        /// 类型
        /// </summary>
        public string Type;
    }
    /// <summary>
    /// 游戏任务节点类型
    /// </summary>
    public struct TaskRunNode
    {
        /// <summary>
        /// Mixed shapes: Task must be a Hashtable and Award an ArrayList for their casts to
        /// succeed; only Id throws when absent.
        /// </summary>
        public TaskRunNode(Hashtable table)
        {
            Task                            = table["Task"] as Hashtable;
            Award                           = table["Award"] as ArrayList;
            Id                              = table["Id"].ToString();
        }
        public TaskRunNode(Hashtable Task, ArrayList Award, string Id)
        {
            this.Task                       = Task;
            this.Award                      = Award;
            this.Id                         = Id;
        }
        /// <summary>
        /// 任务目标
        /// </summary>
        public Hashtable Task;
        /// <summary>
        /// 任务奖励
        /// </summary>
        public ArrayList Award;
        /// <summary>
        /// 任务Id
        /// </summary>
        public string Id;
    }
    /// <summary>
    /// 跑道任务奖励节点类型
    /// </summary>
    public struct TaskItemNode
    {
        /// <summary>
        /// Name, Number and Type are all required and none is a collection, so any missing key
        /// makes the constructor throw.
        /// </summary>
        public TaskItemNode(Hashtable table)
        {
            Name                            = table["Name"].ToString();
            Number                          = table["Number"].ToString();
            Type                            = table["Type"].ToString();
        }
        public TaskItemNode(string Name, string Number, string Type)
        {
            this.Name                       = Name;
            this.Number                     = Number;
            this.Type                       = Type;
        }
        /// <summary>
        /// 奖励名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 奖励数量
        /// </summary>
        public string Number;
        /// <summary>
        /// 奖励类型
        /// </summary>
        public string Type;
    }
    /// <summary>
    /// 玩家跑道任务节点类型
    /// </summary>
    public struct PlayerInfoTaskScoreNode
    {
        /// <summary>
        /// Only isFinish and Goal are read; the record carries no Id, so which task it belongs to
        /// is known only to the caller that looked it up.
        /// </summary>
        public PlayerInfoTaskScoreNode(Hashtable table)
        {
            isFinish                        = table["isFinish"].ToString();
            Goal                            = table["Goal"].ToString();
        }
        public PlayerInfoTaskScoreNode(string isFinish, string Goal)
        {
            this.isFinish                   = isFinish;
            this.Goal                       = Goal;
        }
        /// <summary>
        /// 是否完成0/1
        /// </summary>
        public string isFinish;
        /// <summary>
        /// 任务目标
        /// </summary>
        public string Goal;
    }
    /// <summary>
    /// 玩家跑道奖励节点类型
    /// </summary>
    public struct PlayerInfoRunPartyAwardNode
    {
        /// <summary>
        /// Reads Id, isFinish and AwardId as required text.
        /// </summary>
        public PlayerInfoRunPartyAwardNode(Hashtable table)
        {
            Id                              = table["Id"].ToString();
            isFinish                        = table["isFinish"].ToString();
            AwardId                         = table["AwardId"].ToString();
        }
        public PlayerInfoRunPartyAwardNode(string Id, string isFinish, string AwardId)
        {
            this.Id                         = Id;
            this.isFinish                   = isFinish;
            this.AwardId                    = AwardId;
        }
        /// <summary>
        /// 活动Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 是否完成
        /// </summary>
        public string isFinish;
        /// <summary>
        /// 是否领取
        /// </summary>
        public string AwardId;
    }
    /// <summary>
    /// 充值礼包活动节点类型
    /// </summary>
    public struct RunPartyAwardNode
    {
        /// <summary>
        /// Award is an ArrayList reference, null when absent or of another type; Id and AwardId are
        /// required text.
        /// </summary>
        public RunPartyAwardNode(Hashtable table)
        {
            Award                           = table["Award"] as ArrayList;
            Id                              = table["Id"].ToString();
            AwardId                         = table["AwardId"].ToString();
        }
        public RunPartyAwardNode(ArrayList Award, string Id, string AwardId)
        {
            this.Award                      = Award;
            this.Id                         = Id;
            this.AwardId                    = AwardId;
        }
        /// <summary>
        /// 任务列表
        /// </summary>
        public ArrayList Award;
        /// <summary>
        /// 任务Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 奖励Id
        /// </summary>
        public string AwardId;
    }
    /// <summary>
    /// 活动任务节点类型
    /// </summary>
    public struct RunActivityNode
    {
        /// <summary>
        /// Item is an ArrayList here; Id and Name are required text, and a Hashtable under Item
        /// leaves Item null.
        /// </summary>
        public RunActivityNode(Hashtable table)
        {
            Item                            = table["Item"] as ArrayList;
            Id                              = table["Id"].ToString();
            Name                            = table["Name"].ToString();
        }
        public RunActivityNode(ArrayList Item, string Id, string Name)
        {
            this.Item                       = Item;
            this.Id                         = Id;
            this.Name                       = Name;
        }
        /// <summary>
        /// 返回一个Array，8个属性
        /// </summary>
        public ArrayList Item;
        /// <summary>
        /// 任务Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 任务名称
        /// </summary>
        public string Name;
    }
    /// <summary>
    /// 玩家跑酷派对节点类型
    /// </summary>
    public struct PlayerInfoRunActivityNode
    {
        /// <summary>
        /// Reads four required text values. Goal and Limit must be compared as numbers: as ordinal
        /// strings "9" sorts after "10" because '9' comes after '1'.
        /// </summary>
        public PlayerInfoRunActivityNode(Hashtable table)
        {
            Id                              = table["Id"].ToString();
            isFinish                        = table["isFinish"].ToString();
            Goal                            = table["Goal"].ToString();
            Limit                           = table["Limit"].ToString();
        }
        public PlayerInfoRunActivityNode(string Id, string isFinish, string Goal, string Limit)
        {
            this.Id                         = Id;
            this.isFinish                   = isFinish;
            this.Goal                       = Goal;
            this.Limit                      = Limit;
        }
        /// <summary>
        /// 任务Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 是否完成
        /// </summary>
        public string isFinish;
        /// <summary>
        /// 任务目标
        /// </summary>
        public string Goal;
        /// <summary>
        /// 限制数量
        /// </summary>
        public string Limit;
    }
    /// <summary>
    /// 商城限时节点类型
    /// </summary>
    public struct PlayerInfoStoreProp
    {
        /// <summary>
        /// CanBuy, Level and Id are all required and kept as text; CanBuy holds whatever text the
        /// source's flag formats to.
        /// </summary>
        public PlayerInfoStoreProp(Hashtable table)
        {
            CanBuy                          = table["CanBuy"].ToString();
            Level                           = table["Level"].ToString();
            Id                              = table["Id"].ToString();
        }
        public PlayerInfoStoreProp(string CanBuy, string Level, string Id)
        {
            this.CanBuy                     = CanBuy;
            this.Level                      = Level;
            this.Id                         = Id;
        }
        /// <summary>
        /// 能否购买
        /// </summary>
        public string CanBuy;
        /// <summary>
        /// 等级
        /// </summary>
        public string Level;
        /// <summary>
        /// 道具Id
        /// </summary>
        public string Id;
    }
    /// <summary>
    /// 跑道任务
    /// </summary>
    public struct TaskDayNode
    {
        /// <summary>
        /// Award and Task are Hashtables here, unlike TaskScoreNode where both are ArrayLists; each
        /// cast gives null for the other shape, and only Id throws when absent.
        /// </summary>
        public TaskDayNode(Hashtable table)
        {
            Award = table["Award"] as Hashtable;
            Id = table["Id"].ToString();
            Task = table["Task"] as Hashtable;
        }
        public TaskDayNode(Hashtable Award, string Id, Hashtable Task)
        {
            this.Award                      = Award;
            this.Id                         = Id;
            this.Task                       = Task;
        }
        /// <summary>
        /// 奖励名称Table
        /// </summary>
        public Hashtable Award;
        /// <summary>
        /// 奖励Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 任务目标Table
        /// </summary>
        public Hashtable Task;
    }
    /// <summary>
    /// 成就任务节点类型
    /// </summary>
    public struct TaskAchievementNode
    {
        /// <summary>
        /// Adds a required Name to the TaskDayNode shape; Award and Task remain optional Hashtable
        /// references.
        /// </summary>
        public TaskAchievementNode(Hashtable table)
        {
            Award                           = table["Award"] as Hashtable;
            Id                              = table["Id"].ToString();
            Task                            = table["Task"] as Hashtable;
            Name                            = table["Name"].ToString();
        }
        public TaskAchievementNode(Hashtable Award, string Id, Hashtable Task, string Name)
        {
            this.Award                      = Award;
            this.Id                         = Id;
            this.Task                       = Task;
            this.Name                       = Name;
        }
        /// <summary>
        /// 任务奖励
        /// </summary>
        public Hashtable Award;
        /// <summary>
        /// 任务Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 任务目标
        /// </summary>
        public Hashtable Task;
        /// <summary>
        /// 任务名称
        /// </summary>
        public string Name;
    }
    /// <summary>
    /// 玩家每日任务节点类型
    /// </summary>
    public struct EverydayTaskNode
    {
        /// <summary>
        /// Same three entries and shapes as TaskDayNode: Award and Task as Hashtables, Id as
        /// required text.
        /// </summary>
        public EverydayTaskNode(Hashtable table)
        {
            Award                           = table["Award"] as Hashtable;
            Id                              = table["Id"].ToString();
            Task                            = table["Task"] as Hashtable;
        }
        public EverydayTaskNode(Hashtable Award, string Id, Hashtable Task)
        {
            this.Award                      = Award;
            this.Id                         = Id;
            this.Task                       = Task;
        }
        /// <summary>
        /// 奖励Id
        /// </summary>
        public Hashtable Award;
        /// <summary>
        /// 任务Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 任务目标
        /// </summary>
        public Hashtable Task;
    }
    /// <summary>
    /// 玩家积分任务节点类型
    /// </summary>
    public struct playerInfoIntegralTaskNode
    {
        /// <summary>
        /// Id is required text and Task an optional ArrayList; no award or score is read here.
        /// </summary>
        public playerInfoIntegralTaskNode(Hashtable table)
        {
            Id                              = table["Id"].ToString();
            Task                            = table["Task"] as ArrayList;
        }
        public playerInfoIntegralTaskNode(string Id, ArrayList Task)
        {
            this.Id                         = Id;
            this.Task                       = Task;
        }
        /// <summary>
        /// 任务Id
        /// </summary>
        public string Id;
        /// <summary>
        /// Task
        /// </summary>
        public ArrayList Task;
    }
    /// <summary>
    /// 积分任务节点类型
    /// </summary>
    public struct IntegralTaskNode
    {
        /// <summary>
        /// Award and Task are ArrayLists, Id and Score required text; Score must be parsed before
        /// it is added to a running total.
        /// </summary>
        public IntegralTaskNode(Hashtable table)
        {
            Award                           = table["Award"] as ArrayList;
            Id                              = table["Id"].ToString();
            Task                            = table["Task"] as ArrayList;
            Score                           = table["Score"].ToString();
        }
        public IntegralTaskNode(ArrayList Award, string Id, ArrayList Task, string Score)
        {
            this.Award                      = Award;
            this.Id                         = Id;
            this.Task                       = Task;
            this.Score                      = Score;
        }
        /// <summary>
        /// 目标奖励
        /// </summary>
        public ArrayList Award;
        /// <summary>
        /// 任务Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 任务奖励
        /// </summary>
        public ArrayList Task;
        /// <summary>
        /// 完成积分
        /// </summary>
        public string Score;
    }
    /// <summary>
    /// 积分任务奖励节点类型
    /// </summary>
    public struct IntegralTaskAwardNode
    {
        /// <summary>
        /// Number and Type as required text, the same two keys TaskScoreAwardNode and
        /// GradeAwardNode read.
        /// </summary>
        public IntegralTaskAwardNode(Hashtable table)
        {
            Number                          = table["Number"].ToString();
            Type                            = table["Type"].ToString();
        }
        public IntegralTaskAwardNode(string Number, string Type)
        {
            this.Number                     = Number;
            this.Type                       = Type;
        }
        /// <summary>
        /// 数量
        /// </summary>
        public string Number;
        /// <summary>
        /// 类型
        /// </summary>
        public string Type;
    }
    /// <summary>
    /// 翻牌节点类型
    /// </summary>
    public struct TurnoverNode
    {
        /// <summary>
        /// Chance, Number, Type and Id are required and stored as text; code that sums Chance
        /// values parses each first, since "20" + "30" as strings gives "2030", not 50.
        /// </summary>
        public TurnoverNode(Hashtable table)
        {
            Chance                          = table["Chance"].ToString();
            Number                          = table["Number"].ToString();
            Type                            = table["Type"].ToString();
            Id                              = table["Id"].ToString();
        }
        public TurnoverNode(string Chance, string Number, string Type, string Id)
        {
            this.Chance                     = Chance;
            this.Number                     = Number;
            this.Type                       = Type;
            this.Id                         = Id;
        }
        /// <summary>
        /// 几率
        /// </summary>
        public string Chance;
        /// <summary>
        /// 数量
        /// </summary>
        public string Number;
        /// <summary>
        /// 类型
        /// </summary>
        public string Type;
        /// <summary>
        /// Id
        /// </summary>
        public string Id;
    }
    /// <summary>
    /// 玩家背包道具节点值
    /// </summary>
    public struct PlayerPropNode
    {
        /// <summary>
        /// Number, Level and Id are required; a backpack count stored as text needs parsing before
        /// arithmetic.
        /// </summary>
        public PlayerPropNode(Hashtable table)
        {
            Number                          = table["Number"].ToString();
            Level                           = table["Level"].ToString();
            Id                              = table["Id"].ToString();
        }
        public PlayerPropNode(string Number, string Level, string Id)
        {
            this.Number                     = Number;
            this.Level                      = Level;
            this.Id                         = Id;
        }
        /// <summary>
        /// 道具数量
        /// </summary>
        public string Number;
        /// <summary>
        /// 等级
        /// </summary>
        public string Level;
        /// <summary>
        /// 道具Id
        /// </summary>
        public string Id;
    }
    /// <summary>
    /// 初始化游戏道具节点值
    /// </summary>
    public struct InitialPropNode
    {
        /// <summary>
        /// Six required text entries plus EffectTrue as an optional ArrayList; Money is text, so a
        /// price check parses it first.
        /// </summary>
        public InitialPropNode(Hashtable table)
        {
            Number                          = table["Number"].ToString();
            Level                           = table["Level"].ToString();
            Name                            = table["Name"].ToString();
            EffectTrue                      = table["EffectTrue"] as ArrayList;
            Effect                          = table["Effect"].ToString();
            Id                              = table["Id"].ToString();
            Money                           = table["Money"].ToString();
        }
        public InitialPropNode(string Number, string Level, string Name, ArrayList EffectTrue, string Effect, string Id, string Money)
        {
            this.Number                     = Number;
            this.Level                      = Level;
            this.Name                       = Name;
            this.EffectTrue                 = EffectTrue;
            this.Effect                     = Effect;
            this.Id                         = Id;
            this.Money                      = Money;
        }
        /// <summary>
        /// 数量
        /// </summary>
        public string Number;
        /// <summary>
        /// 等级
        /// </summary>
        public string Level;
        /// <summary>
        /// 道具名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 实际道具效果
        /// </summary>
        public ArrayList EffectTrue;
        /// <summary>
        /// 道具效果
        /// </summary>
        public string Effect;
        /// <summary>
        /// 道具Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 购买价格
        /// </summary>
        public string Money;
    }
    /// <summary>
    /// 游戏道具节点类型
    /// </summary>
    public struct GamePropNode
    {
        /// <summary>
        /// Time is an ArrayList here, unlike the single Time string in WingSkillNode, so the two
        /// records expect different shapes under the same key; the other four keys are required
        /// text.
        /// </summary>
        public GamePropNode(Hashtable table)
        {
            Chance                          = table["Chance"].ToString();
            Time                            = table["Time"] as ArrayList;
            Effect                          = table["Effect"].ToString();
            Id                              = table["Id"].ToString();
            Name                            = table["Name"].ToString();
        }
        public GamePropNode(string Chance, ArrayList Time, string Effect, string Id, string Name)
        {
            this.Chance                     = Chance;
            this.Time                       = Time;
            this.Effect                     = Effect;
            this.Id                         = Id;
            this.Name                       = Name;
        }
        /// <summary>
        /// 几率
        /// </summary>
        public string Chance;
        /// <summary>
        /// 持续时间
        /// </summary>
        public ArrayList Time;
        /// <summary>
        /// 效果
        /// </summary>
        public string Effect;
        /// <summary>
        /// 道具Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 道具名称
        /// </summary>
        public string Name;
    }
    /// <summary>
    /// 扭蛋机节点类型
    /// </summary>
    public struct EggFrenzyNode
    {
        /// <summary>
        /// Item is read as text here, while the sign-in and activity records read their Item as a
        /// collection; all five keys are required.
        /// </summary>
        public EggFrenzyNode(Hashtable table)
        {
            Chance                          = table["Chance"].ToString();
            Id                              = table["Id"].ToString();
            Item                            = table["Item"].ToString();
            Number                          = table["Number"].ToString();
            Type                            = table["Type"].ToString();
        }
        public EggFrenzyNode(string Chance, string Id, string Item, string Number, string Type)
        {
            this.Chance                     = Chance;
            this.Id                         = Id;
            this.Item                       = Item;
            this.Number                     = Number;
            this.Type                       = Type;
        }
        /// <summary>
        /// 几率
        /// </summary>
        public string Chance;
        /// <summary>
        /// 转蛋Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 转蛋名称
        /// </summary>
        public string Item;
        /// <summary>
        /// 数量
        /// </summary>
        public string Number;
        /// <summary>
        /// 奖励类型
        /// </summary>
        public string Type;
    }
    /// <summary>
    /// 天空卡券类型
    /// </summary>
    public struct NightSkyKitNode
    {
        /// <summary>
        /// DuihuanType, Id, Name, sourceName and Number are required text and Effect an optional
        /// ArrayList; the key sourceName starts in lower case, and with the default comparer a
        /// SourceName key would not match.
        /// </summary>
        public NightSkyKitNode(Hashtable table)
        {
            DuihuanType                     = table["DuihuanType"].ToString();
            Effect                          = table["Effect"] as ArrayList;
            Id                              = table["Id"].ToString();
            Name                            = table["Name"].ToString();
            sourceName                      = table["sourceName"].ToString();
            Number                          = table["Number"].ToString();
        }
        public NightSkyKitNode(string DuihuanType, ArrayList Effect, string Id, string Name, string sourceName, string Number)
        {
            this.DuihuanType                = DuihuanType;
            this.Effect                     = Effect;
            this.Id                         = Id;
            this.Name                       = Name;
            this.sourceName                 = sourceName;
            this.Number                     = Number;
        }
        /// <summary>
        /// 兑换类型
        /// </summary>
        public string DuihuanType;
        /// <summary>
        /// 返回一些参数
        /// </summary>
        public ArrayList Effect;
        /// <summary>
        /// 道具Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 道具名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 来源名称
        /// </summary>
        public string sourceName;
        /// <summary>
        /// 数量
        /// </summary>
        public string Number;
    }
    /// <summary>
    /// 翅膀技能节点类型
    /// </summary>
    public struct WingSkillNode
    {
        /// <summary>
        /// All eight keys are required and stored as text, including those the field comments mark
        /// as integers; int.Parse on Chance, Number, SkillType, Id or Time throws FormatException
        /// if the text is not a whole number.
        /// </summary>
        public WingSkillNode(Hashtable table)
        {
            Chance                          = table["Chance"].ToString();
            Number                          = table["Number"].ToString();
            SkillType                       = table["SkillType"].ToString();
            DisplayName                     = table["DisplayName"].ToString();
            Id                              = table["Id"].ToString();
            Time                            = table["Time"].ToString();
            ComponentName                   = table["ComponentName"].ToString();
            SkillSprite                     = table["SkillSprite"].ToString();
        }
        public WingSkillNode(string Chance, string Number, string SkillType, string DisplayName, string Id, string Time, string ComponentName, string SkillSprite)
        {
            this.Chance                     = Chance;
            this.Number                     = Number;
            this.SkillType                  = SkillType;
            this.DisplayName                = DisplayName;
            this.Id                         = Id;
            this.Time                       = Time;
            this.ComponentName              = ComponentName;
            this.SkillSprite                = SkillSprite;
        }
        /// <summary>
        /// Int类型
        /// </summary>
        public string Chance;
        /// <summary>
        /// Int类型
        /// </summary>
        public string Number;
        /// <summary>
        /// Int类型
        /// </summary>
        public string SkillType;
        /// <summary>
        /// String类型 string 类型技能名称
        /// </summary>
        public string DisplayName;
        /// <summary>
        /// Int类型
        /// </summary>
        public string Id;
        /// <summary>
        /// Int类型
        /// </summary>
        public string Time;
        /// <summary>
        /// String类型
        /// </summary>
        public string ComponentName;
        /// <summary>
        /// String类型
        /// </summary>
        public string SkillSprite;
    }
    /// <summary>
    /// 玩家翅膀信息节点类型
    /// </summary>
    public struct PlayerWingsNode
    {
        /// <summary>
        /// Id, Have and BindingId are required text; Have reads "1" or "0" only when the source
        /// stored integers, since a bool would format as "True" or "False".
        /// </summary>
        public PlayerWingsNode(Hashtable table)
        {
            Id                              = table["Id"].ToString();
            Have                            = table["Have"].ToString();
            BindingId                       = table["BindingId"].ToString();
        }
        public PlayerWingsNode(string Id, string Have, string BindingId)
        {
            this.Id                         = Id;
            this.Have                       = Have;
            this.BindingId                  = BindingId;
        }
        /// <summary>
        /// 翅膀Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 1 为拥有 0为没有
        /// </summary>
        public string Have;
        /// <summary>
        /// 装备角色Id
        /// </summary>
        public string BindingId;
    }
    /// <summary>
    /// 幸运转盘
    /// </summary>
    public struct LuckTurntableNode
    {
        /// <summary>
        /// Five required keys, all stored as text even where the source uses integers.
        /// </summary>
        public LuckTurntableNode(Hashtable table)
        {
            Chance                          = table["Chance"].ToString();
            Id                              = table["Id"].ToString();
            Name                            = table["Name"].ToString();
            Number                          = table["Number"].ToString();
            Type                            = table["Type"].ToString();
        }
        public LuckTurntableNode(string Chance, string Id, string Name, string Number, string Type)
        {
            this.Chance                     = Chance;
            this.Id                         = Id;
            this.Name                       = Name;
            this.Number                     = Number;
            this.Type                       = Type;
        }
        /// <summary>
        /// Int类型
        /// </summary>
        public string Chance;
        /// <summary>
        /// Int类型
        /// </summary>
        public string Id;
        /// <summary>
        /// String类型
        /// </summary>
        public string Name;
        /// <summary>
        /// Int类型
        /// </summary>
        public string Number;
        /// <summary>
        /// Int类型
        /// </summary>
        public string Type;
    }
    /// <summary>
    /// 关卡难度节点类型
    /// </summary>
    public struct ObstacleNode
    {
        /// <summary>
        /// Id, AttackLevel and Name are required; comparing a player's weapon level with
        /// AttackLevel needs both as numbers.
        /// </summary>
        public ObstacleNode(Hashtable table)
        {
            Id                              = table["Id"].ToString();
            AttackLevel                     = table["AttackLevel"].ToString();
            Name                            = table["Name"].ToString();
        }
        public ObstacleNode(string Id, string AttackLevel, string Name)
        {
            this.Id                         = Id;
            this.AttackLevel                = AttackLevel;
            this.Name                       = Name;
        }
        /// <summary>
        /// 关卡的Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 打过这个关卡以后需要达到的最低炮弹等级
        /// </summary>
        public string AttackLevel;
        /// <summary>
        /// 关卡的名字
        /// </summary>
        public string Name;
    }
    /// <summary>
    /// 等级类型
    /// </summary>
    public struct GradeNode
    {
        /// <summary>
        /// Award is an optional ArrayList; TaskID, Id, Name and the lower-case score key are
        /// required text.
        /// </summary>
        public GradeNode(Hashtable table)
        {
            Award                           = table["Award"] as ArrayList;
            TaskID                          = table["TaskID"].ToString();
            Id                              = table["Id"].ToString();
            Name                            = table["Name"].ToString();
            score                           = table["score"].ToString();
        }
        public GradeNode(ArrayList Award, string TaskID, string Id, string Name, string score)
        {
            this.Award                      = Award;
            this.TaskID                     = TaskID;
            this.Id                         = Id;
            this.Name                       = Name;
            this.score                      = score;
        }
        /// <summary>
        /// 所需任务信息(Arraylsist类型）
        /// </summary>
        public ArrayList Award;
        /// <summary>
        /// 任务项描述
        /// </summary>
        public string TaskID;
        /// <summary>
        /// 等级序id
        /// </summary>
        public string Id;
        /// <summary>
        /// 等级名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 积分
        /// </summary>
        public string score;
    }
    /// <summary>
    /// 等级类型奖励
    /// </summary>
    public struct GradeAwardNode
    {
        /// <summary>
        /// Number and Type as required text.
        /// </summary>
        public GradeAwardNode(Hashtable table)
        {
            Number                          = table["Number"].ToString();
            Type                            = table["Type"].ToString();
        }
        public GradeAwardNode(string Number, string Type)
        {
            this.Number                     = Number;
            this.Type                       = Type;
        }
        /// <summary>
        /// 数量
        /// </summary>
        public string Number;
        /// <summary>
        /// 类型
        /// </summary>
        public string Type;
    }
    /// <summary>
    /// 角色等级节点类型
    /// </summary>
    public struct CharacterLevelNode
	{
        /// <summary>
        /// WeightValue, BasicValue, Id and Name are required text; any price worked out from
        /// WeightValue and BasicValue parses both first.
        /// </summary>
        public CharacterLevelNode(Hashtable table)
		{
            WeightValue                     = table["WeightValue"].ToString();
            BasicValue                      = table["BasicValue"].ToString();
            Id                              = table["Id"].ToString();
            Name                            = table["Name"].ToString();
		}
        public CharacterLevelNode(string WeightValue, string BasicValue, string Id, string Name)
		{
            this.WeightValue                = WeightValue;
            this.BasicValue                 = BasicValue;
            this.Id                         = Id;
            this.Name                       = Name;
		}
        /// <summary>
        /// 价格权重值 
        /// </summary>
        public string WeightValue;
        /// <summary>
        /// 基础价格1* 0.01 普通角色购买价格 
        /// </summary>
        public string BasicValue;
        /// <summary>
        /// 角色Id
        /// </summary>
        public string Id;
        /// <summary>
        /// 角色名字
        /// </summary>
        public string Name;
	}
    /// <summary>
    /// BOSS等级节点类型
    /// </summary>
    public struct BossLevelNode
    {
        /// <summary>
        /// AttackSequence and AttackSequenceTime are optional ArrayList references, while LevelId,
        /// ConditionMax, IntervalTime and ConditionMin are required text; nothing checks that the
        /// two lists have equal length or that ConditionMin is below ConditionMax.
        /// </summary>
        public BossLevelNode(Hashtable table)
        {
            LevelId                         = table["LevelId"].ToString();
            AttackSequence                  = table["AttackSequence"] as ArrayList;
            ConditionMax                    = table["ConditionMax"].ToString();
            IntervalTime                    = table["IntervalTime"].ToString();
            AttackSequenceTime              = table["AttackSequenceTime"] as ArrayList;
            ConditionMin                    = table["ConditionMin"].ToString();
        }
        /// <summary>
        /// Assigns the six fields from the parameters of the same names; the parameter order
        /// differs from the table constructor's key order, so named arguments avoid mixing them up.
        /// </summary>
        public BossLevelNode(string LevelId, ArrayList AttackSequence, string ConditionMax, string Magic, string IntervalTime, ArrayList AttackSequenceTime, string ConditionMin)
        {
            this.LevelId                    = LevelId;
            this.AttackSequence             = AttackSequence;
            this.ConditionMax               = ConditionMax;
            this.IntervalTime               = IntervalTime;
            this.AttackSequenceTime         = AttackSequenceTime;
            this.ConditionMin               = ConditionMin;
        }
        /// <summary>
        /// boss等级Id 对应玩家积分范围和BOSS头像
        /// </summary>
        public string LevelId;
        /// <summary>
        /// 放置技能Id的数组
        /// </summary>
        public ArrayList AttackSequence;
        /// <summary>
        /// 玩家积分权值最大
        /// </summary>
        public string ConditionMax;
        /// <summary>
        /// 间隔时间
        /// </summary>
        public string IntervalTime;
        /// <summary>
        /// 攻击顺序时间数组
        /// </summary>
        public ArrayList AttackSequenceTime;
        /// <summary>
        /// 玩家积分权值最小
        /// </summary>
        public string ConditionMin;
    }
    /// <summary>
    /// BOSS节点类型
    /// </summary>
    public struct BossNode
    {
        /// <summary>
        /// Gold and Hp are required and kept as text; damage against Hp needs a parse and a write
        /// back.
        /// </summary>
        public BossNode(Hashtable table)
        {
            Gold                            = table["Gold"].ToString();
            Hp                              = table["Hp"].ToString();
        }
        public BossNode(string Gold, string Hp)
        {
            this.Gold                       = Gold;
            this.Hp                         = Hp;
        }
        /// <summary>
        /// 击败Boss获得的金币
        /// </summary>
        public string Gold;
        /// <summary>
        /// Boss血量
        /// </summary>
        public string Hp;
    }
    /// <summary>
    /// 邮件通知节点类型
    /// </summary>
    public struct EmailInfoNode
    {
        /// <summary>
        /// Four required text keys plus rewardInfo, which is kept only if the stored object is a
        /// List of the protoc RewardInfo type or derives from one; an ArrayList or a list of
        /// another element type makes the cast return null.
        /// </summary>
        public EmailInfoNode(Hashtable table)
        {
            email_type                      = table["email_type"].ToString();
            title                           = table["title"].ToString();
            content                         = table["content"].ToString();
            email_id                        = table["email_id"].ToString();
            rewardInfo                      = table["rewardInfo"] as List<com.cysato.game.balala3d.protoc.RewardInfo>;
        }
        /// <summary>
        /// Stores the reward list by reference, so adding to it later also changes the caller's
        /// list.
        /// </summary>
        public EmailInfoNode(string email_type, string title, string content, string email_id, List<com.cysato.game.balala3d.protoc.RewardInfo> rewardInfo)
        {
            this.email_type                 = email_type;
            this.title                      = title;
            this.content                    = content;
            this.email_id                   = email_id;
            this.rewardInfo                 = rewardInfo;
        }
        /// <summary>
        /// 邮件类型
        /// </summary>
        public string email_type;
        /// <summary>
        /// 邮件标题
        /// </summary>
        public string title;
        /// <summary>
        /// 邮件内容
        /// </summary>
        public string content;
        /// <summary>
        /// 邮件Id
        /// </summary>
        public string email_id;
        /// <summary>
        /// 额外奖励列表
        /// </summary>
        public List<com.cysato.game.balala3d.protoc.RewardInfo> rewardInfo;
    }
    /// <summary>
    /// 邮件通知的额外奖励节点类型
    /// </summary>
    public struct EmailRewardInfoNode
    {
        /// <summary>
        /// reward_type and num are required text; the type code is stored without being checked.
        /// </summary>
        public EmailRewardInfoNode(Hashtable table)
        {
            reward_type                     = table["reward_type"].ToString();
            num                             = table["num"].ToString();
        }
        public EmailRewardInfoNode(string reward_type, string num)
        {
            this.reward_type                = reward_type;
            this.num                        = num;
        }
        /// <summary>
        /// 奖励类型 1.金币   2.道具
        /// </summary>
        public string reward_type;
        /// <summary>
        /// 奖励数量
        /// </summary>
        public string num;
    }
    #endregion
}
