/*
 * Describes one wish type by its stype, remaining count and cooldown, at fields 1 to 3.
 * SupplicationResponse carries surplus_times and cd_time too, but at field numbers 5 and 4.
 */
namespace proto_file.game.dragon {
  /// <summary>Wish state of one wish type.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SupplicationInfo")]
  public class SupplicationInfo : global::ProtoBuf.IExtensible {
    public SupplicationInfo() {}

    private int _stype = default(int);
    /// <summary>
    /// Field 1, varint; 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int stype {
      get { return _stype; }
      set { _stype = value; }
    }

    private int _surplus_times = default(int);
    /// <summary>
    /// Field 3 in this class; 0 is not written and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"surplus_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int surplus_times {
      get { return _surplus_times; }
      set { _surplus_times = value; }
    }

    private int _cd_time = default(int);
    /// <summary>
    /// cd_time is a plain int and its unit is not fixed here; 0 is the default and is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cd_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int cd_time {
      get { return _cd_time; }
      set { _cd_time = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
