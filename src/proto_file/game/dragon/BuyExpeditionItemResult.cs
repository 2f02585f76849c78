/*
 * An empty protobuf-net reply to an expedition purchase. With no declared fields it serializes to
 * zero bytes, unless unknown fields were captured in extensionObject by an earlier read.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to BuyExpeditionItem.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyExpeditionItemResult")]
  public class BuyExpeditionItemResult : global::ProtoBuf.IExtensible {
    public BuyExpeditionItemResult() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
