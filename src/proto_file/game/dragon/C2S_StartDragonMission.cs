/*
 * Starts the dragon mission mission_id with the dragons listed in dragon_id_list. mission_id is a
 * varint under tag 1, and the list is a repeated, unpacked varint field under tag 2.
 */
namespace proto_file.game.dragon {
  /// <summary>Dragon mission start (protocol 22003).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_StartDragonMission")]
  public class C2S_StartDragonMission : global::ProtoBuf.IExtensible {
    public C2S_StartDragonMission() {}

    private int _mission_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mission_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int mission_id {
      get { return _mission_id; }
      set { _mission_id = value; }
    }

    /// <summary>
    /// Readonly with no setter, so fill it with Add. Reusing an instance for a second request keeps
    /// the earlier ids unless the list is cleared, and deserializing into an existing instance
    /// appends.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _dragon_id_list = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"dragon_id_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> dragon_id_list {
      get { return _dragon_id_list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
