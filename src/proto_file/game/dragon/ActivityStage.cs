/*
 * Describes one activity as a protobuf-net contract: an activity id, two repeated int lists, two
 * required counters and an optional open flag. ActivityStageList holds a list of these, so each
 * ActivityStage is encoded as a nested message inside it. The wire layout is set by the field
 * numbers 1 to 6, not by declaration order, so renumbering a member breaks compatibility with
 * peers that use the old numbers.
 */
namespace proto_file.game.dragon {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityStage")]
  public class ActivityStage : global::ProtoBuf.IExtensible {
    public ActivityStage() {}
    
    /// <summary>
    /// Required: protobuf-net writes it even when it is zero, so tag 1 is present in every encoded
    /// ActivityStage.
    /// </summary>
    private int _activity_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int activity_id {
      get { return _activity_id; }
      set { _activity_id = value; }
    }

    /// <summary>
    /// This list has only a getter, so protobuf-net appends decoded elements to this existing
    /// instance; callers add or clear items rather than assign a new list. It is not marked packed,
    /// so each int is written with its own tag.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _stages = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"stages", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> stages {
      get { return _stages; }
    }

    private readonly global::System.Collections.Generic.List<int> _openday = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"openday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> openday {
      get { return _openday; }
    }

    private int _last_count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"last_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int last_count {
      get { return _last_count; }
      set { _last_count = value; }
    }

    private int _max_count;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int max_count {
      get { return _max_count; }
      set { _max_count = value; }
    }

    /// <summary>
    /// Optional with a default of false: false is not written, and a missing tag decodes as false.
    /// </summary>
    private bool _open = (bool)false;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"open", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool open {
      get { return _open; }
      set { _open = value; }
    }
    /// <summary>
    /// Stores fields that the contract does not declare, so they survive a decode followed by a
    /// re-encode; Extensible.GetExtensionObject creates it on first use when createIfMissing is
    /// true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
