/*
 * Claims awards for several dragon missions in one message, carrying their ids as a repeated
 * integer field under tag 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Dragon mission award claim (protocol 22001).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_GetDragonMissionReward")]
  public class C2S_GetDragonMissionReward : global::ProtoBuf.IExtensible {
    public C2S_GetDragonMissionReward() {}

    /// <summary>
    /// The field is not packed, so each id gets its own tag byte and ids [3, 4] become 0x08 0x03
    /// 0x08 0x04. An empty list writes nothing, and the getter never returns null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _mission_id_list = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"mission_id_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> mission_id_list {
      get { return _mission_id_list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
