/*
 * Carries a repeated list of MoneyNode entries under field 1 as the whole reply.
 */
namespace proto_file.game.dragon {
  /// <summary>Currency list.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MoneyResponse")]
  public class MoneyResponse : global::ProtoBuf.IExtensible {
    public MoneyResponse() {}

    /// <summary>
    /// The list has no setter and is never null. Decoding adds entries to it, and an empty reply
    /// leaves it with zero entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MoneyNode> _moneylist = new global::System.Collections.Generic.List<MoneyNode>();
    [global::ProtoBuf.ProtoMember(1, Name=@"moneylist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MoneyNode> moneylist {
      get { return _moneylist; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
