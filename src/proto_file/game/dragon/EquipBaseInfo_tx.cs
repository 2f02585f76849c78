/*
 * Describes one equipment piece as six optional varint fields under tags 1 to 6. equip_id, level,
 * stage, star and is_open are 32-bit integers, and unique_id is a 64-bit long. Each property is a
 * plain get/set, and any value equal to its zero default is left out of the encoded message.
 */
namespace proto_file.game.dragon {
  /// <summary>One equipment piece.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipBaseInfo_tx")]
  public class EquipBaseInfo_tx : global::ProtoBuf.IExtensible {
    public EquipBaseInfo_tx() {}

    private int _equip_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int equip_id {
      get { return _equip_id; }
      set { _equip_id = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }

    private int _stage = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int stage {
      get { return _stage; }
      set { _stage = value; }
    }

    private int _star = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int star {
      get { return _star; }
      set { _star = value; }
    }

    private int _is_open = default(int);
    /// <summary>
    /// is_open is an int rather than a bool, so it can hold values other than 0 and 1; a 0 is not
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_open", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int is_open {
      get { return _is_open; }
      set { _is_open = value; }
    }

    private long _unique_id = default(long);
    /// <summary>
    /// unique_id is a long, unlike the int equip_id, so it can hold values beyond int.MaxValue.
    /// With tag 6 and wire type 0 its key byte is 0x30, and a negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"unique_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long unique_id {
      get { return _unique_id; }
      set { _unique_id = value; }
    }

    /// <summary>
    /// Holds fields from the input whose tags this class does not declare, so they survive a read
    /// followed by a write. GetExtensionObject creates it lazily, and only when createIfMissing is
    /// true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
