/*
 * Describes one item inside a drop or mail with three int fields numbered 1 to 3. MailInfo.items
 * carries a list of these. Each field defaults to 0 and is skipped on write when it is 0, so a
 * reader sees an explicit zero and an absent field the same way.
 */
namespace proto_file.game.dragon {
  /// <summary>Item of a drop or a mail.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemInfo")]
  public class ItemInfo : global::ProtoBuf.IExtensible {
    public ItemInfo() {}

    private int _item_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int item_id {
      get { return _item_id; }
      set { _item_id = value; }
    }

    private int _item_type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int item_type {
      get { return _item_type; }
      set { _item_type = value; }
    }

    /// <summary>
    /// A set amount of 0 is not sent, and the receiver still reads 0. An amount of 3 costs one tag
    /// byte and one value byte.
    /// </summary>
    private int _item_amount = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int item_amount {
      get { return _item_amount; }
      set { _item_amount = value; }
    }

    /// <summary>
    /// Extensible.GetExtensionObject creates this store only when createIfMissing is true. It keeps
    /// fields with unknown numbers so they survive a read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
