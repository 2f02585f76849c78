/*
 * Carries a friend's numeric uid and openid string as a two-field request, and both members are
 * required.
 */
namespace proto_file.game.dragon {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendDragonRequest")]
  public class FriendDragonRequest : global::ProtoBuf.IExtensible {
    public FriendDragonRequest() {}
    
    /// <summary>
    /// A long with TwosComplement is a signed 64-bit varint, so the full long range round-trips.
    /// </summary>
    private long _friend_uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"friend_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long friend_uid {
      get { return _friend_uid; }
      set { _friend_uid = value; }
    }

    /// <summary>
    /// Starts as null, unlike the optional string in DataForCheck, which starts with a declared
    /// default.
    /// </summary>
    private string _friend_openid = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"friend_openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string friend_openid {
      get { return _friend_openid; }
      set { _friend_openid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
