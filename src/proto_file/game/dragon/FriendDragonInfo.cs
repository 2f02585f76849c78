/*
 * Describes one dragon in a friend's detail: four optional int fields followed by a repeated
 * BattleAttr list in field 5. GetFriendInfoResponse holds these in its dragon_info list, one
 * submessage per dragon.
 */
namespace proto_file.game.dragon {
  /// <summary>Dragon of a friend.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendDragonInfo")]
  public class FriendDragonInfo : global::ProtoBuf.IExtensible {
    public FriendDragonInfo() {}

    /// <summary>
    /// Each of the four ints is written only when nonzero. For example, id 0 with level 5
    /// serializes as field 2 alone: tag 0x10, then 0x05.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id {
      get { return _id; }
      set { _id = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }

    private int _stars = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int stars {
      get { return _stars; }
      set { _stars = value; }
    }

    private int _quality = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int quality {
      get { return _quality; }
      set { _quality = value; }
    }

    /// <summary>
    /// The attribute list belongs to this dragon only. It is filled in place on read, keeps entries
    /// in wire order and allows duplicates.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BattleAttr> _dragon_battle_attr = new global::System.Collections.Generic.List<BattleAttr>();
    [global::ProtoBuf.ProtoMember(5, Name=@"dragon_battle_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BattleAttr> dragon_battle_attr {
      get { return _dragon_battle_attr; }
    }

    /// <summary>
    /// Fields read from the wire that this contract does not declare are stored here and written
    /// back out, so a relayed message keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
