/// <summary>
/// One achievement's progress in S2C_AchievementList.achievement_list; status says whether it is
/// running, done and waiting for its award, or done and taken.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AchievementInfo")]
public class AchievementInfo : global::ProtoBuf.IExtensible {
    public AchievementInfo() {}

    private int _id;
    /// <summary>
    /// IsRequired makes the serializer write the id even when it holds the default 0, so a zero id
    /// still goes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }

    private int _progress;
    /// <summary>
    /// TwosComplement writes progress as a plain protobuf int32 varint, where a negative value
    /// takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int progress {
      get { return _progress; }
      set { _progress = value; }
    }

    private ACHIEVEMENT_STATUS _status;
    /// <summary>
    /// The status is sent as its number, 1 to 3; a freshly constructed instance holds 0, which
    /// names no member of the enum.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ACHIEVEMENT_STATUS status {
      get { return _status; }
      set { _status = value; }
    }

    [global::ProtoBuf.ProtoContract(Name=@"ACHIEVEMENT_STATUS")]
    public enum ACHIEVEMENT_STATUS {
      [global::ProtoBuf.ProtoEnum(Name=@"ACHIEVEMENT_PROCESSING", Value=1)]
      ACHIEVEMENT_PROCESSING = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"ACHIEVEMENT_AWARD", Value=2)]
      ACHIEVEMENT_AWARD = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"ACHIEVEMENT_SUCCESS", Value=3)]
      ACHIEVEMENT_SUCCESS = 3,
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Fields read from the wire that this contract does not know are kept in extensionObject and
    /// written back out; with createIfMissing false it may return null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
