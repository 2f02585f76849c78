/*
 * Asks for the tasks of one tasktype, sent as field 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Task list (protocol 12101).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskListRequest")]
  public class TaskListRequest : global::ProtoBuf.IExtensible {
    public TaskListRequest() {}

    private int _tasktype = default(int);
    /// <summary>
    /// tasktype 0 is the default and is left out, so the request has no bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tasktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int tasktype {
      get { return _tasktype; }
      set { _tasktype = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
