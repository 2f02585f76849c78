/*
 * Returns the result of a lucky-cat exchange. It holds an optional ActivityNode under tag 1 and
 * two repeated lists, AwardNode entries under tag 2 and LuckCatInfo entries under tag 3, with each
 * element written as its own length-delimited record.
 */
namespace proto_file.game.dragon {
  /// <summary>Lucky-cat exchange.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyLuckyCatResponse")]
  public class BuyLuckyCatResponse : global::ProtoBuf.IExtensible {
    public BuyLuckyCatResponse() {}

    /// <summary>
    /// Stays null when tag 1 is absent from the input, so readers must check it before use; a null
    /// value is not written.
    /// </summary>
    private ActivityNode _activity = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public ActivityNode activity {
      get { return _activity; }
      set { _activity = value; }
    }

    /// <summary>
    /// Readonly with no setter, so callers fill it with Add. Deserializing into an existing
    /// instance appends to the list rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardNode> _awards = new global::System.Collections.Generic.List<AwardNode>();
    [global::ProtoBuf.ProtoMember(2, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardNode> awards {
      get { return _awards; }
    }

    private readonly global::System.Collections.Generic.List<LuckCatInfo> _lucky_cat = new global::System.Collections.Generic.List<LuckCatInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"lucky_cat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LuckCatInfo> lucky_cat {
      get { return _lucky_cat; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
