/*
 * Wraps one optional string, an order id, as protobuf field 1; an empty id is not written, so the
 * message then carries no declared field.
 */
namespace proto_file.game.dragon {
  /// <summary>Order confirmation (protocol 63).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderRequest")]
  public class OrderRequest : global::ProtoBuf.IExtensible {
    public OrderRequest() {}

    /// <summary>
    /// Has the same name and field number as OrderGetResponse.OrderId, so the value from that
    /// message can be copied across unchanged.
    /// </summary>
    private string _OrderId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"OrderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string OrderId {
      get { return _OrderId; }
      set { _OrderId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
