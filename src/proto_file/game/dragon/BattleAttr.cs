/*
 * Id-value pair in protobuf-net form: attr_id under tag 1 and attr_val under tag 2, both signed
 * ints encoded as varints.
 */
namespace proto_file.game.dragon {
  /// <summary>One battle attribute.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleAttr")]
  public class BattleAttr : global::ProtoBuf.IExtensible {
    public BattleAttr() {}

    private int _attr_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attr_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int attr_id {
      get { return _attr_id; }
      set { _attr_id = value; }
    }

    /// <summary>
    /// A zero attr_val matches the default and is omitted when written, so a zero value and a
    /// missing one decode the same. Negative values are allowed but take ten bytes.
    /// </summary>
    private int _attr_val = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attr_val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int attr_val {
      get { return _attr_val; }
      set { _attr_val = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
