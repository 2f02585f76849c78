/*
 * Returns one ranking: the rtype it refers to, a list of world entries and the caller's own entry,
 * all of type RankingInfo.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to GetRankingRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRankingResponse")]
  public class GetRankingResponse : global::ProtoBuf.IExtensible {
    public GetRankingResponse() {}

    /// <summary>
    /// rtype is field 1, as in the request, so a reply can be matched to the type that was asked
    /// for. A value of 0 is not written.
    /// </summary>
    private int _rtype = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int rtype {
      get { return _rtype; }
      set { _rtype = value; }
    }

    /// <summary>
    /// worldrankinfo keeps entries in wire order and is filled in place on read. An empty list adds
    /// no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RankingInfo> _worldrankinfo = new global::System.Collections.Generic.List<RankingInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"worldrankinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RankingInfo> worldrankinfo {
      get { return _worldrankinfo; }
    }

    /// <summary>
    /// myrankinfo stays null when field 3 is absent, so code reading it must handle null.
    /// </summary>
    private RankingInfo _myrankinfo = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myrankinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public RankingInfo myrankinfo {
      get { return _myrankinfo; }
      set { _myrankinfo = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
