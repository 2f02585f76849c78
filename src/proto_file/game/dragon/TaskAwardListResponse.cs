/*
 * Returns the awards for one task, with the award list at field 1 and taskid at field 2.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to TaskAwardRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskAwardListResponse")]
  public class TaskAwardListResponse : global::ProtoBuf.IExtensible {
    public TaskAwardListResponse() {}

    /// <summary>
    /// Readonly and never null; protobuf-net appends each decoded AwardNode.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardNode> _awardnodelist = new global::System.Collections.Generic.List<AwardNode>();
    [global::ProtoBuf.ProtoMember(1, Name=@"awardnodelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardNode> awardnodelist {
      get { return _awardnodelist; }
    }

    private int _taskid = default(int);
    /// <summary>
    /// taskid is field 2 here but field 1 in TaskAwardRequest; 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int taskid {
      get { return _taskid; }
      set { _taskid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
