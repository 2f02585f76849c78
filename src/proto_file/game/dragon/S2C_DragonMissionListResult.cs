/*
 * Carries the dragon mission list and two counters in fields 1 to 3. protobuf-net decodes each
 * DragonMissionInfo element as its own nested message.
 */
namespace proto_file.game.dragon {
  /// <summary>Dragon mission list (protocols 22000, 22002).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_DragonMissionListResult")]
  public class S2C_DragonMissionListResult : global::ProtoBuf.IExtensible {
    public S2C_DragonMissionListResult() {}

    private int _left_refresh_time = default(int);
    /// <summary>
    /// Plain varint at field 1: zero is never written and reads back as zero, and a negative value
    /// takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left_refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int left_refresh_time {
      get { return _left_refresh_time; }
      set { _left_refresh_time = value; }
    }

    private int _refresh_count = default(int);
    /// <summary>
    /// Field 2, same encoding and default rule as left_refresh_time.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"refresh_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int refresh_count {
      get { return _refresh_count; }
      set { _refresh_count = value; }
    }

    /// <summary>
    /// Readonly and created up front, so it is never null. protobuf-net adds decoded items to this
    /// list, so decoding into an instance that already holds items appends rather than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DragonMissionInfo> _mission_list = new global::System.Collections.Generic.List<DragonMissionInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"mission_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DragonMissionInfo> mission_list {
      get { return _mission_list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
