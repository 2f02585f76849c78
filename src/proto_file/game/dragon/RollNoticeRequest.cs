/*
 * Sends one optional integer, roll_time, as field 1. A roll_time of 0 is not written, so the
 * request then carries no declared field and the reader sees 0.
 */
namespace proto_file.game.dragon {
  /// <summary>Rolling notice request (protocol 1005).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RollNoticeRequest")]
  public class RollNoticeRequest : global::ProtoBuf.IExtensible {
    public RollNoticeRequest() {}

    private int _roll_time = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roll_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int roll_time {
      get { return _roll_time; }
      set { _roll_time = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
