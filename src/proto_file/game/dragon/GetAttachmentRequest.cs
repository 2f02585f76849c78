/*
 * Asks to claim the attachments of one or more letters, listed as repeated int ids in field 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Letter attachment claim.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetAttachmentRequest")]
  public class GetAttachmentRequest : global::ProtoBuf.IExtensible {
    public GetAttachmentRequest() {}

    /// <summary>
    /// Ids are sent unpacked, in list order. An empty list serializes to zero bytes, so the request
    /// then names no letter at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _letterid = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"letterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> letterid {
      get { return _letterid; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
