/*
 * Message classes for protobuf-net that define the binary layout of a request header, result and
 * error codes, check entries, user info, mail entries with rewards, marquee strings and activity
 * states. Each class maps C# properties to numbered protobuf fields through ProtoMember. Larger
 * messages nest smaller ones: ResponseQueryCheck holds a ResultCode and a CheckCommand, and
 * CheckCommand holds a list of CheckInfo. Every class implements IExtensible with a private
 * extension store, so fields whose numbers are not declared here survive being read and written
 * back. The Name strings only label fields for schema output; the encoding itself uses the tag
 * numbers.
 */
using System;
using ProtoBuf;

namespace com.cysato.game.balala3d.protoc
{
/// <summary>
/// Fields are numbered 1 to 10. access_key is the only required field and the only one with no
/// initializer, so it stays null until assigned, while the optional strings start empty.
/// </summary>
[ProtoContract(Name = @"Header")]
  [Serializable]
  public class Header : global::ProtoBuf.IExtensible
  {
    public Header() {}
    
    private string _access_key;
    /// <summary>
    /// IsRequired = true makes protobuf-net write this field even when it holds a default value.
    /// Tag 1 is what goes on the wire, so renumbering breaks reading data written under the old
    /// number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"access_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string access_key
    {
      get { return _access_key; }
      set { _access_key = value; }
    }
    private bool _is_new_day;
    /// <summary>
    /// Optional bool with DefaultValue false: protobuf-net skips writing it while false, and a
    /// reader that finds no field 2 also sees false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_new_day", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(false)]
    public bool is_new_day
    {
      get { return _is_new_day; }
      set { _is_new_day = value; }
    }
    private int _role_id;
    /// <summary>
    /// TwosComplement encodes the int as a plain varint: values 0 to 127 take one byte, larger ones
    /// more, and any negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }

    /// <summary>
    /// Optional strings with DefaultValue "" start empty and are left out of the output while
    /// empty. They read back as "" when a message lacks them, and the same holds for fields 5 to 10
    /// below.
    /// </summary>
    private string _reqCode = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reqCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reqCode
    {
      get { return _reqCode; }
      set { _reqCode = value; }
    }
    private string _channel = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string channel
    {
      get { return _channel; }
      set { _channel = value; }
    }
    private string _giftSwitch = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"giftSwitch", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string giftSwitch
    {
      get { return _giftSwitch; }
      set { _giftSwitch = value; }
    }
    private string _youle = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"youle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string youle
    {
      get { return _youle; }
      set { _youle = value; }
    }
    private string _rankSwitch = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rankSwitch", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string rankSwitch
    {
      get { return _rankSwitch; }
      set { _rankSwitch = value; }
    }
    private string _phone_number = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"phone_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string phone_number
    {
      get { return _phone_number; }
      set { _phone_number = value; }
    }
    private string _qb_activity = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"qb_activity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string qb_activity
    {
      get { return _qb_activity; }
      set { _qb_activity = value; }
    }
  /// <summary>
  /// Stores fields read from incoming data whose tag numbers this class does not declare, so they
  /// are written back out unchanged. GetExtensionObject creates the store lazily, and only when
  /// createIfMissing is true.
  /// </summary>
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Outcome of a request. code is required and so always written, while msg is optional text that
  /// defaults to empty; ResponseQueryCheck carries one of these as its field 1.
  /// </summary>
  [ProtoContract(Name = @"ResultCode")]
  [Serializable]
  public class ResultCode : global::ProtoBuf.IExtensible
  {
    public ResultCode() {}
    
    private int _code;
    /// <summary>
    /// Required and varint-encoded, so code is written even when 0, and a negative code costs ten
    /// bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int code
    {
      get { return _code; }
      set { _code = value; }
    }

    private string _msg = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// One check entry with a day number and a status string, both optional. An entry with all
  /// defaults encodes to no bytes of its own, yet inside CheckCommand.checkInfo it is still written
  /// as a zero-length element and counts as one item.
  /// </summary>
  [ProtoContract(Name = @"CheckInfo")]
  [Serializable]
  public class CheckInfo : global::ProtoBuf.IExtensible
  {
    public CheckInfo() {}
    
