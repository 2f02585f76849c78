/*
 * Timer kinds as wire ints; the Timers handler for 12901 answers a request Type of -1 or 0 with
 * the server clock and -1 or 1 with the stamina recovery start, and adds no node for the other
 * codes.
 */
namespace proto_file.game.dragon {
  /// <summary>Timer types of TimeRequest.Type and TimeNode.Type; a request with -1 asks for all.</summary>
  [global::ProtoBuf.ProtoContract(Name=@"TimeCode")]
  public enum TimeCode {
    [global::ProtoBuf.ProtoEnum(Name=@"TIME_TYPE_SERVER")]
    TIME_TYPE_SERVER = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"TIME_TYPE_ENERGY_RECOVER_TIME")]
    TIME_TYPE_ENERGY_RECOVER_TIME = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"TIME_TYPE_LOTTERY_TIME")]
    TIME_TYPE_LOTTERY_TIME = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"TIME_TYPE_POOL_LOTTERY_TIME")]
    TIME_TYPE_POOL_LOTTERY_TIME = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"TIME_TYPE_DINNER_REFRESH")]
    TIME_TYPE_DINNER_REFRESH = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"TIME_TYPE_LEGEND_REFRESH")]
    TIME_TYPE_LEGEND_REFRESH = 5,
  }
}
