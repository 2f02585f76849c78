/*
 * Protobuf message carrying anti-cheat text and a length. Both fields are required, so the
 * serializer writes them even when they hold an empty string or zero, and unknown fields from the
 * wire are kept in the extension object.
 */
namespace proto_file.game.basesvr {
  /// <summary>
  /// Anti-cheat payload: base64 text and the length of the bytes it encodes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AntiRecvData")]
  public class AntiRecvData : global::ProtoBuf.IExtensible {
    public AntiRecvData() {}
    
    private string _anti_data;
    /// <summary>
    /// DataFormat.Default on a string means UTF-8, length-prefixed.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"anti_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string anti_data {
      get { return _anti_data; }
      set { _anti_data = value; }
    }
    private int _anti_data_len;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"anti_data_len", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int anti_data_len {
      get { return _anti_data_len; }
      set { _anti_data_len = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
