/*
 * Returns the first-recharge flags as repeated FirstRechargeInfo submessages in field 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Recharge info (protocol 12345; also sent empty as its request).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRechargeInfoResponse")]
  public class GetRechargeInfoResponse : global::ProtoBuf.IExtensible {
    public GetRechargeInfoResponse() {}

    /// <summary>
    /// Nothing here stops two entries from sharing a recharge_id, so a lookup built from this list
    /// must decide which one wins. An empty list writes no bytes, the same as the empty request
    /// form.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FirstRechargeInfo> _first_recharge_info = new global::System.Collections.Generic.List<FirstRechargeInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"first_recharge_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FirstRechargeInfo> first_recharge_info {
      get { return _first_recharge_info; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
