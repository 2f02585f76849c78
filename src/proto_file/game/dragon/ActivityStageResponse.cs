/*
 * Stage settlement decoded by protobuf-net: stage id and score as varint integers under tags 1 and
 * 2, followed by a repeated AwardNode list under tag 3.
 */
namespace proto_file.game.dragon {
  /// <summary>Activity stage settlement (protocol 11710).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityStageResponse")]
  public class ActivityStageResponse : global::ProtoBuf.IExtensible {
    public ActivityStageResponse() {}

    private int _stage_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stage_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int stage_id {
      get { return _stage_id; }
      set { _stage_id = value; }
    }

    /// <summary>
    /// A score of 0 is the default and is not written, so a reply without tag 2 also yields 0.
    /// </summary>
    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int score {
      get { return _score; }
      set { _score = value; }
    }

    /// <summary>
    /// The list is getter-only and pre-created, so it is empty, never null, when the stage gives no
    /// awards; deserialization appends each node in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardNode> _awardnodelist = new global::System.Collections.Generic.List<AwardNode>();
    [global::ProtoBuf.ProtoMember(3, Name=@"awardnodelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardNode> awardnodelist {
      get { return _awardnodelist; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
