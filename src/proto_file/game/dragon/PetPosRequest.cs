/*
 * Sends a 64-bit decid as field 1 and an int pos as field 2, both as optional varints.
 */
namespace proto_file.game.dragon {
  /// <summary>Pet position (protocol 12404).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetPosRequest")]
  public class PetPosRequest : global::ProtoBuf.IExtensible {
    public PetPosRequest() {}

    private long _decid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"decid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long decid {
      get { return _decid; }
      set { _decid = value; }
    }

    /// <summary>
    /// Because 0 is the default, a request with pos 0 sends only the decid, and the reader still
    /// gets pos as 0; for example decid 5 with pos 0 encodes as just 08 05.
    /// </summary>
    private int _pos = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int pos {
      get { return _pos; }
      set { _pos = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
