/*
 * Groups battle values into one nested protobuf-net message. It has attack, attack-speed and
 * damage ranges, several int counters, lists of drops, skill ids, hit points and waves, and
 * per-monster entries. Every scalar member is optional with a zero default, so a fresh instance
 * encodes to few or no bytes until its fields are set. AwardListRequest embeds it under tag 8, and
 * DataForCheckMonster entries nest inside it under tag 17.
 */
namespace proto_file.game.dragon {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DataForCheck")]
  public class DataForCheck : global::ProtoBuf.IExtensible {
    public DataForCheck() {}

    /// <summary>
    /// minatk and maxatk are separate fields, and the contract does not link them; any ordering
    /// between the two is left to the code that fills them.
    /// </summary>
    private int _minatk = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"minatk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int minatk {
      get { return _minatk; }
      set { _minatk = value; }
    }

    private int _maxatk = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maxatk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int maxatk {
      get { return _maxatk; }
      set { _maxatk = value; }
    }

    /// <summary>
    /// FixedSize on a float means a 4-byte IEEE value on the wire, the usual protobuf float
    /// encoding, not a varint.
    /// </summary>
    private float _min_atk_speed = default(float);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"min_atk_speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValueAttribute(default(float))]
    public float min_atk_speed {
      get { return _min_atk_speed; }
      set { _min_atk_speed = value; }
    }

    private float _max_atk_speed = default(float);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_atk_speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValueAttribute(default(float))]
    public float max_atk_speed {
      get { return _max_atk_speed; }
      set { _max_atk_speed = value; }
    }

    /// <summary>
    /// Zero is the declared default and is not written, so a value of 0 leaves tag 5 out; the same
    /// holds for max_damage.
    /// </summary>
    private int _min_damage = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"min_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int min_damage {
      get { return _min_damage; }
      set { _min_damage = value; }
    }

    private int _max_damage = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"max_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int max_damage {
      get { return _max_damage; }
      set { _max_damage = value; }
    }

    /// <summary>
    /// behits, invincible_time and injured are independent optional ints, each omitted at 0.
    /// </summary>
    private int _behits = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"behits", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int behits {
      get { return _behits; }
      set { _behits = value; }
    }

    private int _invincible_time = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"invincible_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int invincible_time {
      get { return _invincible_time; }
      set { _invincible_time = value; }
    }

    private int _injured = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"injured", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int injured {
      get { return _injured; }
      set { _injured = value; }
    }

    /// <summary>
    /// DropInBattle elements are nested messages under tag 10; this list has only a getter and
    /// grows as decoding proceeds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto_file.game.dragon.DropInBattle> _items = new global::System.Collections.Generic.List<proto_file.game.dragon.DropInBattle>();
    [global::ProtoBuf.ProtoMember(10, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto_file.game.dragon.DropInBattle> items {
      get { return _items; }
    }

    /// <summary>
    /// Not packed: each skill id is a separate tag-11 entry, and decoding appends them one by one
    /// in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _sp_skillid = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(11, Name=@"sp_skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> sp_skillid {
      get { return _sp_skillid; }
    }
  
    /// <summary>
    /// The initializer and the DefaultValueAttribute carry the same value, so a string left
    /// untouched is not written.
    /// </summary>
    private string _use_skill_times = "";
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"use_skill_times", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string use_skill_times {
      get { return _use_skill_times; }
      set { _use_skill_times = value; }
    }

    /// <summary>
    /// create_hp and wave_list are independent lists; nothing here keeps their lengths or indexes
    /// in step.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _create_hp = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(13, Name=@"create_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> create_hp {
      get { return _create_hp; }
    }
  
    private readonly global::System.Collections.Generic.List<int> _wave_list = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(14, Name=@"wave_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> wave_list {
      get { return _wave_list; }
    }
  
    /// <summary>
    /// create_damage and hit_count follow the same optional-int rule: they are varints and are not
    /// sent when 0.
    /// </summary>
    private int _create_damage = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"create_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int create_damage {
      get { return _create_damage; }
      set { _create_damage = value; }
    }

    private int _hit_count = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"hit_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int hit_count {
      get { return _hit_count; }
      set { _hit_count = value; }
    }

    /// <summary>
    /// Per-monster entries nested under tag 17, one DataForCheckMonster message per element.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DataForCheckMonster> _data_monster = new global::System.Collections.Generic.List<DataForCheckMonster>();
    [global::ProtoBuf.ProtoMember(17, Name=@"data_monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DataForCheckMonster> data_monster {
      get { return _data_monster; }
    }

    /// <summary>
    /// Plain optional varint like the other counters; it is omitted when it is 0.
    /// </summary>
    private int _monster_cipher = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"monster_cipher", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int monster_cipher {
      get { return _monster_cipher; }
      set { _monster_cipher = value; }
    }

    /// <summary>
    /// Holds unknown tags, so they are carried through a decode and re-encode of this nested
    /// message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
