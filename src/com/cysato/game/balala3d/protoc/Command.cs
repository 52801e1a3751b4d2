/*
 * Protocol buffer message classes that protobuf-net reads and writes by the tag numbers in their
 * ProtoMember attributes. A request goes out as a RequestCommand holding its header and whichever
 * optional parts the caller fills. The reply comes back as a ResponseCommand, and its data bytes
 * are decoded a second time as the reply type that SendPro pairs with the command id. Each member
 * pairs a private field, whose initializer is its value when the field is absent, with a
 * DefaultValue that has to match that initializer.
 */
using System;
using ProtoBuf;

namespace com.cysato.game.balala3d.protoc
{
  /// <summary>
  /// Request sent with every command: the header, plus the one part that the command needs.
  /// </summary>
  [ProtoContract(Name = @"RequestCommand")]
  [Serializable]
  public class RequestCommand : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net uses this parameterless constructor to build the object before filling in the
    /// fields it finds in the stream.
    /// </summary>
    public RequestCommand() {}
    
    /// <summary>
    /// The header stays null until a caller assigns it; nothing in this class creates one.
    /// </summary>
    private com.cysato.game.balala3d.protoc.Header _header;
    /// <summary>
    /// The wire knows fields by tag number, not by the Name text. The tags 1 to 9 used here must
    /// therefore match what the server reads, and renaming a property changes nothing on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"header", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public com.cysato.game.balala3d.protoc.Header header
    {
      get { return _header; }
      set { _header = value; }
    }
    /// <summary>
    /// Each optional part starts null, and protobuf-net writes no bytes for a null member. A
    /// request therefore carries only the parts a caller sets, and setting two parts sends both.
    /// </summary>
    private com.cysato.game.balala3d.protoc.RequestQueryCheck _requestQueryCheck = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"requestQueryCheck", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.RequestQueryCheck requestQueryCheck
    {
      get { return _requestQueryCheck; }
      set { _requestQueryCheck = value; }
    }
    private com.cysato.game.balala3d.protoc.RequestBillStatus _requestBillStatus = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"requestBillStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.RequestBillStatus requestBillStatus
    {
      get { return _requestBillStatus; }
      set { _requestBillStatus = value; }
    }
    private com.cysato.game.balala3d.protoc.RequestIosPayCheckCommand _requestIosPayCheckCommand = null;
    /// <summary>
    /// Tag 4. Nothing in this class ties a part to a command id; that pairing is left to the code
    /// that builds the request.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"requestIosPayCheckCommand", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.RequestIosPayCheckCommand requestIosPayCheckCommand
    {
      get { return _requestIosPayCheckCommand; }
      set { _requestIosPayCheckCommand = value; }
    }
    private com.cysato.game.balala3d.protoc.RequestQQ _requestQQ = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"requestQQ", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.RequestQQ requestQQ
    {
      get { return _requestQQ; }
      set { _requestQQ = value; }
    }
    private com.cysato.game.balala3d.protoc.RequestSMSPayment _requestSMSPayment = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"requestSMSPayment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.RequestSMSPayment requestSMSPayment
    {
      get { return _requestSMSPayment; }
      set { _requestSMSPayment = value; }
    }
    private com.cysato.game.balala3d.protoc.RequestAwardEmail _requestAwardEmail = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"requestAwardEmail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.RequestAwardEmail requestAwardEmail
    {
      get { return _requestAwardEmail; }
      set { _requestAwardEmail = value; }
    }
    private com.cysato.game.balala3d.protoc.RequestAward _requestAward = null;
    /// <summary>
    /// Tag 8 carries the rank award claim, which is a separate message from the rank lists that
    /// come back in ResponseRank.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"requestAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.RequestAward requestAward
    {
      get { return _requestAward; }
      set { _requestAward = value; }
    }
    private com.cysato.game.balala3d.protoc.RequestUploadUserData _requestUploadUserData = null;
    /// <summary>
    /// Tag 9 nests a RequestUploadUserData, which in turn nests the UploadUserData holding the
    /// score, giving two levels below this envelope.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"requestUploadUserData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.RequestUploadUserData requestUploadUserData
    {
      get { return _requestUploadUserData; }
      set { _requestUploadUserData = value; }
    }
  /// <summary>
  /// Holds fields read from the stream that match no member of this class. protobuf-net writes them
  /// back on the next serialize, so a message that is read and sent again keeps them.
  /// </summary>
  private global::ProtoBuf.IExtension extensionObject;
  /// <summary>
  /// GetExtensionObject makes the store only when createIfMissing is true, so a message with no
  /// unknown fields keeps extensionObject null.
  /// </summary>
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Reply envelope for every command. data holds the serialized reply message that the command expects; errorCommand is set when the server refused the command.
  /// </summary>
  [ProtoContract(Name = @"ResponseCommand")]
  [Serializable]
  public class ResponseCommand : global::ProtoBuf.IExtensible
  {
    public ResponseCommand() {}
    
