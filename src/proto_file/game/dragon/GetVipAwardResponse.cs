/*
 * Declares no fields, so it only signals that a reply arrived. It serializes to zero bytes unless
 * extension data was kept from reading.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to GetVipAwardRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetVipAwardResponse")]
  public class GetVipAwardResponse : global::ProtoBuf.IExtensible {
    public GetVipAwardResponse() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
