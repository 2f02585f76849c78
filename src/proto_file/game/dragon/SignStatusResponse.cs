/*
 * Describes the sign-in state in four ints, fields 1 to 4. The first two match SignInResponse by
 * name, number and type; surplus_times and is_sign appear only here.
 */
namespace proto_file.game.dragon {
  /// <summary>Sign-in state (protocol 11101).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SignStatusResponse")]
  public class SignStatusResponse : global::ProtoBuf.IExtensible {
    public SignStatusResponse() {}

    private int _already_sign_days = default(int);
    /// <summary>
    /// Field 1, varint; a zero count is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"already_sign_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int already_sign_days {
      get { return _already_sign_days; }
      set { _already_sign_days = value; }
    }

    private int _continuous_sign_days = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"continuous_sign_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int continuous_sign_days {
      get { return _continuous_sign_days; }
      set { _continuous_sign_days = value; }
    }

    private int _surplus_times = default(int);
    /// <summary>
    /// Field 3, varint; 0 is the default and is omitted, so a reply without it gives 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"surplus_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int surplus_times {
      get { return _surplus_times; }
      set { _surplus_times = value; }
    }

    /// <summary>
    /// is_sign is an int, not a bool, so any integer can arrive; 0 is the default and is omitted.
    /// </summary>
    private int _is_sign = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_sign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int is_sign {
      get { return _is_sign; }
      set { _is_sign = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
