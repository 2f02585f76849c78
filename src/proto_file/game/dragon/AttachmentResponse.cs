/*
 * Reply body holding only a repeated list of AttachmentNode messages under tag 1, decoded by
 * protobuf-net.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to GetAttachmentRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttachmentResponse")]
  public class AttachmentResponse : global::ProtoBuf.IExtensible {
    public AttachmentResponse() {}

    /// <summary>
    /// Readonly and never null: an empty reply gives an empty list, and each tag-1 entry is decoded
    /// into a new AttachmentNode and added in order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AttachmentNode> _attachmentlist = new global::System.Collections.Generic.List<AttachmentNode>();
    [global::ProtoBuf.ProtoMember(1, Name=@"attachmentlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttachmentNode> attachmentlist {
      get { return _attachmentlist; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
