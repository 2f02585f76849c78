/*
 * Sends two optional fields, a product code string as field 1 and a count as field 2, which decode
 * as "" and 0 when absent.
 */
namespace proto_file.game.dragon {
  /// <summary>Order creation.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderGetReuest")]
  public class OrderGetReuest : global::ProtoBuf.IExtensible {
    public OrderGetReuest() {}

    private string _productcode = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"productcode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string productcode {
      get { return _productcode; }
      set { _productcode = value; }
    }

    /// <summary>
    /// A count of 0 cannot be told apart from an omitted count on the wire, and because of
    /// TwosComplement encoding a negative count would be written as a 10-byte varint.
    /// </summary>
    private int _productcount = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"productcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
