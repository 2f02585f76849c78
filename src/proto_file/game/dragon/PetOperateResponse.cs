/*
 * Returns the resulting pet as an optional nested PetNode in field 1 and a repeated list of 64-bit
 * ids in field 2.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to PetOperateRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetOperateResponse")]
  public class PetOperateResponse : global::ProtoBuf.IExtensible {
    public PetOperateResponse() {}

    /// <summary>
    /// pet stays null when field 1 is absent, so callers must check it before reading the node's
    /// fields.
    /// </summary>
    private PetNode _pet = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public PetNode pet {
      get { return _pet; }
      set { _pet = value; }
    }

    /// <summary>
    /// Has the same shape as PetOperateRequest.srcid, a repeated unpacked 64-bit integer, but sits
    /// under field number 2 instead of 3.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _srcid = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(2, Name=@"srcid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> srcid {
      get { return _srcid; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
