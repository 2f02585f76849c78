/*
 * One timer in a TimeResponse: Type holds a TimeCode value and time a unix second; Timers fills it
 * with the current clock for TIME_TYPE_SERVER and with the second the running stamina recovery
 * began for TIME_TYPE_ENERGY_RECOVER_TIME.
 */
namespace proto_file.game.dragon {
  /// <summary>One timer of TimeResponse; Type is a TimeCode.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimeNode")]
  public class TimeNode : global::ProtoBuf.IExtensible {
    public TimeNode() {}

    private int _Type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int Type {
      get { return _Type; }
      set { _Type = value; }
    }

    /// <summary>
    /// A zero time is the DefaultValue and is left off the wire; Timers adds no energy node while
    /// the recovery start is 0.
    /// </summary>
    private int _time = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int time {
      get { return _time; }
      set { _time = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
