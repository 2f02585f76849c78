/*
 * Carries an expedition shop purchase as a protobuf-net message with two varint integers, item_id
 * under tag 1 and item_count under tag 2. The wire identifies fields by tag, not by property name,
 * so changing a tag breaks compatibility with the peer.
 */
namespace proto_file.game.dragon {
  /// <summary>Expedition shop purchase (protocol 12016).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyExpeditionItem")]
  public class BuyExpeditionItem : global::ProtoBuf.IExtensible {
    public BuyExpeditionItem() {}

    private int _item_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int item_id {
      get { return _item_id; }
      set { _item_id = value; }
    }

    private int _item_count = default(int);
    /// <summary>
    /// A count of 0 equals the DefaultValue and is left out when writing, and a reader that finds
    /// no tag 2 keeps the field initializer's 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int item_count {
      get { return _item_count; }
      set { _item_count = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
