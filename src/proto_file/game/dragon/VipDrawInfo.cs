/*
 * Protobuf-net message giving one VIP level (field 1) and its award draw status (field 2), both
 * plain ints sent as varints.
 */
namespace proto_file.game.dragon {
  /// <summary>VIP award state of one VIP level.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VipDrawInfo")]
  public class VipDrawInfo : global::ProtoBuf.IExtensible {
    public VipDrawInfo() {}

    private int _vip_level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int vip_level {
      get { return _vip_level; }
      set { _vip_level = value; }
    }

    /// <summary>
    /// Being the DefaultValue, a 0 status is not written, so a reader cannot tell it from a missing
    /// field.
    /// </summary>
    private int _draw_status = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"draw_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int draw_status {
      get { return _draw_status; }
      set { _draw_status = value; }
    }

    /// <summary>
    /// Holds wire fields this class has no member for; protobuf-net's Extensible helper creates it
    /// only when createIfMissing asks for it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
