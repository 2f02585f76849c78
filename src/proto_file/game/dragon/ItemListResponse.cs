/*
 * Carries the owned items as a repeated Item field numbered 1, with no other data.
 */
namespace proto_file.game.dragon {
  /// <summary>Items owned.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemListResponse")]
  public class ItemListResponse : global::ProtoBuf.IExtensible {
    public ItemListResponse() {}

    /// <summary>
    /// The list is readonly and has no setter, so it is never null. Decoding adds entries to this
    /// existing list, so decoding into a reused instance appends to what is already there. Fill it
    /// with Add.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Item> _ownitemlist = new global::System.Collections.Generic.List<Item>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ownitemlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Item> ownitemlist {
      get { return _ownitemlist; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
