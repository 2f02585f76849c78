/*
 * Sends a stationed_id and a dragon_id, under tags 1 and 2, as two varint integers for the
 * expedition garrison request.
 */
namespace proto_file.game.dragon {
  /// <summary>Expedition garrison request.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_SetStationedInfo")]
  public class C2S_SetStationedInfo : global::ProtoBuf.IExtensible {
    public C2S_SetStationedInfo() {}

    private int _stationed_id = default(int);
    /// <summary>
    /// Both ids start at 0, and a 0 is omitted on write. The receiver therefore sees a zero id and
    /// a missing one the same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stationed_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int stationed_id {
      get { return _stationed_id; }
      set { _stationed_id = value; }
    }

    private int _dragon_id = default(int);
    /// <summary>
    /// A dragon_id of 12 encodes as 0x10 0x0C, since tag 2 shifted left three bits is 0x10.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dragon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int dragon_id {
      get { return _dragon_id; }
      set { _dragon_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
