/*
 * Sends two ints, sns_type and sns_id, at fields 1 and 2 for a share reward claim.
 */
namespace proto_file.game.dragon {
  /// <summary>Share reward (protocol 12331).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SnsRequest")]
  public class SnsRequest : global::ProtoBuf.IExtensible {
    public SnsRequest() {}

    private int _sns_type = default(int);
    /// <summary>
    /// Field 1, varint; 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sns_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int sns_type {
      get { return _sns_type; }
      set { _sns_type = value; }
    }

    private int _sns_id = default(int);
    /// <summary>
    /// Field 2; the same default rule holds, so a request with both values at 0 encodes to no
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sns_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int sns_id {
      get { return _sns_id; }
      set { _sns_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
