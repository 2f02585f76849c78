/*
 * Asks for a wish draw of the given stype, sent as field 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Wish draw.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SupplicationRequest")]
  public class SupplicationRequest : global::ProtoBuf.IExtensible {
    public SupplicationRequest() {}

    private int _stype = default(int);
    /// <summary>
    /// A stype of 0 is the default and is not written, so the request arrives empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int stype {
      get { return _stype; }
      set { _stype = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
