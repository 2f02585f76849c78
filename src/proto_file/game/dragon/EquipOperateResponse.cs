/*
 * Returns equipment entries after an operation. It uses the same field-1 repeated EquipBaseInfo_tx
 * layout as EquipListResponse, so entry handling can be shared between the two.
 */
namespace proto_file.game.dragon {
  /// <summary>Reply to EquipOperateRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipOperateResponse")]
  public class EquipOperateResponse : global::ProtoBuf.IExtensible {
    public EquipOperateResponse() {}

    /// <summary>
    /// The list has a getter only and is filled in place on read. An empty list writes nothing, so
    /// an empty reply is zero bytes unless extension data is held.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EquipBaseInfo_tx> _equip = new global::System.Collections.Generic.List<EquipBaseInfo_tx>();
    [global::ProtoBuf.ProtoMember(1, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EquipBaseInfo_tx> equip {
      get { return _equip; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
