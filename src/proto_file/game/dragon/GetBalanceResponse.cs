/*
 * Reports vip_exp as its only field, a varint in field 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Balance after pay (protocol 12342; also sent empty as its request).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetBalanceResponse")]
  public class GetBalanceResponse : global::ProtoBuf.IExtensible {
    public GetBalanceResponse() {}

    /// <summary>
    /// A vip_exp of 0 is not written, which leaves the message empty on the wire. That is the same
    /// bytes as the empty request form.
    /// </summary>
    private int _vip_exp = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"vip_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int vip_exp {
      get { return _vip_exp; }
      set { _vip_exp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
