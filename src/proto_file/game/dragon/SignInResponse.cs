/*
 * Returns the sign-in result: two day counts, the stype sent back, and the awards, in fields 1 to
 * 4. Fields 1 and 2 have the same names, numbers and types as in SignStatusResponse, so code that
 * reads the day counts can treat both replies alike.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to SignInRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SignInResponse")]
  public class SignInResponse : global::ProtoBuf.IExtensible {
    public SignInResponse() {}

    private int _already_sign_days = default(int);
    /// <summary>
    /// Field 1, varint; zero is omitted when sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"already_sign_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int already_sign_days {
      get { return _already_sign_days; }
      set { _already_sign_days = value; }
    }

    private int _continuous_sign_days = default(int);
    /// <summary>
    /// Field 2; same default rule as field 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"continuous_sign_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int continuous_sign_days {
      get { return _continuous_sign_days; }
      set { _continuous_sign_days = value; }
    }

    private int _stype = default(int);
    /// <summary>
    /// stype sits at field 3 here but at field 1 in SignInRequest, so neither class can be decoded
    /// in place of the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int stype {
      get { return _stype; }
      set { _stype = value; }
    }

    /// <summary>
    /// Readonly list that is never null; decoding appends each AwardNode, and an empty list writes
    /// nothing for field 4.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardNode> _awards = new global::System.Collections.Generic.List<AwardNode>();
    [global::ProtoBuf.ProtoMember(4, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardNode> awards {
      get { return _awards; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
