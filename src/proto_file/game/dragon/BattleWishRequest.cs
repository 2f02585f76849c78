/*
 * Request body with one optional integer, o_type, which protobuf-net writes as a varint under tag
 * 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Battle wish (protocol 12014).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleWishRequest")]
  public class BattleWishRequest : global::ProtoBuf.IExtensible {
    public BattleWishRequest() {}

    /// <summary>
    /// If o_type is 0 it equals the default and is not written, which leaves the request body
    /// empty.
    /// </summary>
    private int _o_type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"o_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int o_type {
      get { return _o_type; }
      set { _o_type = value; }
    }

    /// <summary>
    /// Holds any unknown tags read into this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
