/*
 * Asks for one ranking, selected by rtype, which is the only field.
 */
namespace proto_file.game.dragon {
  /// <summary>Ranking request (protocol 12301).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRankingRequest")]
  public class GetRankingRequest : global::ProtoBuf.IExtensible {
    public GetRankingRequest() {}

    /// <summary>
    /// An rtype of 0 is not written, so a request for type 0 is zero bytes long, and any protobuf
    /// reader gets the default 0 either way. Any other value goes out after tag byte 0x08.
    /// </summary>
    private int _rtype = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int rtype {
      get { return _rtype; }
      set { _rtype = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
