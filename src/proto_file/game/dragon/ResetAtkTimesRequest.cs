/*
 * Sends a single required stage id as a one-field protobuf-net message.
 */
namespace proto_file.game.dragon {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResetAtkTimesRequest")]
  public class ResetAtkTimesRequest : global::ProtoBuf.IExtensible {
    public ResetAtkTimesRequest() {}
    
    /// <summary>
    /// Required, so it is encoded even when it is 0.
    /// </summary>
    private int _stage_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"stage_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int stage_id {
      get { return _stage_id; }
      set { _stage_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
