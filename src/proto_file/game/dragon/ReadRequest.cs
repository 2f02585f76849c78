/*
 * Identifies one item by an integer kind and a string uuid, sent as fields 1 and 2.
 */
namespace proto_file.game.dragon {
  /// <summary>Mail read/claim (protocol 12202).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReadRequest")]
  public class ReadRequest : global::ProtoBuf.IExtensible {
    public ReadRequest() {}

    private int _kind = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"kind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int kind {
      get { return _kind; }
      set { _kind = value; }
    }

    /// <summary>
    /// uuid is sent as a length-prefixed UTF-8 string under tag 0x12; an empty uuid is skipped, so
    /// the reader cannot tell it from a missing one.
    /// </summary>
    private string _uuid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string uuid {
      get { return _uuid; }
      set { _uuid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
