/*
 * Sends three optional 32-bit integers, decid, skill_id and level, as fields 1 to 3.
 */
namespace proto_file.game.dragon {
  /// <summary>Pet skill upgrade (protocol 12405).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetSkillRequest")]
  public class PetSkillRequest : global::ProtoBuf.IExtensible {
    public PetSkillRequest() {}

    /// <summary>
    /// decid is declared int here, unlike the long decid in PetOperateRequest and PetPosRequest, so
    /// its value must fit in 32 bits.
    /// </summary>
    private int _decid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"decid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int decid {
      get { return _decid; }
      set { _decid = value; }
    }

    private int _skill_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int skill_id {
      get { return _skill_id; }
      set { _skill_id = value; }
    }

    /// <summary>
    /// level is sent as given: with TwosComplement a negative level costs 10 bytes, and a level of
    /// 0 is omitted entirely.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
