/*
 * Describes one dragon mission. id, status and left_time are varint integers under tags 1 to 3,
 * the dragon ids are an unpacked repeated integer field under tag 4, and show is a flag under tag
 * 5. Unset scalars stay at 0 or false and are left out when written.
 */
namespace proto_file.game.dragon {
  /// <summary>One dragon mission.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DragonMissionInfo")]
  public class DragonMissionInfo : global::ProtoBuf.IExtensible {
    public DragonMissionInfo() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id {
      get { return _id; }
      set { _id = value; }
    }

    private int _status = default(int);
    /// <summary>
    /// status is a bare integer, and this class defines no named values for it. A status of 0 is
    /// not serialized, so 0 is what a reader gets when the sender left it unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int status {
      get { return _status; }
      set { _status = value; }
    }

    private int _left_time = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int left_time {
      get { return _left_time; }
      set { _left_time = value; }
    }

    private readonly global::System.Collections.Generic.List<int> _dragon_id_list = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Unpacked, so ids [2, 5, 9] become three separate entries, 0x20 0x02, 0x20 0x05 and 0x20
    /// 0x09, where 0x20 is tag 4 shifted left three bits. The readonly list appends on
    /// deserialization and is never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"dragon_id_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> dragon_id_list {
      get { return _dragon_id_list; }
    }

    private bool _show = default(bool);
    /// <summary>
    /// show false is omitted and reads back as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"show", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool show {
      get { return _show; }
      set { _show = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
