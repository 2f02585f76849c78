/*
 * Reports, for one act_id in field 1, the number left_day in field 2, as two plain ints.
 */
namespace proto_file.game.dragon {
  /// <summary>Days left on a month card.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonthCardInfo")]
  public class MonthCardInfo : global::ProtoBuf.IExtensible {
    public MonthCardInfo() {}

    private int _act_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"act_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int act_id {
      get { return _act_id; }
      set { _act_id = value; }
    }

    /// <summary>
    /// left_day is stored as given. A value of 0 is not written, so an absent field and zero days
    /// read the same.
    /// </summary>
    private int _left_day = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int left_day {
      get { return _left_day; }
      set { _left_day = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
