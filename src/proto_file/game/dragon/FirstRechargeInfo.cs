/*
 * Pairs a recharge id with an int flag. GetRechargeInfoResponse carries a list of these, one
 * submessage each.
 */
namespace proto_file.game.dragon {
  /// <summary>First-recharge flag of one recharge id.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FirstRechargeInfo")]
  public class FirstRechargeInfo : global::ProtoBuf.IExtensible {
    public FirstRechargeInfo() {}

    /// <summary>
    /// A recharge_id of 0 is not written, so an entry for id 0 with a 0 flag arrives as an empty
    /// message.
    /// </summary>
    private int _recharge_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"recharge_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int recharge_id {
      get { return _recharge_id; }
      set { _recharge_id = value; }
    }

    /// <summary>
    /// is_first is an int rather than a bool and is left out when 0. A missing field and an
    /// explicit 0 therefore read back the same, and any nonzero value round-trips exactly as sent.
    /// </summary>
    private int _is_first = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_first", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int is_first {
      get { return _is_first; }
      set { _is_first = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
