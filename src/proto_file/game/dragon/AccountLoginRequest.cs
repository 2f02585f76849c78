/*
 * Message body sent to the account server, serialized by protobuf-net from the ProtoMember tags.
 * Account and password go as strings under tags 1 and 2, and the login-or-register switch goes as
 * a varint under tag 3.
 */
namespace proto_file.game.dragon {
  /// <summary>Account-server login or register (protocol 1003); type 2 = login, 1 = register.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AccountLoginRequest")]
  public class AccountLoginRequest : global::ProtoBuf.IExtensible {
    public AccountLoginRequest() {}

    private string _account = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string account {
      get { return _account; }
      set { _account = value; }
    }

    private string _password = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string password {
      get { return _password; }
      set { _password = value; }
    }

    /// <summary>
    /// Left at 0, type equals its DefaultValue, so protobuf-net does not write it and the message
    /// carries neither 2 nor 1.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// Holds fields under tags this class does not declare; protobuf-net keeps them on read so they
    /// survive re-serialization, and it is created only when GetExtensionObject is called with
    /// createIfMissing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
