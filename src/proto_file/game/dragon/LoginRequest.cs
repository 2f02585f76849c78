/*
 * Carries a login message with seventeen optional fields numbered 1 to 17. These include strings,
 * ints, one long and a repeated list of HardwareInfo. Each scalar starts as an empty string or
 * zero that matches its DefaultValue. A sender sets only the fields it needs, and unset ones are
 * left out of the bytes and read back as those same defaults. The list is the only collection and
 * is filled in place.
 */
namespace proto_file.game.dragon {
  /// <summary>Game-server login (protocol 1001).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginRequest")]
  public class LoginRequest : global::ProtoBuf.IExtensible {
    public LoginRequest() {}

    /// <summary>
    /// token and the other string fields start as empty strings, not null. The setter performs no
    /// check, so a null assigned here replaces that empty value.
    /// </summary>
    private string _token = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string token {
      get { return _token; }
      set { _token = value; }
    }

    /// <summary>
    /// roleid is a long, wider than the int fields in this message. Zero is its default and is not
    /// sent.
    /// </summary>
    private long _roleid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long roleid {
      get { return _roleid; }
      set { _roleid = value; }
    }

    private string _nickname = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string nickname {
      get { return _nickname; }
      set { _nickname = value; }
    }

    private int _job = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int job {
      get { return _job; }
      set { _job = value; }
    }

    /// <summary>
    /// os is a plain int code. Its values are kept as given, with no range check in this class.
    /// </summary>
    private int _os = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"os", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int os {
      get { return _os; }
      set { _os = value; }
    }

    private string _openId = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"openId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string openId {
      get { return _openId; }
      set { _openId = value; }
    }

    private string _sign = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string sign {
      get { return _sign; }
      set { _sign = value; }
    }

    /// <summary>
    /// timestamp travels as a string, not a number, so formatting and parsing happen outside this
    /// class.
    /// </summary>
    private string _timestamp = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string timestamp {
      get { return _timestamp; }
      set { _timestamp = value; }
    }

    /// <summary>
    /// HardwareInfo entries go out in list order under field 9. Because there is no setter, replace
    /// the contents with Clear and Add. Decoding into an existing request adds to the entries
    /// already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<HardwareInfo> _hardware_list = new global::System.Collections.Generic.List<HardwareInfo>();
    [global::ProtoBuf.ProtoMember(9, Name=@"hardware_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HardwareInfo> hardware_list {
      get { return _hardware_list; }
    }

    /// <summary>
    /// Field numbers continue past the list, from 10 to 17. The numbers, not the order of
    /// declaration, fix the wire layout, so changing one breaks decoding by the peer.
    /// </summary>
    private int _platform = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int platform {
      get { return _platform; }
      set { _platform = value; }
    }

    private string _pf = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"pf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string pf {
      get { return _pf; }
      set { _pf = value; }
    }

    private string _pfkey = "";
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"pfkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string pfkey {
      get { return _pfkey; }
      set { _pfkey = value; }
    }

    private string _access_token = "";
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"access_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string access_token {
      get { return _access_token; }
      set { _access_token = value; }
    }

    private string _pay_token = "";
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"pay_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string pay_token {
      get { return _pay_token; }
      set { _pay_token = value; }
    }

    /// <summary>
    /// action is an int defaulting to 0. A request that never sets it encodes the same as one that
    /// sets it to 0.
    /// </summary>
    private int _action = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int action {
      get { return _action; }
      set { _action = value; }
    }

    private int _zoneid = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int zoneid {
      get { return _zoneid; }
      set { _zoneid = value; }
    }

    /// <summary>
    /// is_wxvip is an int, not a bool, so values other than 0 and 1 pass through unchanged.
    /// </summary>
    private int _is_wxvip = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"is_wxvip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int is_wxvip {
      get { return _is_wxvip; }
      set { _is_wxvip = value; }
    }

    /// <summary>
    /// GetExtensionObject fills this slot lazily. It keeps unknown fields received in a login
    /// message so that they are written again on re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
