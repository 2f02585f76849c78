/*
 * Carries the magic-shop list as repeated MagicGoods entries under field 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Magic shop list (protocol 12012; also sent empty as its request).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MagicGoodsResponse")]
  public class MagicGoodsResponse : global::ProtoBuf.IExtensible {
    public MagicGoodsResponse() {}

    /// <summary>
    /// The list is readonly and never null. A message whose list is empty, and which has no
    /// extension data, encodes to zero bytes. Decoding appends to the current contents.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MagicGoods> _goodslist = new global::System.Collections.Generic.List<MagicGoods>();
    [global::ProtoBuf.ProtoMember(1, Name=@"goodslist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MagicGoods> goodslist {
      get { return _goodslist; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
