/*
 * Returns the wish state as a repeated SupplicationInfo list in field 1, one submessage per entry
 * in wire order.
 */
namespace proto_file.game.dragon {
  /// <summary>Wish state (protocol 12311).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetSupplicationInfoResponse")]
  public class GetSupplicationInfoResponse : global::ProtoBuf.IExtensible {
    public GetSupplicationInfoResponse() {}

    /// <summary>
    /// The list has a getter only and is appended to on read. With no entries, the message
    /// serializes to zero bytes unless extension data is held.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SupplicationInfo> _supplication_info = new global::System.Collections.Generic.List<SupplicationInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"supplication_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SupplicationInfo> supplication_info {
      get { return _supplication_info; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
