/*
 * Holds one boss's check values as a nested message: a repeated skill list plus optional damage,
 * score and killtime ints. AwardListRequest carries a list of these under tag 9.
 */
namespace proto_file.game.dragon {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DataForCheckBoss")]
  public class DataForCheckBoss : global::ProtoBuf.IExtensible {
    public DataForCheckBoss() {}

    /// <summary>
    /// Declared first but numbered 4: protobuf-net writes members in field-number order, so skill
    /// follows the other three on the wire, and decoding accepts the fields in any order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _skill = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> skill {
      get { return _skill; }
    }
  
    /// <summary>
    /// Omitted when 0, like score and killtime below.
    /// </summary>
    private int _boss_damage = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boss_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int boss_damage {
      get { return _boss_damage; }
      set { _boss_damage = value; }
    }

    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int score {
      get { return _score; }
      set { _score = value; }
    }

    private int _killtime = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"killtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int killtime {
      get { return _killtime; }
      set { _killtime = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
