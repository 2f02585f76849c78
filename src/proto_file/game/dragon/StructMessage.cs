/*
 * Defines protobuf-net message contracts for bag contents, item use, dragon souls, stages, awards
 * and boss or stationed stats. Each class maps public properties to numbered protobuf fields
 * through ProtoMember attributes, and protobuf-net reads and writes them by reflection. The
 * numbers, not the property names or their order in the class, fix the wire format. Messages nest:
 * responses hold lists of the info classes, and AwardNode and BagListResponse embed other message
 * types as length-delimited submessages. Every class implements IExtensible, keeping fields with
 * numbers it does not declare in an extension buffer so they survive a read followed by a
 * re-write.
 */
namespace proto_file.game.dragon
{
  /// <summary>
  /// Request made of two repeated fields. Neither is marked packed, so each element goes on the
  /// wire with its own key: unique_id [5, 7] becomes the bytes 08 05 08 07. Nothing here keeps
  /// unique_id and count the same length, so any pairing by index is up to the code that fills and
  /// reads them.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"MoneyItemsUseRequest")]
  [global::System.Serializable]
  public class MoneyItemsUseRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds fields whose numbers this class does not declare. It stays null until protobuf-net or
    /// a caller asks for it with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The list is readonly and get-only, so protobuf-net adds decoded elements to this existing
    /// list instead of replacing it. Deserializing into an instance that already holds items
    /// appends to them. TwosComplement writes a plain varint, so a negative long always takes ten
    /// bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _unique_id = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(1, Name = @"unique_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> unique_id
    {
      get { return _unique_id; }
    }

    /// <summary>
    /// Int elements use the same varint form. 300 takes two bytes (AC 02), while a negative int is
    /// sign-extended to 64 bits and takes ten.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _count = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> count
    {
      get { return _count; }
    }

