/*
 * Carries six optional fields: an order id string, a double price, a string uid, an int serverid,
 * and a product code and count. protobuf-net omits every value still equal to its default, an
 * empty string or zero. productcode and productcount are fields 5 and 6 here but fields 1 and 2 in
 * OrderGetReuest, so code moving them between the two messages must copy by property.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to OrderGetReuest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderGetResponse")]
  public class OrderGetResponse : global::ProtoBuf.IExtensible {
    public OrderGetResponse() {}

    private string _OrderId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"OrderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string OrderId {
      get { return _OrderId; }
      set { _OrderId = value; }
    }

    private double _price = default(double);
    /// <summary>
    /// FixedSize writes the double as 8 raw bytes after tag 0x11 rather than as a varint, so any
    /// non-zero price costs 9 bytes; 0.0 equals the default and is skipped, so a zero price and an
    /// absent price decode the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValueAttribute(default(double))]
    public double price {
      get { return _price; }
      set { _price = value; }
    }

    /// <summary>
    /// uid is a string here, while RankingInfo.uid is a 64-bit integer, so the two cannot be
    /// assigned to each other without conversion.
    /// </summary>
    private string _uid = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string uid {
      get { return _uid; }
      set { _uid = value; }
    }

    private int _serverid = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"serverid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int serverid {
      get { return _serverid; }
      set { _serverid = value; }
    }

    private string _productcode = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"productcode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string productcode {
      get { return _productcode; }
      set { _productcode = value; }
    }

    private int _productcount = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"productcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int productcount {
      get { return _productcount; }
      set { _productcount = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
