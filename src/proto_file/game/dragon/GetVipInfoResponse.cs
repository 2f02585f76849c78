/*
 * Returns VIP experience in field 1 and a repeated VipDrawInfo list in field 2.
 */
namespace proto_file.game.dragon {
  /// <summary>VIP info (protocol 12341; also sent empty as its request).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetVipInfoResponse")]
  public class GetVipInfoResponse : global::ProtoBuf.IExtensible {
    public GetVipInfoResponse() {}

    /// <summary>
    /// vip_exp has the same field number and type as in GetBalanceResponse, so both decode
    /// single-field bytes the same way. A value of 0 is left out.
    /// </summary>
    private int _vip_exp = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"vip_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int vip_exp {
      get { return _vip_exp; }
      set { _vip_exp = value; }
    }

    /// <summary>
    /// draw_info has a getter only and is appended to on read. An empty list adds no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<VipDrawInfo> _draw_info = new global::System.Collections.Generic.List<VipDrawInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"draw_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<VipDrawInfo> draw_info {
      get { return _draw_info; }
    }

    /// <summary>
    /// Fields not declared in this contract are kept here after reading and are written back on
    /// output.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
