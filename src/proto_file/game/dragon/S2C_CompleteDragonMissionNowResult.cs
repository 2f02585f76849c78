/*
 * Holds the server's reply to an instant dragon mission completion as one bool, which protobuf-net
 * reads and writes as field 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to C2S_CompleteDragonMissionNow.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_CompleteDragonMissionNowResult")]
  public class S2C_CompleteDragonMissionNowResult : global::ProtoBuf.IExtensible {
    public S2C_CompleteDragonMissionNowResult() {}

    private bool _isSuccess = default(bool);
    /// <summary>
    /// Because the default is false, protobuf-net writes nothing for a false value, so a failed
    /// result and a reply with no field 1 decode the same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool isSuccess {
      get { return _isSuccess; }
      set { _isSuccess = value; }
    }

    /// <summary>
    /// Stores fields that arrive on the wire but are not declared here; protobuf-net creates it
    /// only when asked with createIfMissing true, so unknown data survives a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
