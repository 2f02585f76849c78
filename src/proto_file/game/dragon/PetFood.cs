/*
 * Pairs an integer food id with an integer count. It is the element type of
 * PetOperateRequest.foodlist, where each entry is written as its own length-prefixed sub-message.
 */
namespace proto_file.game.dragon {
  /// <summary>Card used to feed a pet.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetFood")]
  public class PetFood : global::ProtoBuf.IExtensible {
    public PetFood() {}

    private int _foodid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"foodid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int foodid {
      get { return _foodid; }
      set { _foodid = value; }
    }

    /// <summary>
    /// A count of 0 is dropped on write, so an entry with count 0 arrives carrying only its foodid.
    /// </summary>
    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
