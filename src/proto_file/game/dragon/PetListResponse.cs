/*
 * Carries a repeated field 1 of PetNode messages. The list exists from construction and decoding
 * appends to it, so a message with no entries yields an empty list rather than null.
 */
namespace proto_file.game.dragon {
  /// <summary>Pet list.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetListResponse")]
  public class PetListResponse : global::ProtoBuf.IExtensible {
    public PetListResponse() {}

    private readonly global::System.Collections.Generic.List<PetNode> _pets = new global::System.Collections.Generic.List<PetNode>();
    [global::ProtoBuf.ProtoMember(1, Name=@"pets", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PetNode> pets {
      get { return _pets; }
    }

    /// <summary>
    /// extensionObject stays null until GetExtensionObject is called with createIfMissing true. It
    /// keeps fields this class does not declare, so they are written back out when the message is
    /// re-encoded.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
