/*
 * Sends a single varint integer num under tag 1 to claim a sign-in award.
 */
namespace proto_file.game.dragon {
  /// <summary>Sign-in award claim (protocol 11103).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DrawSigninAwardReuest")]
  public class DrawSigninAwardReuest : global::ProtoBuf.IExtensible {
    public DrawSigninAwardReuest() {}

    private int _num = default(int);
    /// <summary>
    /// A num of 0 matches the DefaultValue and is omitted. The message then encodes to zero bytes,
    /// and the receiver reads 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int num {
      get { return _num; }
      set { _num = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
