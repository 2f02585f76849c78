/*
 * Describes one dragon as a protobuf-net message of fifteen optional fields under tags 1 to 15. It
 * holds integers such as id, stars, quality, level and exp; flags such as isget, ison, is_second
 * and adventure_status; a float favorability; and a repeated list of SoulSkillInfo messages.
 * Integers use varint encoding and the float uses a fixed four-byte encoding. Any scalar equal to
 * its DefaultValue is not written, so a reader cannot tell an explicit zero or false from an
 * absent field.
 */
namespace proto_file.game.dragon {
  /// <summary>One dragon of the player.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DragonInfo")]
  public class DragonInfo : global::ProtoBuf.IExtensible {
    public DragonInfo() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id {
      get { return _id; }
      set { _id = value; }
    }

    private bool _isget = default(bool);
    /// <summary>
    /// isget false is omitted. A dragon sent with isget false and one sent without the field both
    /// read back false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isget", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool isget {
      get { return _isget; }
      set { _isget = value; }
    }

    private int _stars = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int stars {
      get { return _stars; }
      set { _stars = value; }
    }

    private int _used_food = default(int);
    /// <summary>
    /// used_food and last_food are independent varints under tags 4 and 5. Nothing here derives one
    /// from the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"used_food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int used_food {
      get { return _used_food; }
      set { _used_food = value; }
    }

    private int _last_food = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"last_food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int last_food {
      get { return _last_food; }
      set { _last_food = value; }
    }

    private int _quality = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int quality {
      get { return _quality; }
      set { _quality = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }

    private bool _ison = default(bool);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ison", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool ison {
      get { return _ison; }
      set { _ison = value; }
    }

    private readonly global::System.Collections.Generic.List<SoulSkillInfo> _skills = new global::System.Collections.Generic.List<SoulSkillInfo>();
    /// <summary>
    /// Readonly list with no setter. Deserialization appends each tag 9 record to it, so reading a
    /// second message into the same instance adds to the skills instead of replacing them. An
    /// absent field leaves the list empty, never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SoulSkillInfo> skills {
      get { return _skills; }
    }

    private bool _is_second = default(bool);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"is_second", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool is_second {
      get { return _is_second; }
      set { _is_second = value; }
    }

    private float _favorability = default(float);
    /// <summary>
    /// A FixedSize float is written as four bytes after the key byte 0x5D, which is (11 &lt;&lt; 3)
    /// | 5, whatever its value. A value of 0.0 equals the DefaultValue and is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"favorability", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValueAttribute(default(float))]
    public float favorability {
      get { return _favorability; }
      set { _favorability = value; }
    }

    private int _fondle_times = default(int);
    /// <summary>
    /// fondle_times (tag 12) and fondle_time (tag 15) differ by one letter but are separate fields.
    /// Mixing them up puts one value under the other's meaning.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"fondle_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int fondle_times {
      get { return _fondle_times; }
      set { _fondle_times = value; }
    }

    private int _exp = default(int);
    /// <summary>
    /// exp is a 32-bit int. A negative value would go out as a ten-byte varint, and 0 is not
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int exp {
      get { return _exp; }
      set { _exp = value; }
    }

    private bool _adventure_status = default(bool);
    /// <summary>
    /// adventure_status is a bool under tag 14, so true encodes as 0x70 0x01 and false is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"adventure_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool adventure_status {
      get { return _adventure_status; }
      set { _adventure_status = value; }
    }

    private int _fondle_time = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"fondle_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int fondle_time {
      get { return _fondle_time; }
      set { _fondle_time = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
