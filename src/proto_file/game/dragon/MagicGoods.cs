/*
 * Describes one magic-shop entry with four int fields and one bool, numbered 1 to 5.
 * MagicGoodsResponse.goodslist holds a list of these, and MagicBuyResponse.goodsbuy holds a single
 * one. Each field defaults to zero or false and is skipped on write in that state.
 */
namespace proto_file.game.dragon {
  /// <summary>One magic-shop goods entry.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MagicGoods")]
  public class MagicGoods : global::ProtoBuf.IExtensible {
    public MagicGoods() {}

    /// <summary>
    /// unid and goods_id are separate int fields. Two entries can share a goods_id while their unid
    /// values differ.
    /// </summary>
    private int _unid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int unid {
      get { return _unid; }
      set { _unid = value; }
    }

    private int _goods_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int goods_id {
      get { return _goods_id; }
      set { _goods_id = value; }
    }

    /// <summary>
    /// No relation between usedtimes and maxtimes is enforced here. For example, usedtimes 2 and
    /// maxtimes 5 are stored as given, and a remaining count such as 5 − 2 = 3 is worked out by the
    /// caller.
    /// </summary>
    private int _usedtimes = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"usedtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int usedtimes {
      get { return _usedtimes; }
      set { _usedtimes = value; }
    }

    private int _maxtimes = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int maxtimes {
      get { return _maxtimes; }
      set { _maxtimes = value; }
    }

    /// <summary>
    /// special is false by default, so only entries with special set to true carry field 5.
    /// </summary>
    private bool _special = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"special", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool special {
      get { return _special; }
      set { _special = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
