/*
 * Sends a single required copyid, with the same field name and tag number as
 * AwardListResponse.copyid.
 */
namespace proto_file.game.dragon {

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScorebuyRequest")]
  public class ScorebuyRequest : global::ProtoBuf.IExtensible {
    public ScorebuyRequest() {}
    
    /// <summary>
    /// Required: written even when it is 0.
    /// </summary>
    private int _copyid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int copyid {
      get { return _copyid; }
      set { _copyid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
