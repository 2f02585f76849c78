/*
 * Delivers the awards for a challenge stage: stage_id under tag 1 and a list of AwardNode messages
 * under tag 2. Each list element is serialized as a separate length-delimited record.
 */
namespace proto_file.game.dragon {
  /// <summary>Challenge award (protocol 11711).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChallengeAwardResponse")]
  public class ChallengeAwardResponse : global::ProtoBuf.IExtensible {
    public ChallengeAwardResponse() {}

    private int _stage_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stage_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int stage_id {
      get { return _stage_id; }
      set { _stage_id = value; }
    }

    /// <summary>
    /// Never null. When the reply carries no tag 2 records the list just stays empty, so callers
    /// can iterate it without a check.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardNode> _awardnodelist = new global::System.Collections.Generic.List<AwardNode>();
    [global::ProtoBuf.ProtoMember(2, Name=@"awardnodelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardNode> awardnodelist {
      get { return _awardnodelist; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