    /// <summary>
    /// Explicit IExtensible member called by protobuf-net. Extensible.GetExtensionObject returns
    /// the current buffer, and it creates the buffer and stores it through the ref parameter only
    /// when createIfMissing is true. With false and no buffer yet, it returns null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Repeats the request's two lists under the same numbers 1 and 2 and adds awardnodelist as field
  /// 3. Bytes of a MoneyItemsUseRequest therefore also decode as a response with an empty award
  /// list.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"MoneyItemsUseResponse")]
  [global::System.Serializable]
  public class MoneyItemsUseResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<long> _unique_id = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(1, Name = @"unique_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> unique_id
    {
      get { return _unique_id; }
    }

    private readonly global::System.Collections.Generic.List<int> _count = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> count
    {
      get { return _count; }
    }

    /// <summary>
    /// Each AwardNode is written as its own length-delimited submessage under key 1A (field 3, wire
    /// type 2), one entry per element. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardNode> _awardnodelist = new global::System.Collections.Generic.List<AwardNode>();
    [global::ProtoBuf.ProtoMember(3, Name = @"awardnodelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardNode> awardnodelist
    {
      get { return _awardnodelist; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has four required fields. IsRequired makes protobuf-net write each one even when it is zero,
  /// so a default instance still costs eight bytes: 08 00 10 00 18 00 20 00. GemInfo has the same
  /// numbers, types and formats, so bytes of one decode as the other.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"MertialInfo")]
  [global::System.Serializable]
  public class MertialInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A required long in varint form. An id of 2^40 needs six bytes after its key.
    /// </summary>
    private long _unique_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"unique_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long unique_id
    {
      get { return _unique_id; }
      set { _unique_id = value; }
    }
    private int _props_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"props_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int props_id
    {
      get { return _props_id; }
      set { _props_id = value; }
    }
    private int _props_amount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"props_amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int props_amount
    {
      get { return _props_amount; }
      set { _props_amount = value; }
    }
    private int _istemp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"istemp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int istemp
    {
      get { return _istemp; }
      set { _istemp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field-for-field twin of MertialInfo. The two are told apart only by where they sit in a parent
  /// message, such as fields 4 and 5 of AwardNode or lists 2 and 3 of BagListResponse.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"GemInfo")]
  [global::System.Serializable]
  public class GemInfo : global::ProtoBuf.IExtensible
  {
    private long _unique_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"unique_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long unique_id
    {
      get { return _unique_id; }
      set { _unique_id = value; }
    }
    private int _props_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"props_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int props_id
    {
      get { return _props_id; }
      set { _props_id = value; }
    }
    private int _props_amount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"props_amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int props_amount
    {
      get { return _props_amount; }
      set { _props_amount = value; }
    }
    private int _istemp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"istemp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int istemp
    {
      get { return _istemp; }
      set { _istemp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries lists of three item kinds, a required count and money entries. The _amount backing
  /// field is declared first, but its property carries field number 4. On the wire only that number
  /// identifies it, so moving the declaration changes nothing.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"BagListResponse")]
  [global::System.Serializable]
  public class BagListResponse : global::ProtoBuf.IExtensible
  {
    private int _amount;
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<EquipBaseInfo_tx> _equip_list = new global::System.Collections.Generic.List<EquipBaseInfo_tx>();
    [global::ProtoBuf.ProtoMember(1, Name = @"equip_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EquipBaseInfo_tx> equip_list
    {
      get { return _equip_list; }
    }

    /// <summary>
    /// Each MertialInfo is a submessage under key 12. Each element of gem_list below is a
    /// submessage under key 1A.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MertialInfo> _mertial_list = new global::System.Collections.Generic.List<MertialInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = @"mertial_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MertialInfo> mertial_list
    {
      get { return _mertial_list; }
    }

    private readonly global::System.Collections.Generic.List<GemInfo> _gem_list = new global::System.Collections.Generic.List<GemInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"gem_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GemInfo> gem_list
    {
      get { return _gem_list; }
    }

    /// <summary>
    /// amount is required, so it is written even as 0 (20 00). The four lists are repeated and
    /// write nothing when empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    /// <summary>
    /// MoneyNode entries go under key 2A, one submessage per element.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MoneyNode> _moneylist = new global::System.Collections.Generic.List<MoneyNode>();
    [global::ProtoBuf.ProtoMember(5, Name = @"moneylist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MoneyNode> moneylist
    {
      get { return _moneylist; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has one required int at field 1, so an amount of 5 always encodes as 08 05.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"BagAugmentRequest")]
  [global::System.Serializable]
  public class BagAugmentRequest : global::ProtoBuf.IExtensible
  {
    private int _amount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Also has one required int at field 1. Its bytes have the same layout as BagAugmentRequest's,
  /// and only the property name differs.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"BagAugmentResponse")]
  [global::System.Serializable]
  public class BagAugmentResponse : global::ProtoBuf.IExtensible
  {
    private int _all_amount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"all_amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int all_amount
    {
      get { return _all_amount; }
      set { _all_amount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Repeated long ids at field 1, encoded like MoneyItemsUseRequest.unique_id. With an empty list
  /// and no extension data, the message serializes to zero bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"BagClearRequest")]
  [global::System.Serializable]
  public class BagClearRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<long> _unique_ids = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(1, Name = @"unique_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> unique_ids
    {
      get { return _unique_ids; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Only soulid is required. The other three members are optional and carry DefaultValue, so
  /// protobuf-net skips any member equal to its default. A soul with soulid 3, isget false, level 0
  /// and position 0 is sent as just 08 03, and the reader gets the same defaults back.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"DragonsoulBaseInfo")]
  [global::System.Serializable]
  public class DragonsoulBaseInfo : global::ProtoBuf.IExtensible
  {
    private int _soulid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"soulid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soulid
    {
      get { return _soulid; }
      set { _soulid = value; }
    }
    /// <summary>
    /// A bool in Default format is a varint 0 or 1 under key 10. Because the default is false, only
    /// true is ever written.
    /// </summary>
    private bool _isget;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isget", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool isget
    {
      get { return _isget; }
      set { _isget = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _position;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request and response share one shape: a repeated DragonsoulBaseInfo list at field 1, with each
  /// element a submessage under key 0A.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"DragonsoulRequest")]
  [global::System.Serializable]
  public class DragonsoulRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Get-only list that protobuf-net fills by appending. Callers add to it and never assign it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DragonsoulBaseInfo> _soulinfo = new global::System.Collections.Generic.List<DragonsoulBaseInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = @"soulinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DragonsoulBaseInfo> soulinfo
    {
      get { return _soulinfo; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same layout as DragonsoulRequest, so the bytes of either decode as the other.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"DragonsoulResponse")]
  [global::System.Serializable]
  public class DragonsoulResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<DragonsoulBaseInfo> _soulinfo = new global::System.Collections.Generic.List<DragonsoulBaseInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = @"soulinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DragonsoulBaseInfo> soulinfo
    {
      get { return _soulinfo; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// copyid is the only required field. The eight optional members are left out when they hold 0 or
  /// false, so a stage with copyid 1001 and nothing else set is written as 08 E9 07. After a round
  /// trip, a member set explicitly to 0 cannot be told apart from one never set.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"StageInfo")]
  [global::System.Serializable]
  public class StageInfo : global::ProtoBuf.IExtensible
  {
    private int _copyid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int copyid
    {
      get { return _copyid; }
      set { _copyid = value; }
    }
    private int _times;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }
    private int _wipetimes;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"wipetimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wipetimes
    {
      get { return _wipetimes; }
      set { _wipetimes = value; }
    }
    private int _grade;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int grade
    {
      get { return _grade; }
      set { _grade = value; }
    }
    private int _gift;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"gift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gift
    {
      get { return _gift; }
      set { _gift = value; }
    }
    private int _chapterlevel;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"chapterlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chapterlevel
    {
      get { return _chapterlevel; }
      set { _chapterlevel = value; }
    }
    private int _freshtimes;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"freshtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int freshtimes
    {
      get { return _freshtimes; }
      set { _freshtimes = value; }
    }
    /// <summary>
    /// The two bools use keys 40 and 48 and are written only when true.
    /// </summary>
    private bool _perfect;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"perfect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool perfect
    {
      get { return _perfect; }
      set { _perfect = value; }
    }
    private bool _have_received;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"have_received", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool have_received
    {
      get { return _have_received; }
      set { _have_received = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two required ints, followed by five optional submessages and a flag. Each submessage member
  /// defaults to null and is written only when set. Nothing in this class limits how many of them
  /// are set at once, so readers check each one for null.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"AwardNode")]
  [global::System.Serializable]
  public class AwardNode : global::ProtoBuf.IExtensible
  {
    private int _origin;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"origin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int origin
    {
      get { return _origin; }
      set { _origin = value; }
    }
    private int _award_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"award_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int award_type
    {
      get { return _award_type; }
      set { _award_type = value; }
    }
    /// <summary>
    /// When set, this is written as key 1A, a length, then the nested message's bytes. On read,
    /// protobuf-net creates the object only if field 3 is present.
    /// </summary>
    private EquipBaseInfo_tx _equip = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EquipBaseInfo_tx equip
    {
      get { return _equip; }
      set { _equip = value; }
    }
    private MertialInfo _mertial = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mertial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MertialInfo mertial
    {
      get { return _mertial; }
      set { _mertial = value; }
    }
    private GemInfo _gem = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"gem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GemInfo gem
    {
      get { return _gem; }
      set { _gem = value; }
    }
    private MoneyNode _money = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MoneyNode money
    {
      get { return _money; }
      set { _money = value; }
    }
    private PetNode _pet = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PetNode pet
    {
      get { return _pet; }
      set { _pet = value; }
    }
    /// <summary>
    /// Written under key 40 only when true. A reader sees false both when the flag was false and
    /// when it was absent.
    /// </summary>
    private bool _newpet;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"newpet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool newpet
    {
      get { return _newpet; }
      set { _newpet = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// owner and type are varints. val uses FixedSize, which for a float is the 32-bit IEEE value in
  /// four little-endian bytes after key 1D. Every val therefore costs five bytes: 1.5f is written
  /// as 1D 00 00 C0 3F.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PropertyNode")]
  [global::System.Serializable]
  public class PropertyNode : global::ProtoBuf.IExtensible
  {
    private int _owner;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"owner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int owner
    {
      get { return _owner; }
      set { _owner = value; }
    }
    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private float _val;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"val", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float val
    {
      get { return _val; }
      set { _val = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Both fields are required, so itemid 7 with num 2 always encodes as 08 07 10 02.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ItemUseRecord")]
  [global::System.Serializable]
  public class ItemUseRecord : global::ProtoBuf.IExtensible
  {
    private int _itemid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private int _num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// type is required, while award is optional and dropped when 0. Type 2 with award 0 encodes as
  /// just 08 02.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"NonEndingAward")]
  [global::System.Serializable]
  public class NonEndingAward : global::ProtoBuf.IExtensible
  {
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _award;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"award", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int award
    {
      get { return _award; }
      set { _award = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a required dragonid at field 1 with a repeated list of PropertyNode submessages at field
  /// 2, each under key 12.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"DragonProperty")]
  [global::System.Serializable]
  public class DragonProperty : global::ProtoBuf.IExtensible
  {
    private int _dragonid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"dragonid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dragonid
    {
      get { return _dragonid; }
      set { _dragonid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<PropertyNode> _bulletlist = new global::System.Collections.Generic.List<PropertyNode>();
    [global::ProtoBuf.ProtoMember(2, Name = @"bulletlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PropertyNode> bulletlist
    {
      get { return _bulletlist; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a repeated StageInfo list. An empty list is sent as zero bytes and reads back as an
  /// empty list, because the list object always exists.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"StageListResponse")]
  [global::System.Serializable]
  public class StageListResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<StageInfo> _stage = new global::System.Collections.Generic.List<StageInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = @"stage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<StageInfo> stage
    {
      get { return _stage; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// All three fields are optional with default 0. An all-zero instance writes nothing, and a
  /// reader cannot tell id 0 from a missing id.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"HPbyID")]
  [global::System.Serializable]
  public class HPbyID : global::ProtoBuf.IExtensible
  {
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _cur_hp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cur_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cur_hp
    {
      get { return _cur_hp; }
      set { _cur_hp = value; }
    }
    private int _max_hp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int max_hp
    {
      get { return _max_hp; }
      set { _max_hp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Fields 1 to 3 match HPbyID in number, type and format. Bytes of an HPbyID therefore decode as
  /// a BossInfo with the four remaining stats at 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"BossInfo")]
  [global::System.Serializable]
  public class BossInfo : global::ProtoBuf.IExtensible
  {
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _cur_hp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cur_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cur_hp
    {
      get { return _cur_hp; }
      set { _cur_hp = value; }
    }
    private int _max_hp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int max_hp
    {
      get { return _max_hp; }
      set { _max_hp = value; }
    }
    private int _atk;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int atk
    {
      get { return _atk; }
      set { _atk = value; }
    }
    private int _e_atk;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"e_atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int e_atk
    {
      get { return _e_atk; }
      set { _e_atk = value; }
    }
    private int _defense;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int defense
    {
      get { return _defense; }
      set { _defense = value; }
    }
    private int _e_def;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"e_def", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int e_def
    {
      get { return _e_def; }
      set { _e_def = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// id and dragon_id are optional varints dropped at 0. buff_times is an optional float, skipped
  /// when it equals 0 and otherwise written as key 1D followed by four bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"StationedInfo")]
  [global::System.Serializable]
  public class StationedInfo : global::ProtoBuf.IExtensible
  {
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _dragon_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dragon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dragon_id
    {
      get { return _dragon_id; }
      set { _dragon_id = value; }
    }
    private float _buff_times;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"buff_times", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float buff_times
    {
      get { return _buff_times; }
      set { _buff_times = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
