/*
 * One element of ActivityListResponse.activity_list: seven integers and one string, each an
 * optional protobuf-net member under tags 1 to 8. The integers use varint (TwosComplement)
 * encoding, where a negative value costs ten bytes on the wire. Any member that equals its
 * declared default, 0 or the empty string, is left out when written.
 */
namespace proto_file.game.dragon {
  /// <summary>One activity.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityNode")]
  public class ActivityNode : global::ProtoBuf.IExtensible {
    public ActivityNode() {}

    private int _activity_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int activity_id {
      get { return _activity_id; }
      set { _activity_id = value; }
    }

    private int _view_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"view_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int view_id {
      get { return _view_id; }
      set { _view_id = value; }
    }

    private int _state = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int state {
      get { return _state; }
      set { _state = value; }
    }

    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }

    /// <summary>
    /// count and total are independent fields; nothing in this class keeps count within total.
    /// </summary>
    private int _total = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int total {
      get { return _total; }
      set { _total = value; }
    }

    /// <summary>
    /// awards_config travels as one length-prefixed UTF-8 string, and this class keeps it as raw
    /// text without parsing it.
    /// </summary>
    private string _awards_config = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"awards_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string awards_config {
      get { return _awards_config; }
      set { _awards_config = value; }
    }

    /// <summary>
    /// s_time and e_time are 32-bit ints, so any time stored here must fit in Int32; values above
    /// Int32.MaxValue cannot be held.
    /// </summary>
    private int _s_time = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"s_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int s_time {
      get { return _s_time; }
      set { _s_time = value; }
    }

    private int _e_time = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"e_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int e_time {
      get { return _e_time; }
      set { _e_time = value; }
    }

    /// <summary>
    /// Stores tags beyond 1 to 8 so they pass through a decode and re-encode unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
