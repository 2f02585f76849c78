/*
 * Pairs a soul skill id with its level in fields 1 and 2, as a message that can be carried inside
 * others.
 */
namespace proto_file.game.dragon {
  /// <summary>Soul skill set on a dragon.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SoulSkillInfo")]
  public class SoulSkillInfo : global::ProtoBuf.IExtensible {
    public SoulSkillInfo() {}

    private int _id = default(int);
    /// <summary>
    /// Field 1, varint; an id of 0 equals the default and is left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id {
      get { return _id; }
      set { _id = value; }
    }

    private int _level = default(int);
    /// <summary>
    /// Field 2; a level of 0 is likewise not written, so a skill with both fields at 0 encodes to
    /// no bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
