/*
 * Returns a repeated list of AwardNode messages as field 1. The list is created with the object
 * and filled by appending during decoding, so it is empty, not null, when the message carries no
 * entries.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to ReadRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReadResponse")]
  public class ReadResponse : global::ProtoBuf.IExtensible {
    public ReadResponse() {}

    private readonly global::System.Collections.Generic.List<AwardNode> _awards = new global::System.Collections.Generic.List<AwardNode>();
    [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardNode> awards {
      get { return _awards; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