    private int _check_day_num;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"check_day_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int check_day_num
    {
      get { return _check_day_num; }
      set { _check_day_num = value; }
    }
    private string _check_day_status = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"check_day_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string check_day_status
    {
      get { return _check_day_status; }
      set { _check_day_status = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// checkInfo is a repeated field holding zero or more CheckInfo messages in order, and
  /// rewardJsonInfo is a plain string field.
  /// </summary>
  [ProtoContract(Name = @"CheckCommand")]
  [Serializable]
  public class CheckCommand : global::ProtoBuf.IExtensible
  {
    public CheckCommand() {}
    
    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net fills this same instance while
    /// reading; callers add or clear items instead of replacing the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<com.cysato.game.balala3d.protoc.CheckInfo> _checkInfo = new global::System.Collections.Generic.List<com.cysato.game.balala3d.protoc.CheckInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"checkInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<com.cysato.game.balala3d.protoc.CheckInfo> checkInfo
    {
      get { return _checkInfo; }
    }

    private string _rewardJsonInfo = "";
    /// <summary>
    /// Carried as opaque text that defaults to empty; nothing in these classes parses it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rewardJsonInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string rewardJsonInfo
    {
      get { return _rewardJsonInfo; }
      set { _rewardJsonInfo = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Wraps one optional CheckInfo. When it is left null the field is omitted, so the whole request
  /// can serialize to zero bytes.
  /// </summary>
  [ProtoContract(Name = @"RequestQueryCheck")]
  [Serializable]
  public class RequestQueryCheck : global::ProtoBuf.IExtensible
  {
    public RequestQueryCheck() {}
    
    private com.cysato.game.balala3d.protoc.CheckInfo _checkInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"checkInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.CheckInfo checkInfo
    {
      get { return _checkInfo; }
      set { _checkInfo = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Both members are nested messages that stay null when incoming data lacks them, so readers must
  /// null-check resultCode and checkComand before use. The property and its wire name both keep the
  /// spelling checkComand.
  /// </summary>
  [ProtoContract(Name = @"ResponseQueryCheck")]
  [Serializable]
  public class ResponseQueryCheck : global::ProtoBuf.IExtensible
  {
    public ResponseQueryCheck() {}
    
    private com.cysato.game.balala3d.protoc.ResultCode _resultCode = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.ResultCode resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
    private com.cysato.game.balala3d.protoc.CheckCommand _checkComand = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"checkComand", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.CheckCommand checkComand
    {
      get { return _checkComand; }
      set { _checkComand = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Both fields are required, so protobuf-net always writes code and errortxt.
  /// </summary>
  [ProtoContract(Name = @"ErrorCommand")]
  [Serializable]
  public class ErrorCommand : global::ProtoBuf.IExtensible
  {
    public ErrorCommand() {}
    
    private int _code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int code
    {
      get { return _code; }
      set { _code = value; }
    }
    /// <summary>
    /// Unlike most strings here, it has no initializer and stays null until assigned.
    /// </summary>
    private string _errortxt;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"errortxt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string errortxt
    {
      get { return _errortxt; }
      set { _errortxt = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// total_days is a varint int that defaults to 0 and is omitted while 0. The two rank fields are
  /// carried as strings, not numbers.
  /// </summary>
  [ProtoContract(Name = @"UserInfo")]
  [Serializable]
  public class UserInfo : global::ProtoBuf.IExtensible
  {
    public UserInfo() {}
    
    private int _total_days;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"total_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int total_days
    {
      get { return _total_days; }
      set { _total_days = value; }
    }
    private string _week_rank = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"week_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string week_rank
    {
      get { return _week_rank; }
      set { _week_rank = value; }
    }
    private string _summary_rank = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"summary_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string summary_rank
    {
      get { return _summary_rank; }
      set { _summary_rank = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Reward entry whose type and amount are both strings. Because num defaults to "", an unset
  /// amount reads back as empty text, not as zero.
  /// </summary>
  [ProtoContract(Name = @"RewardInfo")]
  [Serializable]
  public class RewardInfo : global::ProtoBuf.IExtensible
  {
    public RewardInfo() {}
    
    private string _reward_type = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reward_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reward_type
    {
      get { return _reward_type; }
      set { _reward_type = value; }
    }

    private string _num = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string num
    {
      get { return _num; }
      set { _num = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Mail entry with four optional strings in fields 1 to 4 and a repeated list of RewardInfo in
  /// field 5.
  /// </summary>
  [ProtoContract(Name = @"UserEmailInfo")]
  [Serializable]
  public class UserEmailInfo : global::ProtoBuf.IExtensible
  {
    public UserEmailInfo() {}
    
    private string _email_type = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"email_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string email_type
    {
      get { return _email_type; }
      set { _email_type = value; }
    }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private string _content = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    private string _email_id = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"email_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string email_id
    {
      get { return _email_id; }
      set { _email_id = value; }
    }
    /// <summary>
    /// Readonly and getter-only. When data is merged into an instance that already has rewards,
    /// protobuf-net appends to this list rather than replacing its contents.
    /// </summary>
    private readonly global::System.Collections.Generic.List<com.cysato.game.balala3d.protoc.RewardInfo> _rewardInfo = new global::System.Collections.Generic.List<com.cysato.game.balala3d.protoc.RewardInfo>();
    [global::ProtoBuf.ProtoMember(5, Name=@"rewardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<com.cysato.game.balala3d.protoc.RewardInfo> rewardInfo
    {
      get { return _rewardInfo; }
    }

  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Aggregate message with an optional UserInfo, a repeated list of mail entries, and optional
  /// MarqueeInfo and ActivityInfo. Each optional member is null when absent from the data read.
  /// MarqueeInfo and ActivityInfo are declared further down, which C# allows.
  /// </summary>
  [ProtoContract(Name = @"UserCommand")]
  [Serializable]
  public class UserCommand : global::ProtoBuf.IExtensible
  {
    public UserCommand() {}
    
    private com.cysato.game.balala3d.protoc.UserInfo _userInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.UserInfo userInfo
    {
      get { return _userInfo; }
      set { _userInfo = value; }
    }
    
    /// <summary>
    /// Repeated field 2: every UserEmailInfo is written as its own length-prefixed element under
    /// the same tag, in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<com.cysato.game.balala3d.protoc.UserEmailInfo> _userEmailInfo = new global::System.Collections.Generic.List<com.cysato.game.balala3d.protoc.UserEmailInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"userEmailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<com.cysato.game.balala3d.protoc.UserEmailInfo> userEmailInfo
    {
      get { return _userEmailInfo; }
    }
  
    private com.cysato.game.balala3d.protoc.MarqueeInfo _marqueeInfo = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"marqueeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.MarqueeInfo marqueeInfo
    {
      get { return _marqueeInfo; }
      set { _marqueeInfo = value; }
    }
   private com.cysato.game.balala3d.protoc.ActivityInfo _activityInfo = null;
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"activityInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.ActivityInfo activityInfo
    {
      get { return _activityInfo; }
      set { _activityInfo = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Holds only a repeated string list. A present but empty MarqueeInfo is still written as an
  /// empty nested message, so after reading, UserCommand.marqueeInfo is non-null with an empty
  /// list.
  /// </summary>
  [ProtoContract(Name = @"MarqueeInfo")]
  [Serializable]
  public class MarqueeInfo : global::ProtoBuf.IExtensible
  {
    public MarqueeInfo() {}
    
    private readonly global::System.Collections.Generic.List<string> _marquee = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"marquee", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> marquee
    {
      get { return _marquee; }
    }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Wraps a repeated list of ActivityStatus, kept in the order the entries were written.
  /// </summary>
  [ProtoContract(Name = @"ActivityInfo")]
  [Serializable]
  public class ActivityInfo : global::ProtoBuf.IExtensible
  {
    public ActivityInfo() {}
    
    private readonly global::System.Collections.Generic.List<com.cysato.game.balala3d.protoc.ActivityStatus> _activityStatus = new global::System.Collections.Generic.List<com.cysato.game.balala3d.protoc.ActivityStatus>();
    [global::ProtoBuf.ProtoMember(1, Name=@"activityStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<com.cysato.game.balala3d.protoc.ActivityStatus> activityStatus
    {
      get { return _activityStatus; }
    }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs an activity id with its status. Both are strings defaulting to empty, so an entry whose
  /// values were never set serializes with no fields.
  /// </summary>
  [ProtoContract(Name = @"ActivityStatus")]
  [Serializable]
  public class ActivityStatus : global::ProtoBuf.IExtensible
  {
    public ActivityStatus() {}
    
    private string _activity_id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }
    private string _activity_status = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activity_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string activity_status
    {
      get { return _activity_status; }
      set { _activity_status = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

   /// <summary>
   /// Request carrying one optional email_id string. While email_id is empty the field is omitted
   /// and the message serializes to zero bytes.
   /// </summary>
   [ProtoContract(Name = @"RequestAwardEmail")]
  [Serializable]
  public class RequestAwardEmail : global::ProtoBuf.IExtensible
  {
    public RequestAwardEmail() {}
    
    /// <summary>
    /// Same field name and string type as UserEmailInfo.email_id, but here it sits at tag 1 rather
    /// than tag 4.
    /// </summary>
    private string _email_id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"email_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string email_id
    {
      get { return _email_id; }
      set { _email_id = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
