/*
 * Protobuf-net message pairing a letter id (field 1) with its text lines (field 2, repeated); the
 * serializer reads and writes the properties by their ProtoMember numbers, and wire fields it has
 * no member for stay in the extension object.
 */
namespace proto_file.game.dragon {
  /// <summary>Letter text.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TextResponse")]
  public class TextResponse : global::ProtoBuf.IExtensible {
    public TextResponse() {}

    private int _letterid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"letterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int letterid {
      get { return _letterid; }
      set { _letterid = value; }
    }

    /// <summary>
    /// Getter-only: deserializing appends into this list, and an empty list writes no field 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _text = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> text {
      get { return _text; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
