/*
 * Claims the award of one task by taskid, sent as varint field 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Task award claim (protocol 12102).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskAwardRequest")]
  public class TaskAwardRequest : global::ProtoBuf.IExtensible {
    public TaskAwardRequest() {}

    private int _taskid = default(int);
    /// <summary>
    /// A taskid of 0 equals the default and is not written, so the message is empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
