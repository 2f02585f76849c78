/*
 * Returns the friend list as repeated FriendsInfo submessages in field 1, kept in wire order.
 */
namespace proto_file.game.dragon {
  /// <summary>Friend list (protocol 12324).</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetFriendListResponse")]
  public class GetFriendListResponse : global::ProtoBuf.IExtensible {
    public GetFriendListResponse() {}

    /// <summary>
    /// The list is filled in place on read. Decoding into an instance that already holds friends
    /// appends to them, so each reply needs a fresh instance to keep lists from mixing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FriendsInfo> _friends_info = new global::System.Collections.Generic.List<FriendsInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"friends_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendsInfo> friends_info {
      get { return _friends_info; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
