/*
 * Returns a dragon's id, star count, quality and level together with the friend uid it belongs to,
 * all as required fields. Every member is written on each encode, zeros included, so a decoder
 * sees all five tags.
 */
namespace proto_file.game.dragon {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendDragonResponse")]
  public class FriendDragonResponse : global::ProtoBuf.IExtensible {
    public FriendDragonResponse() {}
    
    private int _dragon_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dragon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dragon_id {
      get { return _dragon_id; }
      set { _dragon_id = value; }
    }

    /// <summary>
    /// Holds the same kind of value as FriendDragonRequest.friend_uid but uses field 2 here and
    /// field 1 there; field numbers only have meaning within their own message.
    /// </summary>
    private long _friend_uid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"friend_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long friend_uid {
      get { return _friend_uid; }
      set { _friend_uid = value; }
    }

    /// <summary>
    /// dragon_stars, dragon_quality and dragon_level are independent ints, and the contract places
    /// no range on any of them.
    /// </summary>
    private int _dragon_stars;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"dragon_stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dragon_stars {
      get { return _dragon_stars; }
      set { _dragon_stars = value; }
    }

    private int _dragon_quality;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"dragon_quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dragon_quality {
      get { return _dragon_quality; }
      set { _dragon_quality = value; }
    }

    private int _dragon_level;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"dragon_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dragon_level {
      get { return _dragon_level; }
      set { _dragon_level = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
