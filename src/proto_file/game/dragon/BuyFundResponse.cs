/*
 * Reports whether a dragon fund purchase succeeded, as a single protobuf-net bool under tag 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Dragon fund purchase.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyFundResponse")]
  public class BuyFundResponse : global::ProtoBuf.IExtensible {
    public BuyFundResponse() {}

    private bool _success = default(bool);
    /// <summary>
    /// False equals the DefaultValue and is not written. A missing field and an explicit failure
    /// therefore both read back as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool success {
      get { return _success; }
      set { _success = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
