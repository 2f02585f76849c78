/*
 * Declares no fields, so it encodes to zero bytes and its arrival is the whole reply; any fields
 * the sender adds end up in the extension store.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to C2S_GetDragonMissionReward.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_GetDragonMissionRewardResult")]
  public class S2C_GetDragonMissionRewardResult : global::ProtoBuf.IExtensible {
    public S2C_GetDragonMissionRewardResult() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
