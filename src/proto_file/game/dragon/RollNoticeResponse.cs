/*
 * Returns an integer status, an integer roll_time and a roll_text string as fields 1 to 3.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to RollNoticeRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RollNoticeResponse")]
  public class RollNoticeResponse : global::ProtoBuf.IExtensible {
    public RollNoticeResponse() {}

    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int status {
      get { return _status; }
      set { _status = value; }
    }

    /// <summary>
    /// roll_time is field 2 here but field 1 in RollNoticeRequest, so the value must be copied by
    /// property, not by field number.
    /// </summary>
    private int _roll_time = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roll_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int roll_time {
      get { return _roll_time; }
      set { _roll_time = value; }
    }

    /// <summary>
    /// roll_text starts as the empty string; an empty text is not sent, and a message without field
    /// 3 decodes to "" rather than null.
    /// </summary>
    private string _roll_text = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roll_text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string roll_text {
      get { return _roll_text; }
      set { _roll_text = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
