/*
 * Protocol ids as read big-endian from head bytes 13 to 16 by GameServerHost.Serve and looked up
 * in the Handlers table; they run from 12901 to 12907, and CODE_SERVER_TIME is registered there by
 * AddAccount, to Timers.
 */
namespace proto_file.game.dragon {
  /// <summary>Protocol ids of the time, wish, letter and item requests.</summary>
  [global::ProtoBuf.ProtoContract(Name=@"proto_code")]
  public enum proto_code {
    [global::ProtoBuf.ProtoEnum(Name=@"CODE_SERVER_TIME")]
    CODE_SERVER_TIME = 12901,
    [global::ProtoBuf.ProtoEnum(Name=@"CODE_REQUEST_SUPPLCATION")]
    CODE_REQUEST_SUPPLCATION = 12902,
    [global::ProtoBuf.ProtoEnum(Name=@"CODE_LETTERS")]
    CODE_LETTERS = 12903,
    [global::ProtoBuf.ProtoEnum(Name=@"CODE_TEXT")]
    CODE_TEXT = 12904,
    [global::ProtoBuf.ProtoEnum(Name=@"CODE_ATTACHMENT")]
    CODE_ATTACHMENT = 12905,
    [global::ProtoBuf.ProtoEnum(Name=@"CODE_ITEM")]
    CODE_ITEM = 12906,
    [global::ProtoBuf.ProtoEnum(Name=@"CODE_SHOP_ITEM")]
    CODE_SHOP_ITEM = 12907,
  }
}
