/*
 * Sends one equipment operation as four optional varint fields: a 64-bit unique_id and the int
 * role_id, type and target. A field that holds 0 is left off the wire, so a reader cannot tell 0
 * from absent.
 */
namespace proto_file.game.dragon {
  /// <summary>Equipment operation (protocol 11302).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipOperateRequest")]
  public class EquipOperateRequest : global::ProtoBuf.IExtensible {
    public EquipOperateRequest() {}

    /// <summary>
    /// Field 1 is a long written as a plain varint. The value 300 takes two bytes, while a negative
    /// value takes ten.
    /// </summary>
    private long _unique_id = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unique_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long unique_id {
      get { return _unique_id; }
      set { _unique_id = value; }
    }

    /// <summary>
    /// role_id is an int, unlike unique_id, so values outside the int range cannot be carried in
    /// this field.
    /// </summary>
    private int _role_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int role_id {
      get { return _role_id; }
      set { _role_id = value; }
    }

    /// <summary>
    /// type and target accept any int, and this contract gives their values no meaning. A value of
    /// 0 is never sent.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }

    private int _target = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int target {
      get { return _target; }
      set { _target = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
