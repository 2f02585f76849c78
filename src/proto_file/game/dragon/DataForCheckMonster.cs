/*
 * Holds one monster entry made of an id, a kill count and an hp value, all optional ints that
 * default to 0; DataForCheck nests a list of these under tag 17.
 */
namespace proto_file.game.dragon {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DataForCheckMonster")]
  public class DataForCheckMonster : global::ProtoBuf.IExtensible {
    public DataForCheckMonster() {}

    /// <summary>
    /// Because the default of 0 is never written, an entry with id 0 arrives with no id tag and
    /// still decodes to 0.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id {
      get { return _id; }
      set { _id = value; }
    }

    private int _kill_count = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"kill_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int kill_count {
      get { return _kill_count; }
      set { _kill_count = value; }
    }

    /// <summary>
    /// Written as a varint, so a negative value would take ten bytes.
    /// </summary>
    private int _hp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int hp {
      get { return _hp; }
      set { _hp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
