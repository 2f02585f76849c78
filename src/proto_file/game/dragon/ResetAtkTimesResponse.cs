/*
 * Returns one StageInfo as a required nested message under tag 1.
 */
namespace proto_file.game.dragon {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResetAtkTimesResponse")]
  public class ResetAtkTimesResponse : global::ProtoBuf.IExtensible {
    public ResetAtkTimesResponse() {}
    
    /// <summary>
    /// Starts as null and is replaced by a decoded StageInfo when tag 1 is read.
    /// </summary>
    private proto_file.game.dragon.StageInfo _stage = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"stage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public proto_file.game.dragon.StageInfo stage {
      get { return _stage; }
      set { _stage = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
