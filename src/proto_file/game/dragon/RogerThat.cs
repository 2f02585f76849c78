/*
 * Carries a repeated list of 32-bit ids as field 1, each written with its own tag 0x08. Three ids
 * 1, 2, 3 encode as 08 01 08 02 08 03, and an empty list encodes as nothing.
 */
namespace proto_file.game.dragon {
  /// <summary>Acknowledges pushed state ids (protocol 20002).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RogerThat")]
  public class RogerThat : global::ProtoBuf.IExtensible {
    public RogerThat() {}

    private readonly global::System.Collections.Generic.List<int> _ids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> ids {
      get { return _ids; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
