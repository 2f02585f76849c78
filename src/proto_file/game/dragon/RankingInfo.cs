/*
 * Holds one ranking entry: a 64-bit uid, nickname and icon strings, and seven 32-bit numbers for
 * level, roleid, vip_level, qq_vip, score, rank and yrank. All ten fields are optional and
 * numbered 1 to 10 in declaration order. protobuf-net skips any field still at its default, so an
 * entry with score 0 sends no field 7 and the reader gets 0.
 */
namespace proto_file.game.dragon {
  /// <summary>One ranking entry.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankingInfo")]
  public class RankingInfo : global::ProtoBuf.IExtensible {
    public RankingInfo() {}

    /// <summary>
    /// uid is 64-bit here, so it cannot be assigned directly from the string uid in
    /// OrderGetResponse.
    /// </summary>
    private long _uid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long uid {
      get { return _uid; }
      set { _uid = value; }
    }

    /// <summary>
    /// nickname and icon start as the empty string, never null, and stay so when a decoded message
    /// omits them; an empty string is not written.
    /// </summary>
    private string _nickname = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string nickname {
      get { return _nickname; }
      set { _nickname = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }

    private int _roleid = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int roleid {
      get { return _roleid; }
      set { _roleid = value; }
    }

    private int _vip_level = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int vip_level {
      get { return _vip_level; }
      set { _vip_level = value; }
    }

    private int _qq_vip = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"qq_vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int qq_vip {
      get { return _qq_vip; }
      set { _qq_vip = value; }
    }

    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int score {
      get { return _score; }
      set { _score = value; }
    }

    /// <summary>
    /// rank and yrank are independent fields; nothing here computes one from the other or keeps
    /// them ordered, so any difference between them has to be worked out by the caller.
    /// </summary>
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int rank {
      get { return _rank; }
      set { _rank = value; }
    }

    private int _yrank = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"yrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int yrank {
      get { return _yrank; }
      set { _yrank = value; }
    }

    /// <summary>
    /// icon is field 10, and its tag 0x52 still fits in one byte, since field numbers up to 15 keep
    /// one-byte tags.
    /// </summary>
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string icon {
      get { return _icon; }
      set { _icon = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
