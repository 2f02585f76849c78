/*
 * Sends an integer achievement_score as field 1 and a repeated list of AchievementInfo messages as
 * field 2.
 */
namespace proto_file.game.dragon {
  /// <summary>Achievement list (protocol 21000).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_AchievementList")]
  public class S2C_AchievementList : global::ProtoBuf.IExtensible {
    public S2C_AchievementList() {}

    /// <summary>
    /// A score of 0 is omitted on write, so a message with zero score and an empty list carries no
    /// declared field.
    /// </summary>
    private int _achievement_score = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"achievement_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int achievement_score {
      get { return _achievement_score; }
      set { _achievement_score = value; }
    }

    /// <summary>
    /// The list has no setter and is never null; decoding appends each AchievementInfo in the order
    /// the entries arrive.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AchievementInfo> _achievement_list = new global::System.Collections.Generic.List<AchievementInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"achievement_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AchievementInfo> achievement_list {
      get { return _achievement_list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
