/*
 * Returns the outcome of an achievement reward claim: the achievement id, an int status and the
 * granted awards, in fields 1 to 3.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to C2S_GetAchievementReward; status is an AchievementInfo.ACHIEVEMENT_STATUS.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_GetAchievementRewardResult")]
  public class S2C_GetAchievementRewardResult : global::ProtoBuf.IExtensible {
    public S2C_GetAchievementRewardResult() {}

    private int _achievement_id = default(int);
    /// <summary>
    /// Field 1, varint; an id of 0 equals the default and is left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"achievement_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int achievement_id {
      get { return _achievement_id; }
      set { _achievement_id = value; }
    }

    private int _status = default(int);
    /// <summary>
    /// A status of 0 is the default and is not serialized, so a reader cannot tell it from a
    /// missing field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int status {
      get { return _status; }
      set { _status = value; }
    }

    /// <summary>
    /// Has no setter: callers fill the existing list, and an empty list writes nothing for field 3.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardNode> _award_node = new global::System.Collections.Generic.List<AwardNode>();
    [global::ProtoBuf.ProtoMember(3, Name=@"award_node", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardNode> award_node {
      get { return _award_node; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
