/*
 * Carries two separate lists of MailInfo, in fields 1 and 2, plus one int count in field 3. Both
 * lists use the same message type, and only the field number tells them apart on the wire.
 */
namespace proto_file.game.dragon {
  /// <summary>Mail lists (protocol 12201; also sent empty as its request).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailsResponse")]
  public class MailsResponse : global::ProtoBuf.IExtensible {
    public MailsResponse() {}

    /// <summary>
    /// Entries decoded under field 1 land here, and those under field 2 land in friend_mails.
    /// Swapping the numbers would put each mail in the other list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MailInfo> _sys_mails = new global::System.Collections.Generic.List<MailInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"sys_mails", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MailInfo> sys_mails {
      get { return _sys_mails; }
    }

    private readonly global::System.Collections.Generic.List<MailInfo> _friend_mails = new global::System.Collections.Generic.List<MailInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"friend_mails", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MailInfo> friend_mails {
      get { return _friend_mails; }
    }

    /// <summary>
    /// physical_times is a plain int. A value of 0 is its default and is not written.
    /// </summary>
    private int _physical_times = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"physical_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int physical_times {
      get { return _physical_times; }
      set { _physical_times = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
