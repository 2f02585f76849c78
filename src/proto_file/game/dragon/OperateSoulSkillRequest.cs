/*
 * Holds three optional integers as protobuf fields 1 to 3 for protobuf-net to encode and decode.
 * protobuf-net does not write a value equal to its declared default of 0, and it reads a missing
 * field back as 0. The field numbers in the ProtoMember attributes, not the property names, decide
 * whether two sides of the wire match.
 */
namespace proto_file.game.dragon {
  /// <summary>Soul skill operation (protocol 11203); type 1 = set, 2 = remove.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OperateSoulSkillRequest")]
  public class OperateSoulSkillRequest : global::ProtoBuf.IExtensible {
    public OperateSoulSkillRequest() {}

    private int _dragon_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dragon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int dragon_id {
      get { return _dragon_id; }
      set { _dragon_id = value; }
    }

    private int _soulskill_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"soulskill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int soulskill_id {
      get { return _soulskill_id; }
      set { _soulskill_id = value; }
    }

    private int _type = default(int);
    /// <summary>
    /// A type of 0 is the default and is not sent, so the receiver cannot tell it from a missing
    /// field; type 2, for example, is written as the two bytes 0x18 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
