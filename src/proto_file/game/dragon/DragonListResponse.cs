/*
 * Returns the player's dragons as a repeated DragonInfo field under tag 2, plus a varint integer
 * second_drgaon_id under tag 1.
 */
namespace proto_file.game.dragon {
  /// <summary>Dragon list (protocol 11201; also sent empty as its request).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DragonListResponse")]
  public class DragonListResponse : global::ProtoBuf.IExtensible {
    public DragonListResponse() {}

    private int _second_drgaon_id = default(int);
    /// <summary>
    /// A 0 here is not written, so readers get 0 whenever the sender left this field at its
    /// default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"second_drgaon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int second_drgaon_id {
      get { return _second_drgaon_id; }
      set { _second_drgaon_id = value; }
    }

    /// <summary>
    /// Each DragonInfo is a length-delimited record under tag 2. An empty list writes nothing, and
    /// the getter still returns an empty list rather than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DragonInfo> _dragon_list = new global::System.Collections.Generic.List<DragonInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"dragon_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DragonInfo> dragon_list {
      get { return _dragon_list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
