/*
 * Lists expedition shop item ids as a repeated int in field 1, kept in the order received.
 */
namespace proto_file.game.dragon {
  /// <summary>Expedition shop list (protocol 12015).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExpeditionMallInfo")]
  public class ExpeditionMallInfo : global::ProtoBuf.IExtensible {
    public ExpeditionMallInfo() {}

    /// <summary>
    /// The field is not marked packed, so each id is written with its own tag byte 0x08 and then a
    /// varint. For example, ids 1 and 200 take 2 and 3 bytes, and duplicates pass through
    /// unchanged.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _item_id_list = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"item_id_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> item_id_list {
      get { return _item_id_list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
