/*
 * Replies to a dragon operation with an int second_drgaon_id, and an optional DragonInfo that is
 * null when absent. It also carries an int fondle_exp and a repeated list of AwardNode entries,
 * numbered 1 to 4. Zero ints and an empty list are skipped on write.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to OperateDragonRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OperateDragonResponse")]
  public class OperateDragonResponse : global::ProtoBuf.IExtensible {
    public OperateDragonResponse() {}

    /// <summary>
    /// second_drgaon_id keeps its name as written. The wire uses the Name and the number 1, so
    /// renaming the property alone does not change the encoding.
    /// </summary>
    private int _second_drgaon_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"second_drgaon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int second_drgaon_id {
      get { return _second_drgaon_id; }
      set { _second_drgaon_id = value; }
    }

    /// <summary>
    /// dragon_info starts null and stays null when field 2 is missing. Callers must test it before
    /// use.
    /// </summary>
    private DragonInfo _dragon_info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dragon_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public DragonInfo dragon_info {
      get { return _dragon_info; }
      set { _dragon_info = value; }
    }

    private int _fondle_exp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fondle_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int fondle_exp {
      get { return _fondle_exp; }
      set { _fondle_exp = value; }
    }

    /// <summary>
    /// AwardNode entries are added in the order received. The list is never null and is empty when
    /// no award is sent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardNode> _itemlist = new global::System.Collections.Generic.List<AwardNode>();
    [global::ProtoBuf.ProtoMember(4, Name=@"itemlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardNode> itemlist {
      get { return _itemlist; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
