/*
 * Returns an integer result as field 1 and an optional nested MoneyNode as field 2; protobuf-net
 * omits a result of 0 and a null diamond when writing.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to OrderRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderResponse")]
  public class OrderResponse : global::ProtoBuf.IExtensible {
    public OrderResponse() {}

    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int result {
      get { return _result; }
      set { _result = value; }
    }

    /// <summary>
    /// The nested MoneyNode is written as a length-prefixed sub-message under tag 0x12. When field
    /// 2 is absent the property stays null, so readers must check it before use.
    /// </summary>
    private MoneyNode _diamond = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public MoneyNode diamond {
      get { return _diamond; }
      set { _diamond = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
