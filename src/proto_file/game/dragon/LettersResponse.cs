/*
 * Wraps a repeated list of Letter messages under field 1 as the whole payload.
 */
namespace proto_file.game.dragon {
  /// <summary>Letter list.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LettersResponse")]
  public class LettersResponse : global::ProtoBuf.IExtensible {
    public LettersResponse() {}

    /// <summary>
    /// The list has no setter and is created with the instance, so it is never null. Decoding
    /// appends to it, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Letter> _letters = new global::System.Collections.Generic.List<Letter>();
    [global::ProtoBuf.ProtoMember(1, Name=@"letters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Letter> letters {
      get { return _letters; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
