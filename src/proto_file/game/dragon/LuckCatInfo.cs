/*
 * Describes one lucky-cat exchange as two int fields, cost in field 1 and award in field 2.
 */
namespace proto_file.game.dragon {
  /// <summary>One lucky-cat exchange.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LuckCatInfo")]
  public class LuckCatInfo : global::ProtoBuf.IExtensible {
    public LuckCatInfo() {}

    /// <summary>
    /// cost and award are independent ints with no link checked here. For example, cost 100 and
    /// award 150 are stored exactly as given, and a value of 0 is not written.
    /// </summary>
    private int _cost = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int cost {
      get { return _cost; }
      set { _cost = value; }
    }

    private int _award = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int award {
      get { return _award; }
      set { _award = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
