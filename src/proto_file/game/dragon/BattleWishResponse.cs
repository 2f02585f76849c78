/*
 * Reply body with one optional integer, buff_id, which protobuf-net reads from tag 1 as a varint.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to BattleWishRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleWishResponse")]
  public class BattleWishResponse : global::ProtoBuf.IExtensible {
    public BattleWishResponse() {}

    /// <summary>
    /// An empty reply body decodes to buff_id 0, the same as an explicit 0, because zero is the
    /// default and is not written.
    /// </summary>
    private int _buff_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int buff_id {
      get { return _buff_id; }
      set { _buff_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
