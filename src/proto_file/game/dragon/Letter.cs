/*
 * Represents one entry of LettersResponse.letters with seven optional fields numbered 1 to 7.
 * Strings start empty, and numbers and the flag start at zero or false. Each of these starting
 * values matches its DefaultValue, so fields left unset are skipped on write and come back with
 * the same values on read.
 */
namespace proto_file.game.dragon {
  /// <summary>One letter of LettersResponse.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Letter")]
  public class Letter : global::ProtoBuf.IExtensible {
    public Letter() {}

    private int _letterid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"letterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int letterid {
      get { return _letterid; }
      set { _letterid = value; }
    }

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// sender is a 64-bit long, unlike the int letterid and type, so it can hold values beyond the
    /// int range. With TwosComplement it is still a plain varint.
    /// </summary>
    private long _sender = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long sender {
      get { return _sender; }
      set { _sender = value; }
    }

    /// <summary>
    /// The setter stores whatever it is given. Assigning null replaces the empty default.
    /// </summary>
    private string _title = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string title {
      get { return _title; }
      set { _title = value; }
    }

    private string _summary = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"summary", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string summary {
      get { return _summary; }
      set { _summary = value; }
    }

    private string _icon = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string icon {
      get { return _icon; }
      set { _icon = value; }
    }

    /// <summary>
    /// false is the default and is not written, so only a true isread appears on the wire.
    /// </summary>
    private bool _isread = default(bool);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isread", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool isread {
      get { return _isread; }
      set { _isread = value; }
    }

    /// <summary>
    /// GetExtensionObject fills this lazily. Unknown fields from a newer peer are kept here instead
    /// of being dropped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
