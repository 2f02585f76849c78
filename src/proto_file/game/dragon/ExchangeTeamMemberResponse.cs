/*
 * Defines a protobuf-net response wrapping one nested PvpTeamInfo message, pvp_team, sent as a
 * length-delimited submessage in field 1.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name = @"ExchangeTeamMemberResponse")]
    public class ExchangeTeamMemberResponse : IExtensible
    {
        private PvpTeamInfo _pvp_team;
        private IExtension extensionObject;

        public ExchangeTeamMemberResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// DataFormat.Default on a class-typed member encodes it as an embedded message under key
        /// byte 0x0A, that is field 1 with wire type 2.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"pvp_team", DataFormat = DataFormat.Default)]
        public PvpTeamInfo pvp_team
        {
            get { return _pvp_team; }
            set { _pvp_team = value; }
        }
    }
}
