/*
 * Claims the VIP award of one level, sent as vip_level in field 1.
 */
namespace proto_file.game.dragon {
  /// <summary>VIP award claim (protocol 12344).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetVipAwardRequest")]
  public class GetVipAwardRequest : global::ProtoBuf.IExtensible {
    public GetVipAwardRequest() {}

    /// <summary>
    /// A vip_level of 0 is left out, so a claim for level 0 and an empty message are the same
    /// bytes. A level of 3 is sent as 0x08 0x03.
    /// </summary>
    private int _vip_level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int vip_level {
      get { return _vip_level; }
      set { _vip_level = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
