/*
 * Returns the granted items as one repeated AwardNode field, number 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to SnsRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SnsResponse")]
  public class SnsResponse : global::ProtoBuf.IExtensible {
    public SnsResponse() {}

    /// <summary>
    /// Getter only and never null; protobuf-net adds each decoded AwardNode to this list in wire
    /// order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardNode> _itemlist = new global::System.Collections.Generic.List<AwardNode>();
    [global::ProtoBuf.ProtoMember(1, Name=@"itemlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardNode> itemlist {
      get { return _itemlist; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
