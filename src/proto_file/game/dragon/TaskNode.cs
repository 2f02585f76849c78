/*
 * Holds the state of one task: its type and id, two flags, and a long count, in fields 1 to 5.
 * Every field has a default of zero or false that protobuf-net leaves off the wire.
 */
namespace proto_file.game.dragon {
  /// <summary>State of one task.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskNode")]
  public class TaskNode : global::ProtoBuf.IExtensible {
    public TaskNode() {}

    private int _tasktype = default(int);
    /// <summary>
    /// Field 1, same number and type as tasktype in TaskListRequest.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tasktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int tasktype {
      get { return _tasktype; }
      set { _tasktype = value; }
    }

    private int _taskid = default(int);
    /// <summary>
    /// Field 2; 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int taskid {
      get { return _taskid; }
      set { _taskid = value; }
    }

    private bool _isover = default(bool);
    /// <summary>
    /// isover and getaward are separate fields. Each is false by default and written only when
    /// true.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isover", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool isover {
      get { return _isover; }
      set { _isover = value; }
    }

    private bool _getaward = default(bool);
    /// <summary>
    /// Field 4; same rule as isover.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"getaward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool getaward {
      get { return _getaward; }
      set { _getaward = value; }
    }

    private long _times = default(long);
    /// <summary>
    /// times is a long varint, so values beyond the int range decode without overflow; 0 is left
    /// out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long times {
      get { return _times; }
      set { _times = value; }
    }

    /// <summary>
    /// Keeps any undeclared fields the sender adds, created on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
