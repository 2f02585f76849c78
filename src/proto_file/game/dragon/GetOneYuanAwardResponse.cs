/*
 * Reports an int success flag in field 1 and the granted awards as a repeated AwardNode list in
 * field 2.
 */
namespace proto_file.game.dragon {
  /// <summary>One-yuan award (protocol 12346).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetOneYuanAwardResponse")]
  public class GetOneYuanAwardResponse : global::ProtoBuf.IExtensible {
    public GetOneYuanAwardResponse() {}

    /// <summary>
    /// is_success is an int and is left out at 0, so an absent field reads as 0. Which nonzero
    /// values mean success is not defined here.
    /// </summary>
    private int _is_success = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_success", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int is_success {
      get { return _is_success; }
      set { _is_success = value; }
    }

    /// <summary>
    /// awards may be empty whatever is_success holds, since nothing in this contract links the two
    /// fields.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardNode> _awards = new global::System.Collections.Generic.List<AwardNode>();
    [global::ProtoBuf.ProtoMember(2, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardNode> awards {
      get { return _awards; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
