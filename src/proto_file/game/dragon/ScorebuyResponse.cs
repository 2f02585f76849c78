/*
 * Returns a list of AwardNode entries and one required StageInfo, using the same element types as
 * AwardListResponse.
 */
namespace proto_file.game.dragon {

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScorebuyResponse")]
  public class ScorebuyResponse : global::ProtoBuf.IExtensible {
    public ScorebuyResponse() {}
    
    /// <summary>
    /// This list has only a getter; decoded AwardNode messages are appended in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto_file.game.dragon.AwardNode> _awardnodelist = new global::System.Collections.Generic.List<proto_file.game.dragon.AwardNode>();
    [global::ProtoBuf.ProtoMember(1, Name=@"awardnodelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto_file.game.dragon.AwardNode> awardnodelist {
      get { return _awardnodelist; }
    }
  
    /// <summary>
    /// There is no initializer, so it stays null until it is assigned or decoded from tag 2.
    /// </summary>
    private proto_file.game.dragon.StageInfo _stage;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"stage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public proto_file.game.dragon.StageInfo stage {
      get { return _stage; }
      set { _stage = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
