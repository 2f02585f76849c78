/*
 * Activity-list payload decoded by protobuf-net into three repeated lists (activities, lucky cat
 * entries and month card entries) and two scalars: the current lucky cat as an integer and the
 * fund-bought flag. The repeated fields are getter-only lists that the deserializer appends to, so
 * each one is empty rather than null when the reply has no entries.
 */
namespace proto_file.game.dragon {
  /// <summary>Activity list (protocol 12501).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityListResponse")]
  public class ActivityListResponse : global::ProtoBuf.IExtensible {
    public ActivityListResponse() {}

    private readonly global::System.Collections.Generic.List<ActivityNode> _activity_list = new global::System.Collections.Generic.List<ActivityNode>();
    [global::ProtoBuf.ProtoMember(1, Name=@"activity_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityNode> activity_list {
      get { return _activity_list; }
    }

    private int _cur_lucky_cat = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cur_lucky_cat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int cur_lucky_cat {
      get { return _cur_lucky_cat; }
      set { _cur_lucky_cat = value; }
    }

    /// <summary>
    /// A false buy_fund equals the declared default and is not written, so false and absent read
    /// back the same.
    /// </summary>
    private bool _buy_fund = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buy_fund", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool buy_fund {
      get { return _buy_fund; }
      set { _buy_fund = value; }
    }

    /// <summary>
    /// Merging a second message into an already filled instance adds to these lists instead of
    /// replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LuckCatInfo> _lucky_cat = new global::System.Collections.Generic.List<LuckCatInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"lucky_cat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LuckCatInfo> lucky_cat {
      get { return _lucky_cat; }
    }

    private readonly global::System.Collections.Generic.List<MonthCardInfo> _month_card_info = new global::System.Collections.Generic.List<MonthCardInfo>();
    [global::ProtoBuf.ProtoMember(5, Name=@"month_card_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MonthCardInfo> month_card_info {
      get { return _month_card_info; }
    }

    /// <summary>
    /// Keeps tags outside 1 to 5 so that a re-serialized copy does not lose them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
