/*
 * Pairs a currency id, mid in field 1, with an amount, val in field 2. MoneyResponse.moneylist
 * carries a list of these entries.
 */
namespace proto_file.game.dragon {
  /// <summary>One currency and its amount.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MoneyNode")]
  public class MoneyNode : global::ProtoBuf.IExtensible {
    public MoneyNode() {}

    private int _mid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int mid {
      get { return _mid; }
      set { _mid = value; }
    }

    /// <summary>
    /// val is a 32-bit int with no range check. Amounts beyond int range cannot be held, and a
    /// negative amount still encodes as a ten-byte varint.
    /// </summary>
    private int _val = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int val {
      get { return _val; }
      set { _val = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
