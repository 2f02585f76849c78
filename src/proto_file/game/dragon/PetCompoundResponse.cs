/*
 * Returns a repeated list of AwardNode messages as field 1 and an integer compound_result as field
 * 2.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to PetCompoundRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetCompoundResponse")]
  public class PetCompoundResponse : global::ProtoBuf.IExtensible {
    public PetCompoundResponse() {}

    /// <summary>
    /// The list is read-only and created with the object, so it is never null. Decoding appends
    /// each incoming AwardNode to it, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardNode> _res_info = new global::System.Collections.Generic.List<AwardNode>();
    [global::ProtoBuf.ProtoMember(1, Name=@"res_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardNode> res_info {
      get { return _res_info; }
    }

    private int _compound_result = default(int);
    /// <summary>
    /// A result of 0 is the default and is not written, so the reader sees an absent field and 0
    /// the same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"compound_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int compound_result {
      get { return _compound_result; }
      set { _compound_result = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
