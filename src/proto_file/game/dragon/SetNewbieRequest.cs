/*
 * Sends one guide step number, newbieid, as varint field 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Newbie guide step (protocol 131).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SetNewbieRequest")]
  public class SetNewbieRequest : global::ProtoBuf.IExtensible {
    public SetNewbieRequest() {}

    private int _newbieid = default(int);
    /// <summary>
    /// A step id of 0 equals the default and is not written, so the receiver sees an empty message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newbieid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int newbieid {
      get { return _newbieid; }
      set { _newbieid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
