/*
 * Names the friend who is to receive stamina by three identifiers at fields 1 to 3. The class does
 * not check which of them are set or whether they agree.
 */
namespace proto_file.game.dragon {
  /// <summary>Stamina gift to a friend.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendPhysicalRequest")]
  public class SendPhysicalRequest : global::ProtoBuf.IExtensible {
    public SendPhysicalRequest() {}

    private long _friend_uid = default(long);
    /// <summary>
    /// Long varint at field 1; zero counts as the default and is not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friend_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long friend_uid {
      get { return _friend_uid; }
      set { _friend_uid = value; }
    }

    /// <summary>
    /// Starts as an empty string rather than null, so reading it from a new message, or from a
    /// decoded one without field 2, gives an empty string. An empty value is not written.
    /// </summary>
    private string _openid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string openid {
      get { return _openid; }
      set { _openid = value; }
    }

    /// <summary>
    /// Field 3, same string rules as openid.
    /// </summary>
    private string _fbid = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fbid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string fbid {
      get { return _fbid; }
      set { _fbid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
