/*
 * Holds QQ VIP state as two varint integers, qq_vip under tag 1 and qq_vip_end under tag 2. When
 * both are left at 0, each is omitted and the whole message encodes as zero bytes.
 */
namespace proto_file.game.dragon {
  /// <summary>QQ VIP state (protocol 12601; also sent empty as its request).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyQQVIPResponse")]
  public class BuyQQVIPResponse : global::ProtoBuf.IExtensible {
    public BuyQQVIPResponse() {}

    private int _qq_vip = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qq_vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int qq_vip {
      get { return _qq_vip; }
      set { _qq_vip = value; }
    }

    private int _qq_vip_end = default(int);
    /// <summary>
    /// Uses a plain TwosComplement varint, so a negative value costs ten bytes and zero is skipped
    /// entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"qq_vip_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int qq_vip_end {
      get { return _qq_vip_end; }
      set { _qq_vip_end = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
