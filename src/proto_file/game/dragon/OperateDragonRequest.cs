/*
 * Sends a dragon operation with two ints, dragon_id and type, then a repeated DragonFood list. It
 * ends with two more ints, count and itemid, numbered 4 and 5. Fields left at zero and an empty
 * food_list are skipped on write, so a request carries only what the caller sets.
 * OperateDragonResponse is the reply.
 */
namespace proto_file.game.dragon {
  /// <summary>Dragon operation (protocol 11202).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OperateDragonRequest")]
  public class OperateDragonRequest : global::ProtoBuf.IExtensible {
    public OperateDragonRequest() {}

    private int _dragon_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dragon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int dragon_id {
      get { return _dragon_id; }
      set { _dragon_id = value; }
    }

    /// <summary>
    /// type is a plain int. No check or mapping of its values happens in this class.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// DragonFood entries go out in list order under field 3. The list is never null, and entries
    /// are added with Add.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DragonFood> _food_list = new global::System.Collections.Generic.List<DragonFood>();
    [global::ProtoBuf.ProtoMember(3, Name=@"food_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DragonFood> food_list {
      get { return _food_list; }
    }

    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }

    /// <summary>
    /// itemid is an int here, while Item.itemid is a string. A value taken from Item must be
    /// converted by the caller first.
    /// </summary>
    private int _itemid = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int itemid {
      get { return _itemid; }
      set { _itemid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
