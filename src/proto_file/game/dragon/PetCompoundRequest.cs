/*
 * Sends a list of 64-bit integers as repeated field 1. The list has no setter, so callers fill the
 * existing instance with Add rather than replacing it.
 */
namespace proto_file.game.dragon {
  /// <summary>Pet compound (protocol 12406).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetCompoundRequest")]
  public class PetCompoundRequest : global::ProtoBuf.IExtensible {
    public PetCompoundRequest() {}

    /// <summary>
    /// The member is not marked packed, so each element is written with its own tag 0x08; for
    /// example [5, 7] encodes as 08 05 08 07.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _srcid = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(1, Name=@"srcid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> srcid {
      get { return _srcid; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
