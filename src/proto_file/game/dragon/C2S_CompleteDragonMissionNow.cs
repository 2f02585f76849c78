/*
 * Asks for the dragon mission with id mission_id to be finished at once. The message holds only
 * that varint field, tag 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Dragon mission finish now (protocol 22004).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_CompleteDragonMissionNow")]
  public class C2S_CompleteDragonMissionNow : global::ProtoBuf.IExtensible {
    public C2S_CompleteDragonMissionNow() {}

    private int _mission_id = default(int);
    /// <summary>
    /// A mission_id of 0 matches the DefaultValue and is not written, so the receiver cannot tell a
    /// 0 apart from an unset id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mission_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int mission_id {
      get { return _mission_id; }
      set { _mission_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
