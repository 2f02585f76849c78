/*
 * Holds one item entry as a protobuf message. It has a string itemid in field 1, an int num in
 * field 2, and a slot for fields this class does not declare.
 */
namespace proto_file.game.dragon {
  /// <summary>Item id and count.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Item")]
  public class Item : global::ProtoBuf.IExtensible {
    public Item() {}

    /// <summary>
    /// itemid is a string here, while ItemInfo.item_id and OperateDragonRequest.itemid are ints.
    /// The empty default matches DefaultValue, so an empty itemid is left out of the encoded bytes
    /// and reads back as empty.
    /// </summary>
    private string _itemid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string itemid {
      get { return _itemid; }
      set { _itemid = value; }
    }

    /// <summary>
    /// TwosComplement writes num as a plain varint, so a negative count takes ten bytes.
    /// </summary>
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int num {
      get { return _num; }
      set { _num = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
