/*
 * Returns the tasks as repeated TaskNode messages in field 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to TaskListRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskListResponse")]
  public class TaskListResponse : global::ProtoBuf.IExtensible {
    public TaskListResponse() {}

    /// <summary>
    /// Getter only and never null; decoding adds each TaskNode to the existing list, and an empty
    /// list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TaskNode> _tasklist = new global::System.Collections.Generic.List<TaskNode>();
    [global::ProtoBuf.ProtoMember(1, Name=@"tasklist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskNode> tasklist {
      get { return _tasklist; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
