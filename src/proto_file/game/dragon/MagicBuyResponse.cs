/*
 * Wraps one optional MagicGoods entry in field 1 as the result of a shop purchase.
 */
namespace proto_file.game.dragon {
  /// <summary>Magic shop purchase (protocol 12013).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MagicBuyResponse")]
  public class MagicBuyResponse : global::ProtoBuf.IExtensible {
    public MagicBuyResponse() {}

    /// <summary>
    /// goodsbuy starts null, which matches DefaultValue(null). A reply without field 1 leaves it
    /// null, so check it before reading its members.
    /// </summary>
    private MagicGoods _goodsbuy = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goodsbuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public MagicGoods goodsbuy {
      get { return _goodsbuy; }
      set { _goodsbuy = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
