/*
 * Holds a friend's cleared stage ids and three scores. GetFriendInfoResponse carries it as its
 * optional other_info field.
 */
namespace proto_file.game.dragon {
  /// <summary>Scores and stages of a friend.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendOtherInfo")]
  public class FriendOtherInfo : global::ProtoBuf.IExtensible {
    public FriendOtherInfo() {}

    /// <summary>
    /// Stage ids are repeated ints written unpacked, one tag per id. Order and duplicates pass
    /// through untouched.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _stage_id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"stage_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> stage_id {
      get { return _stage_id; }
    }

    /// <summary>
    /// The three scores are plain varints and are left out at 0. A negative score is still sent and
    /// takes ten bytes.
    /// </summary>
    private int _battle_score = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battle_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int battle_score {
      get { return _battle_score; }
      set { _battle_score = value; }
    }

    private int _endless_score = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endless_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int endless_score {
      get { return _endless_score; }
      set { _endless_score = value; }
    }

    /// <summary>
    /// achievement_score uses field 4, so its tag byte is 0x20.
    /// </summary>
    private int _achievement_score = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"achievement_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int achievement_score {
      get { return _achievement_score; }
      set { _achievement_score = value; }
    }

    /// <summary>
    /// Fields not declared here are kept in this store after reading and are written back, so
    /// passing the message on loses nothing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
