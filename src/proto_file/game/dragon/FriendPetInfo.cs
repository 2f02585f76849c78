/*
 * Carries a friend's pets and their battle attributes as two independent repeated fields, pet in
 * field 1 and pet_battle_attr in field 2.
 */
namespace proto_file.game.dragon {
  /// <summary>Pets of a friend.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendPetInfo")]
  public class FriendPetInfo : global::ProtoBuf.IExtensible {
    public FriendPetInfo() {}

    private readonly global::System.Collections.Generic.List<PetNode> _pet = new global::System.Collections.Generic.List<PetNode>();
    [global::ProtoBuf.ProtoMember(1, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PetNode> pet {
      get { return _pet; }
    }

    /// <summary>
    /// Nothing here links an attribute entry to a pet entry. The two lists may differ in length,
    /// and any pairing by index is left to the reader.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BattleAttr> _pet_battle_attr = new global::System.Collections.Generic.List<BattleAttr>();
    [global::ProtoBuf.ProtoMember(2, Name=@"pet_battle_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BattleAttr> pet_battle_attr {
      get { return _pet_battle_attr; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
