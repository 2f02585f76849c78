/*
 * Carries the fields of an award-list request message for protobuf-net. It has a required result
 * flag, score and killboss value, followed by optional and repeated data: item-use records, grade
 * and check data, per-boss check entries, endless ids, food items and two HPbyID lists. The
 * required members, at tags 1, 2, 3 and 11, are always written. Optional ints are left out when
 * they are zero, and optional message members are left out when they are null. Every list has only
 * a getter, so a sender fills the existing instances before serializing.
 */
namespace proto_file.game.dragon {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwardListRequest")]
  public class AwardListRequest : global::ProtoBuf.IExtensible {
    public AwardListRequest() {}
    
    /// <summary>
    /// Required bool: written even when false, so tag 1 is always present.
    /// </summary>
    private bool _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool result {
      get { return _result; }
      set { _result = value; }
    }

    private int _score;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score {
      get { return _score; }
      set { _score = value; }
    }

    /// <summary>
    /// Required, so written even when it is zero. TwosComplement is a plain varint, so a negative
    /// value takes ten bytes on the wire.
    /// </summary>
    private int _killboss;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"killboss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killboss {
      get { return _killboss; }
      set { _killboss = value; }
    }

    /// <summary>
    /// Each ItemUseRecord is written in list order as a length-delimited nested message under tag
    /// 4.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto_file.game.dragon.ItemUseRecord> _uselist = new global::System.Collections.Generic.List<proto_file.game.dragon.ItemUseRecord>();
    [global::ProtoBuf.ProtoMember(4, Name=@"uselist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto_file.game.dragon.ItemUseRecord> uselist {
      get { return _uselist; }
    }

      /// <summary>
      /// Optional: protobuf-net skips it when it equals the declared default of 0, so a receiver
      /// cannot tell an explicit 0 from an absent field.
      /// </summary>
      private int _relife = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"relife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int relife {
      get { return _relife; }
      set { _relife = value; }
    }

    /// <summary>
    /// Null means absent: nothing is written for tag 6 while this is null, and a missing tag leaves
    /// it null after decoding.
    /// </summary>
    private proto_file.game.dragon.DataForGrade _battledata = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"battledata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public proto_file.game.dragon.DataForGrade battledata {
      get { return _battledata; }
      set { _battledata = value; }
    }

      private int _battle_time_elapsed = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"battle_time_elapsed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int battle_time_elapsed {
      get { return _battle_time_elapsed; }
      set { _battle_time_elapsed = value; }
    }

    /// <summary>
    /// Nested DataForCheck message; as with battledata, a null value leaves tag 8 out entirely.
    /// </summary>
    private DataForCheck _data_check = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"data_check", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public DataForCheck data_check {
      get { return _data_check; }
      set { _data_check = value; }
    }

    /// <summary>
    /// One DataForCheckBoss entry is written under tag 9 for each list element, and element order
    /// is kept on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DataForCheckBoss> _data_check_boss = new global::System.Collections.Generic.List<DataForCheckBoss>();
    [global::ProtoBuf.ProtoMember(9, Name=@"data_check_boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DataForCheckBoss> data_check_boss {
      get { return _data_check_boss; }
    }
  

    private int _coin = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int coin {
      get { return _coin; }
      set { _coin = value; }
    }

    /// <summary>
    /// Unlike the optional ints around it, this member has no DefaultValue and is required, so it
    /// is written even when it is still 0.
    /// </summary>
    private int _covering_skill_times;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"covering_skill_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int covering_skill_times {
      get { return _covering_skill_times; }
      set { _covering_skill_times = value; }
    }

    private int _max_endlessid = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"max_endlessid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int max_endlessid {
      get { return _max_endlessid; }
      set { _max_endlessid = value; }
    }

    /// <summary>
    /// Repeated ints that are not packed: each entry carries its own tag 13, so every element costs
    /// one tag byte plus its varint.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _endlessids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(13, Name=@"endlessids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> endlessids {
      get { return _endlessids; }
    }

    /// <summary>
    /// There is no initializer, so it starts null like the other message members, and tag 14 is
    /// skipped while it is unset. Its Name omits the @ verbatim prefix used elsewhere, which makes
    /// no difference for this literal.
    /// </summary>
    private DataForSafeTlog _data_for_safe_tlog;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="data_for_safe_tlog", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public DataForSafeTlog data_for_safe_tlog {
      get { return _data_for_safe_tlog; }
      set { _data_for_safe_tlog = value; }
    }
  
    /// <summary>
    /// begin_rush and dead_rush follow the same rule as the other optional ints: a value of zero is
    /// not sent.
    /// </summary>
    private int _begin_rush = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"begin_rush", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int begin_rush {
      get { return _begin_rush; }
      set { _begin_rush = value; }
    }

    private int _dead_rush = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"dead_rush", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int dead_rush {
      get { return _dead_rush; }
      set { _dead_rush = value; }
    }
  
    /// <summary>
    /// Food entries are written as nested Item messages under tag 17.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto_file.game.dragon.Item> _food = new global::System.Collections.Generic.List<proto_file.game.dragon.Item>();
    [global::ProtoBuf.ProtoMember(17, Name=@"food", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto_file.game.dragon.Item> food {
      get { return _food; }
    }

    /// <summary>
    /// boss_list and dragon_list share the HPbyID element type. Only their tags, 18 and 19, keep
    /// them apart on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<HPbyID> _boss_list = new global::System.Collections.Generic.List<HPbyID>();
    [global::ProtoBuf.ProtoMember(18, Name=@"boss_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HPbyID> boss_list {
      get { return _boss_list; }
    }

    private readonly global::System.Collections.Generic.List<HPbyID> _dragon_list = new global::System.Collections.Generic.List<HPbyID>();
    [global::ProtoBuf.ProtoMember(19, Name=@"dragon_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HPbyID> dragon_list {
      get { return _dragon_list; }
    }
    /// <summary>
    /// Keeps tags this contract does not know, so a decode-then-encode round trip does not drop
    /// them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
