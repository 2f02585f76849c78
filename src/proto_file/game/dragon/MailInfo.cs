/*
 * Describes one mail with eight optional fields. These are an id pair, title and text, sender
 * name, send time, a list of attached ItemInfo entries and a read flag. Scalars start as empty
 * strings, zero or false, each matching its DefaultValue, so unset fields are skipped on write.
 * MailsResponse holds these in two lists.
 */
namespace proto_file.game.dragon {
  /// <summary>One mail.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailInfo")]
  public class MailInfo : global::ProtoBuf.IExtensible {
    public MailInfo() {}

    /// <summary>
    /// uuid is a string while mail_id is an int. Both are carried, in fields 1 and 2, and neither
    /// is derived from the other here.
    /// </summary>
    private string _uuid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string uuid {
      get { return _uuid; }
      set { _uuid = value; }
    }

    private int _mail_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int mail_id {
      get { return _mail_id; }
      set { _mail_id = value; }
    }

    private string _title = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string title {
      get { return _title; }
      set { _title = value; }
    }

    private string _text = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string text {
      get { return _text; }
      set { _text = value; }
    }

    private string _from_name = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"from_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string from_name {
      get { return _from_name; }
      set { _from_name = value; }
    }

    /// <summary>
    /// send_time is carried as a string, so any date parsing or ordering is done by the caller.
    /// </summary>
    private string _send_time = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"send_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string send_time {
      get { return _send_time; }
      set { _send_time = value; }
    }

    /// <summary>
    /// Attached items go under field 7 in list order. The list is never null and may be empty when
    /// a mail has no attachments.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ItemInfo> _items = new global::System.Collections.Generic.List<ItemInfo>();
    [global::ProtoBuf.ProtoMember(7, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemInfo> items {
      get { return _items; }
    }

    /// <summary>
    /// is_read starts false. Only a read mail writes field 8.
    /// </summary>
    private bool _is_read = default(bool);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"is_read", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool is_read {
      get { return _is_read; }
      set { _is_read = value; }
    }

    /// <summary>
    /// The extension slot is filled lazily on request. It holds unknown fields so that they are
    /// preserved when the mail is encoded again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
