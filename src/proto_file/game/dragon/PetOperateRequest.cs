/*
 * Targets one pet by a 64-bit decid and an integer operation type, and adds two repeated inputs: a
 * list of 64-bit ids and a list of PetFood entries. This class does not check type against the
 * lists. Both lists start empty and are sent only when they hold elements.
 */
namespace proto_file.game.dragon {
  /// <summary>Pet operation (protocol 12403).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetOperateRequest")]
  public class PetOperateRequest : global::ProtoBuf.IExtensible {
    public PetOperateRequest() {}

    /// <summary>
    /// decid 0 is the default and is skipped on write, so the reader sees 0 whether it was set to 0
    /// or never set.
    /// </summary>
    private long _decid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"decid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long decid {
      get { return _decid; }
      set { _decid = value; }
    }

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }

    private readonly global::System.Collections.Generic.List<long> _srcid = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(3, Name=@"srcid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> srcid {
      get { return _srcid; }
    }

    /// <summary>
    /// Each PetFood is written as a separate length-prefixed entry under field 4, tag 0x22, and
    /// duplicates are kept as separate entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PetFood> _foodlist = new global::System.Collections.Generic.List<PetFood>();
    [global::ProtoBuf.ProtoMember(4, Name=@"foodlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PetFood> foodlist {
      get { return _foodlist; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
