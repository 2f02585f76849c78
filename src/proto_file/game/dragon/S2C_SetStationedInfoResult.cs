/*
 * Returns one float, buff_times, after a stationing change, as protobuf field 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to C2S_SetStationedInfo.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_SetStationedInfoResult")]
  public class S2C_SetStationedInfoResult : global::ProtoBuf.IExtensible {
    public S2C_SetStationedInfoResult() {}

    private float _buff_times = default(float);
    /// <summary>
    /// FixedSize makes field 1 a four-byte float on the wire whatever its value, instead of a
    /// varint; 0 is the default and is left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buff_times", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValueAttribute(default(float))]
    public float buff_times {
      get { return _buff_times; }
      set { _buff_times = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