    /// <summary>
    /// The reply header is marked required too. Being a message with no DefaultValue, it is written
    /// whenever it is set.
    /// </summary>
    private com.cysato.game.balala3d.protoc.Header _header;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"header", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public com.cysato.game.balala3d.protoc.Header header
    {
      get { return _header; }
      set { _header = value; }
    }
    /// <summary>
    /// According to the SendPro table, the login reply carries this alongside its data; for other
    /// commands it is null when absent.
    /// </summary>
    private com.cysato.game.balala3d.protoc.UserCommand _userCommand = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userCommand", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.UserCommand userCommand
    {
      get { return _userCommand; }
      set { _userCommand = value; }
    }
    private com.cysato.game.balala3d.protoc.ErrorCommand _errorCommand = null;
    /// <summary>
    /// Null when absent, so a null check on this tells a refusal apart before data is decoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"errorCommand", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.ErrorCommand errorCommand
    {
      get { return _errorCommand; }
      set { _errorCommand = value; }
    }
    /// <summary>
    /// These are raw bytes, not a typed message. Reading them takes a second protobuf-net
    /// deserialize into the type paired with the command, for example ResponseLotteryCd for 1003 or
    /// 1004. Null means the field was missing.
    /// </summary>
    private byte[] _data = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public byte[] data
    {
      get { return _data; }
      set { _data = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Asks for the state of one bill.
  /// </summary>
  [ProtoContract(Name = @"RequestBillStatus")]
  [Serializable]
  public class RequestBillStatus : global::ProtoBuf.IExtensible
  {
    public RequestBillStatus() {}
    
    /// <summary>
    /// With DefaultValue "", an empty billNo is not written. A reader that finds no field keeps the
    /// "" initializer, so empty and absent look the same to the receiver.
    /// </summary>
    private string _billNo = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"billNo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string billNo
    {
      get { return _billNo; }
      set { _billNo = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// State of a bill as text: "1" paid, "0" unpaid, "-1" and "-2" failed.
  /// </summary>
  [ProtoContract(Name = @"ResponseBillStatus")]
  [Serializable]
  public class ResponseBillStatus : global::ProtoBuf.IExtensible
  {
    public ResponseBillStatus() {}
    
    /// <summary>
    /// When the field is absent, status reads back as "", which is none of the four codes the
    /// summary lists.
    /// </summary>
    private string _status = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string status
    {
      get { return _status; }
      set { _status = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// A new bill number for a payment.
  /// </summary>
  [ProtoContract(Name = @"ResponseQihooBillNo")]
  [Serializable]
  public class ResponseQihooBillNo : global::ProtoBuf.IExtensible
  {
    public ResponseQihooBillNo() {}
    
    /// <summary>
    /// When the server leaves this out, qihooBillNo reads back as "", which is indistinguishable
    /// from an empty bill number.
    /// </summary>
    private string _qihooBillNo = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qihooBillNo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string qihooBillNo
    {
      get { return _qihooBillNo; }
      set { _qihooBillNo = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// A store receipt to verify.
  /// </summary>
  [ProtoContract(Name = @"RequestIosPayCheckCommand")]
  [Serializable]
  public class RequestIosPayCheckCommand : global::ProtoBuf.IExtensible
  {
    public RequestIosPayCheckCommand() {}
    
    /// <summary>
    /// The receipt travels as one length-prefixed string; an empty receipt is not written at all.
    /// </summary>
    private string _transactionReceipt = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"transactionReceipt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string transactionReceipt
    {
      get { return _transactionReceipt; }
      set { _transactionReceipt = value; }
    }
    /// <summary>
    /// There is no initializer, and bool's own false matches the DefaultValue. A false flag is
    /// therefore never written, and only true reaches the server.
    /// </summary>
    private bool _sanbox_open;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sanbox_open", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(false)]
    public bool sanbox_open
    {
      get { return _sanbox_open; }
      set { _sanbox_open = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Receipt verdict in resultCode: 1000 valid, 1001 try again, 2001 invalid.
  /// </summary>
  [ProtoContract(Name = @"ResponseIosPayCheckCommand")]
  [Serializable]
  public class ResponseIosPayCheckCommand : global::ProtoBuf.IExtensible
  {
    public ResponseIosPayCheckCommand() {}
    
    /// <summary>
    /// This is a nested message, not an int. It stays null if the reply leaves it out, so a reader
    /// needs a null check before taking the code from inside it.
    /// </summary>
    private com.cysato.game.balala3d.protoc.ResultCode _resultCode = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.ResultCode resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Money paid since the last report, as text.
  /// </summary>
  [ProtoContract(Name = @"RequestSMSPayment")]
  [Serializable]
  public class RequestSMSPayment : global::ProtoBuf.IExtensible
  {
    public RequestSMSPayment() {}
    
    /// <summary>
    /// The amount is sent as text; whoever fills it decides its format, and "" is skipped on the
    /// wire.
    /// </summary>
    private string _price = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string price
    {
      get { return _price; }
      set { _price = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Result of a payment report; 1000 means recorded.
  /// </summary>
  [ProtoContract(Name = @"ResponseSMSPayment")]
  [Serializable]
  public class ResponseSMSPayment : global::ProtoBuf.IExtensible
  {
    public ResponseSMSPayment() {}
    
    /// <summary>
    /// Null when the reply carries no result. A non-null value holds the code the summary compares
    /// against 1000.
    /// </summary>
    private com.cysato.game.balala3d.protoc.ResultCode _resultCode = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.ResultCode resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// A QQ number sent for a promotion.
  /// </summary>
  [ProtoContract(Name = @"RequestQQ")]
  [Serializable]
  public class RequestQQ : global::ProtoBuf.IExtensible
  {
    public RequestQQ() {}
    
    private string _qq = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string qq
    {
      get { return _qq; }
      set { _qq = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Result of a QQ number; msg explains a refusal.
  /// </summary>
  [ProtoContract(Name = @"ResponseQQ")]
  [Serializable]
  public class ResponseQQ : global::ProtoBuf.IExtensible
  {
    public ResponseQQ() {}
    
    /// <summary>
    /// The same nested result message as in the other replies. The refusal text mentioned in the
    /// summary sits inside it, so it too is reachable only when this is not null.
    /// </summary>
    private com.cysato.game.balala3d.protoc.ResultCode _resultCode = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.ResultCode resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Result of a mail claim; 1000 means granted.
  /// </summary>
  [ProtoContract(Name = @"ResponseAwardEmail")]
  [Serializable]
  public class ResponseAwardEmail : global::ProtoBuf.IExtensible
  {
    public ResponseAwardEmail() {}
    
    /// <summary>
    /// Null when absent; any code other than 1000 inside it means the claim was not granted.
    /// </summary>
    private com.cysato.game.balala3d.protoc.ResultCode _resultCode = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.ResultCode resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Claims a rank award: rank_type "1" week, "2" all time.
  /// </summary>
  [ProtoContract(Name = @"RequestAward")]
  [Serializable]
  public class RequestAward : global::ProtoBuf.IExtensible
  {
    public RequestAward() {}
    
    /// <summary>
    /// The rank type is text, not an int, so it is compared as a string. An empty value is not
    /// written.
    /// </summary>
    private string _rank_type = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string rank_type
    {
      get { return _rank_type; }
      set { _rank_type = value; }
    }
    private int _rank;
    /// <summary>
    /// TwosComplement writes the int as a plain varint. A rank of 0 equals the default and is not
    /// sent; a negative value would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Rank lists and the caller's own row. resultCode answers a rank award claim.
  /// </summary>
  [ProtoContract(Name = @"ResponseRank")]
  [Serializable]
  public class ResponseRank : global::ProtoBuf.IExtensible
  {
    public ResponseRank() {}
    
    private com.cysato.game.balala3d.protoc.RankList _responseSumaryRank = null;
    /// <summary>
    /// Each list is null when the reply leaves it out, so readers have to check it before reaching
    /// its rows.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"responseSumaryRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.RankList responseSumaryRank
    {
      get { return _responseSumaryRank; }
      set { _responseSumaryRank = value; }
    }
    private com.cysato.game.balala3d.protoc.RankList _responseWeekRank = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"responseWeekRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.RankList responseWeekRank
    {
      get { return _responseWeekRank; }
      set { _responseWeekRank = value; }
    }
    private com.cysato.game.balala3d.protoc.SelfRankInfo _selfRankInfo = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"selfRankInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.SelfRankInfo selfRankInfo
    {
      get { return _selfRankInfo; }
      set { _selfRankInfo = value; }
    }
    private com.cysato.game.balala3d.protoc.ResultCode _resultCode = null;
    /// <summary>
    /// Tag 4 shares the reply with the lists, so one ResponseRank type serves both the list query
    /// and the award claim.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.ResultCode resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// One rank list, best first.
  /// </summary>
  [ProtoContract(Name = @"RankList")]
  [Serializable]
  public class RankList : global::ProtoBuf.IExtensible
  {
    public RankList() {}
    
    /// <summary>
    /// The list is read-only and created empty. protobuf-net adds each repeated rankInfo entry to
    /// it instead of assigning a new list, so it is never null and reading into an existing
    /// instance appends. Row order follows the stream.
    /// </summary>
    private readonly global::System.Collections.Generic.List<com.cysato.game.balala3d.protoc.RankInfo> _rankInfo = new global::System.Collections.Generic.List<com.cysato.game.balala3d.protoc.RankInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rankInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<com.cysato.game.balala3d.protoc.RankInfo> rankInfo
    {
      get { return _rankInfo; }
    }

  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// One row of a rank list. The field is spelled useid on the wire and in the code.
  /// </summary>
  [ProtoContract(Name = @"RankInfo")]
  [Serializable]
  public class RankInfo : global::ProtoBuf.IExtensible
  {
    public RankInfo() {}
    
    /// <summary>
    /// The misspelled useid is kept in both the member and the Name. The tag is what matters on the
    /// wire, so correcting only the spelling would not change what is read.
    /// </summary>
    private string _useid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"useid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string useid
    {
      get { return _useid; }
      set { _useid = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _role_id;
    /// <summary>
    /// The role id is a varint int; role 0 is the default and is not written, so it reads back as 0
    /// from absence.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    private int _score;
    /// <summary>
    /// A score of 0 is skipped on the wire and restored from the field's default of 0, so
    /// round-trips still agree.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private int _rank;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// The caller's own ranks and best scores. A rank of -1 means not ranked; an award of "-1" means none to claim, otherwise the rank it is for.
  /// </summary>
  [ProtoContract(Name = @"SelfRankInfo")]
  [Serializable]
  public class SelfRankInfo : global::ProtoBuf.IExtensible
  {
    public SelfRankInfo() {}
    
    /// <summary>
    /// Here the same idea is spelled userid, unlike useid in RankInfo. The two are separate
    /// messages, each with its own tag 1.
    /// </summary>
    private string _userid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string userid
    {
      get { return _userid; }
      set { _userid = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _role_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    private int _summary_best_score;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"summary_best_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int summary_best_score
    {
      get { return _summary_best_score; }
      set { _summary_best_score = value; }
    }
    private int _summary_rank;
    /// <summary>
    /// A rank of -1 differs from the default 0, so it is always written; as a TwosComplement
    /// varint, -1 takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"summary_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int summary_rank
    {
      get { return _summary_rank; }
      set { _summary_rank = value; }
    }
    private int _week_best_score;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"week_best_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int week_best_score
    {
      get { return _week_best_score; }
      set { _week_best_score = value; }
    }
    private int _week_rank;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"week_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int week_rank
    {
      get { return _week_rank; }
      set { _week_rank = value; }
    }
    private string _myWeekAward = "";
    /// <summary>
    /// The award is text. An absent field reads back as "", which is neither "-1" nor a rank
    /// number, so readers need to handle that third case.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"myWeekAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string myWeekAward
    {
      get { return _myWeekAward; }
      set { _myWeekAward = value; }
    }
    private string _mySummaryAward = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"mySummaryAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string mySummaryAward
    {
      get { return _mySummaryAward; }
      set { _mySummaryAward = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Carries the result of one run.
  /// </summary>
  [ProtoContract(Name = @"RequestUploadUserData")]
  [Serializable]
  public class RequestUploadUserData : global::ProtoBuf.IExtensible
  {
    public RequestUploadUserData() {}
    
    private com.cysato.game.balala3d.protoc.UploadUserData _uploadUserData = null;
    /// <summary>
    /// Null until set; an upload with this left null sends an envelope that holds no score.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uploadUserData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.UploadUserData uploadUserData
    {
      get { return _uploadUserData; }
      set { _uploadUserData = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// The score of one run.
  /// </summary>
  [ProtoContract(Name = @"UploadUserData")]
  [Serializable]
  public class UploadUserData : global::ProtoBuf.IExtensible
  {
    public UploadUserData() {}
    
    private int _score;
    /// <summary>
    /// A score of 0 is the default and is not sent, and the receiver reads 0 back from the missing
    /// field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Result of a score upload.
  /// </summary>
  [ProtoContract(Name = @"ResponseUploadUserData")]
  [Serializable]
  public class ResponseUploadUserData : global::ProtoBuf.IExtensible
  {
    public ResponseUploadUserData() {}
    
    private com.cysato.game.balala3d.protoc.ResultCode _resultCode = null;
    /// <summary>
    /// Null when absent; the summary does not name any code for this reply, so its meaning rests
    /// with the server.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resultCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public com.cysato.game.balala3d.protoc.ResultCode resultCode
    {
      get { return _resultCode; }
      set { _resultCode = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Seconds until the next free jewel egg; 0 means free now.
  /// </summary>
  [ProtoContract(Name = @"ResponseLotteryCd")]
  [Serializable]
  public class ResponseLotteryCd : global::ProtoBuf.IExtensible
  {
    public ResponseLotteryCd() {}
    
    private long _cd_times;
    /// <summary>
    /// This is a 64-bit varint. The value 0, meaning free now, is the default and takes no bytes,
    /// so a "free" reply can arrive as an empty message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cd_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long cd_times
    {
      get { return _cd_times; }
      set { _cd_times = value; }
    }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
