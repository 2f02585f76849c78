/*
 * Names the achievement whose award is claimed, as one varint integer under tag 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Achievement award claim (protocol 21001).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_GetAchievementReward")]
  public class C2S_GetAchievementReward : global::ProtoBuf.IExtensible {
    public C2S_GetAchievementReward() {}

    private int _achievement_id = default(int);
    /// <summary>
    /// An achievement_id of 7 encodes as 0x08 0x07: tag 1 shifted left three bits plus wire type 0,
    /// then the value. A 0 is omitted as the default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"achievement_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int achievement_id {
      get { return _achievement_id; }
      set { _achievement_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
