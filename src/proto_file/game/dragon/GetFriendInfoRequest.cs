/*
 * Requests one friend's details with a 64-bit uid and an int ftype, both optional varints.
 */
namespace proto_file.game.dragon {
  /// <summary>Friend detail request.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetFriendInfoRequest")]
  public class GetFriendInfoRequest : global::ProtoBuf.IExtensible {
    public GetFriendInfoRequest() {}

    /// <summary>
    /// A friend_uid of 0 is not written. A uid beyond the int range still encodes without loss; for
    /// example, 2^32 takes five varint bytes.
    /// </summary>
    private long _friend_uid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friend_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long friend_uid {
      get { return _friend_uid; }
      set { _friend_uid = value; }
    }

    /// <summary>
    /// ftype values are not checked here. Whatever the caller sets is sent, unless it is 0.
    /// </summary>
    private int _ftype = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ftype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ftype {
      get { return _ftype; }
      set { _ftype = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
