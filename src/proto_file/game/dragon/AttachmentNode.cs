/*
 * Single-field protobuf-net message wrapping a letter id as a varint under tag 1. A letterid of 0
 * equals the default and is not written, so such a node serializes to no bytes.
 */
namespace proto_file.game.dragon {
  /// <summary>One claimed letter.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttachmentNode")]
  public class AttachmentNode : global::ProtoBuf.IExtensible {
    public AttachmentNode() {}

    private int _letterid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"letterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int letterid {
      get { return _letterid; }
      set { _letterid = value; }
    }

    /// <summary>
    /// Retains unknown tags for round-tripping.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
