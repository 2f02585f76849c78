/*
 * Claim reply read by protobuf-net: the activity state as an integer under tag 1 and a repeated
 * list of AwardNode messages under tag 2.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to ActivityAwardListRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityAwardListResponse")]
  public class ActivityAwardListResponse : global::ProtoBuf.IExtensible {
    public ActivityAwardListResponse() {}

    private int _act_status = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"act_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int act_status {
      get { return _act_status; }
      set { _act_status = value; }
    }

    /// <summary>
    /// The list is readonly with no setter, so protobuf-net fills this same instance by adding one
    /// AwardNode per tag-2 entry. It is never null, and an empty reply leaves it empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardNode> _awards = new global::System.Collections.Generic.List<AwardNode>();
    [global::ProtoBuf.ProtoMember(2, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardNode> awards {
      get { return _awards; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
