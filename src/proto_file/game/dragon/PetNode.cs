/*
 * Describes one pet with eight optional numeric fields numbered 1 to 8: a 64-bit unid followed by
 * seven 32-bit values. It is the element type of PetListResponse.pets and the type of
 * PetOperateResponse.pet. Fields equal to 0 are left out on write, so a freshly created node
 * carries no fields and decodes back with every value 0.
 */
namespace proto_file.game.dragon {
  /// <summary>One pet.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetNode")]
  public class PetNode : global::ProtoBuf.IExtensible {
    public PetNode() {}

    /// <summary>
    /// unid is the only 64-bit field here; as a varint it takes 1 to 10 bytes, and 300, for
    /// example, becomes 0xAC 0x02 after tag 0x08.
    /// </summary>
    private long _unid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long unid {
      get { return _unid; }
      set { _unid = value; }
    }

    private int _petid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"petid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int petid {
      get { return _petid; }
      set { _petid = value; }
    }

    private int _quality = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int quality {
      get { return _quality; }
      set { _quality = value; }
    }

    /// <summary>
    /// maxqua is carried apart from quality, and the message enforces no relation between the two,
    /// so any pair of values round-trips.
    /// </summary>
    private int _maxqua = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxqua", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int maxqua {
      get { return _maxqua; }
      set { _maxqua = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }

    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int exp {
      get { return _exp; }
      set { _exp = value; }
    }

    /// <summary>
    /// pos is an int sent as field 7, the same type as the pos field in PetPosRequest; a pos of 0
    /// is not written.
    /// </summary>
    private int _pos = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int pos {
      get { return _pos; }
      set { _pos = value; }
    }

    /// <summary>
    /// skill_level is field 8, and PetSkillRequest carries its own level field rather than this
    /// one.
    /// </summary>
    private int _skill_level = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"skill_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int skill_level {
      get { return _skill_level; }
      set { _skill_level = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
