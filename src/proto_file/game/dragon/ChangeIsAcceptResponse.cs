/*
 * Carries the friend gift setting as one varint integer, status, under tag 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Friend gift setting (sent empty as its request).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeIsAcceptResponse")]
  public class ChangeIsAcceptResponse : global::ProtoBuf.IExtensible {
    public ChangeIsAcceptResponse() {}

    private int _status = default(int);
    /// <summary>
    /// A status of 0 is the DefaultValue and is omitted, so a message with status 0 encodes to zero
    /// bytes and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int status {
      get { return _status; }
      set { _status = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
