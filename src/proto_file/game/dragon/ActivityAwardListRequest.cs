/*
 * Claim request for one activity's award, carrying the activity id and a total as varint integers
 * under tags 1 and 2.
 */
namespace proto_file.game.dragon {
  /// <summary>Activity award claim (protocol 12502).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityAwardListRequest")]
  public class ActivityAwardListRequest : global::ProtoBuf.IExtensible {
    public ActivityAwardListRequest() {}

    private int _activity_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int activity_id {
      get { return _activity_id; }
      set { _activity_id = value; }
    }

    /// <summary>
    /// Both ints default to 0 and protobuf-net then skips them, so a 0 total and a missing total
    /// cannot be told apart on the wire.
    /// </summary>
    private int _total = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int total {
      get { return _total; }
      set { _total = value; }
    }

    /// <summary>
    /// Unknown tags land here during deserialization and are written back out on the next
    /// serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
