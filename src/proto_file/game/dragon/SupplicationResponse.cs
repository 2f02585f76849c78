/*
 * Returns a wish draw: the stype, two award lists, and the updated cooldown and remaining count,
 * in fields 1 to 5. The two lists are separate repeated fields, so items decoded for one never go
 * into the other.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to SupplicationRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SupplicationResponse")]
  public class SupplicationResponse : global::ProtoBuf.IExtensible {
    public SupplicationResponse() {}

    private int _stype = default(int);
    /// <summary>
    /// Field 1, varint; 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int stype {
      get { return _stype; }
      set { _stype = value; }
    }

    /// <summary>
    /// Field 2, readonly and never null; decoded AwardNode items are appended, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardNode> _itemlist = new global::System.Collections.Generic.List<AwardNode>();
    [global::ProtoBuf.ProtoMember(2, Name=@"itemlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardNode> itemlist {
      get { return _itemlist; }
    }

    /// <summary>
    /// Field 3, kept apart from itemlist with the same list rules.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardNode> _mustitem = new global::System.Collections.Generic.List<AwardNode>();
    [global::ProtoBuf.ProtoMember(3, Name=@"mustitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardNode> mustitem {
      get { return _mustitem; }
    }

    private int _cd_time = default(int);
    /// <summary>
    /// Field 4 here, while SupplicationInfo keeps cd_time at field 3, so code copying between the
    /// two classes must go by name, not by number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cd_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int cd_time {
      get { return _cd_time; }
      set { _cd_time = value; }
    }

    private int _surplus_times = default(int);
    /// <summary>
    /// Field 5 here but field 2 in SupplicationInfo; 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"surplus_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int surplus_times {
      get { return _surplus_times; }
      set { _surplus_times = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
