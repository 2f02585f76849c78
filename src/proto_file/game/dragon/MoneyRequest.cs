/*
 * Sends one int currency id, mid, in field 1 as the whole request.
 */
namespace proto_file.game.dragon {
  /// <summary>Currency request (protocol 61).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MoneyRequest")]
  public class MoneyRequest : global::ProtoBuf.IExtensible {
    public MoneyRequest() {}

    /// <summary>
    /// A mid of 0 equals the default and is not written. A request with mid 0 therefore encodes
    /// exactly like an empty one.
    /// </summary>
    private int _mid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int mid {
      get { return _mid; }
      set { _mid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
