/*
 * Returns one friend's full detail. It has role_id and friend_uid as varints, three repeated lists
 * for dragons, equipment and role attributes, and two optional nested messages for pets and other
 * data. The nested FriendPetInfo and FriendOtherInfo are written as length-delimited submessages
 * in fields 6 and 7, using their own field layouts inside.
 */
namespace proto_file.game.dragon {
  /// <summary>Friend detail.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetFriendInfoResponse")]
  public class GetFriendInfoResponse : global::ProtoBuf.IExtensible {
    public GetFriendInfoResponse() {}

    private int _role_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int role_id {
      get { return _role_id; }
      set { _role_id = value; }
    }

    /// <summary>
    /// role_id and friend_uid are each left out at 0. Here friend_uid is field 2, whereas the
    /// request puts it in field 1.
    /// </summary>
    private long _friend_uid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"friend_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long friend_uid {
      get { return _friend_uid; }
      set { _friend_uid = value; }
    }

    /// <summary>
    /// The three lists have getters only and are filled in place on read. Each entry is its own
    /// length-delimited submessage, and an empty list adds no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FriendDragonInfo> _dragon_info = new global::System.Collections.Generic.List<FriendDragonInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"dragon_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendDragonInfo> dragon_info {
      get { return _dragon_info; }
    }

    private readonly global::System.Collections.Generic.List<EquipBaseInfo_tx> _equip_info = new global::System.Collections.Generic.List<EquipBaseInfo_tx>();
    [global::ProtoBuf.ProtoMember(4, Name=@"equip_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EquipBaseInfo_tx> equip_info {
      get { return _equip_info; }
    }

    /// <summary>
    /// role_battle_attr uses the same BattleAttr type as the per-dragon and pet attribute lists,
    /// but it sits at the top level, apart from them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BattleAttr> _role_battle_attr = new global::System.Collections.Generic.List<BattleAttr>();
    [global::ProtoBuf.ProtoMember(5, Name=@"role_battle_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BattleAttr> role_battle_attr {
      get { return _role_battle_attr; }
    }

    /// <summary>
    /// pet_info defaults to null and is not written while null. After reading, it stays null unless
    /// field 6 was present, so callers must check it before use.
    /// </summary>
    private FriendPetInfo _pet_info = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pet_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public FriendPetInfo pet_info {
      get { return _pet_info; }
      set { _pet_info = value; }
    }

    /// <summary>
    /// other_info follows the same rule: it is null when field 7 is absent, and setting it to null
    /// drops it from the output.
    /// </summary>
    private FriendOtherInfo _other_info = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"other_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public FriendOtherInfo other_info {
      get { return _other_info; }
      set { _other_info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
