/*
 * Describes one corps as a protobuf-net message of eight optional fields. corps_id, corps_name and
 * corps_icon are strings under tags 1 to 3. max_people, now_people and limit_level are varint
 * integers under tags 4 to 6. caption is a string under tag 7 and is_apply is a flag under tag 8.
 * Each property is a plain get/set over its backing field, and any field equal to its DefaultValue
 * is left off the wire.
 */
namespace proto_file.game.dragon {
  /// <summary>One corps in a list.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CorpsInfo")]
  public class CorpsInfo : global::ProtoBuf.IExtensible {
    public CorpsInfo() {}

    /// <summary>
    /// corps_id is a string, not a number. It starts as "" so a fresh instance never returns null,
    /// and an empty id equals the DefaultValue and is not written.
    /// </summary>
    private string _corps_id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"corps_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string corps_id {
      get { return _corps_id; }
      set { _corps_id = value; }
    }

    private string _corps_name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"corps_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string corps_name {
      get { return _corps_name; }
      set { _corps_name = value; }
    }

    private string _corps_icon = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"corps_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string corps_icon {
      get { return _corps_icon; }
      set { _corps_icon = value; }
    }

    private int _max_people = default(int);
    /// <summary>
    /// Nothing in this class relates now_people to max_people. Each is set and serialized on its
    /// own, so any bound between them lies outside this message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_people", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int max_people {
      get { return _max_people; }
      set { _max_people = value; }
    }

    private int _now_people = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"now_people", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int now_people {
      get { return _now_people; }
      set { _now_people = value; }
    }

    private int _limit_level = default(int);
    /// <summary>
    /// limit_level of 0 is omitted on write, so a reader gets 0 both when it was sent as 0 and when
    /// it was never set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"limit_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int limit_level {
      get { return _limit_level; }
      set { _limit_level = value; }
    }

    private string _caption = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"caption", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string caption {
      get { return _caption; }
      set { _caption = value; }
    }

    private bool _is_apply = default(bool);
    /// <summary>
    /// is_apply false matches the DefaultValue and is omitted, so a reader sees false both when it
    /// was sent false and when the field was absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"is_apply", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool is_apply {
      get { return _is_apply; }
      set { _is_apply = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
