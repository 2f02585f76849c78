/*
 * Account-server reply decoded by protobuf-net: an integer status under tag 1 and two strings, sid
 * and puid, under tags 2 and 3.
 */
namespace proto_file.game.dragon {
  /// <summary>Account-server reply (protocol 1003).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccountLoginResponse")]
  public class AccountLoginResponse : global::ProtoBuf.IExtensible {
    public AccountLoginResponse() {}

    /// <summary>
    /// A status of 0 is the default, so it is not written; reading a reply without tag 1 gives the
    /// same 0 as an explicit 0.
    /// </summary>
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int status {
      get { return _status; }
      set { _status = value; }
    }

    /// <summary>
    /// sid and puid start empty, so a reply missing either tag leaves that property as an empty
    /// string rather than null.
    /// </summary>
    private string _sid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string sid {
      get { return _sid; }
      set { _sid = value; }
    }

    private string _puid = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"puid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string puid {
      get { return _puid; }
      set { _puid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
