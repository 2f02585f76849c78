/*
 * Asks for a letter's text by letterid, sent as varint field 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Letter text request.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TextRequest")]
  public class TextRequest : global::ProtoBuf.IExtensible {
    public TextRequest() {}

    private int _letterid = default(int);
    /// <summary>
    /// A letterid of 0 is the default and is not written, so the request arrives empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"letterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int letterid {
      get { return _letterid; }
      set { _letterid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
