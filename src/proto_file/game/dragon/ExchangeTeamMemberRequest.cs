/*
 * Defines a protobuf-net request with three required fields, exchange_type, member_id and
 * member_pos. All three are written as varints on every serialize.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name = @"ExchangeTeamMemberRequest")]
    public class ExchangeTeamMemberRequest : IExtensible
    {
        private int _exchange_type;
        private long _member_id;
        private int _member_pos;
        private IExtension extensionObject;

        public ExchangeTeamMemberRequest() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Being required, an exchange_type of 0 is still written: a 0x08 key followed by a 0x00
        /// byte.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"exchange_type", DataFormat = DataFormat.TwosComplement)]
        public int exchange_type
        {
            get { return _exchange_type; }
            set { _exchange_type = value; }
        }
        /// <summary>
        /// member_id is a 64-bit varint. A value such as 5,000,000,000 exceeds the int range and
        /// encodes in 5 bytes (35 bits), so narrowing this member to int would lose it.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"member_id", DataFormat = DataFormat.TwosComplement)]
        public long member_id
        {
            get { return _member_id; }
            set { _member_id = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"member_pos", DataFormat = DataFormat.TwosComplement)]
        public int member_pos
        {
            get { return _member_pos; }
            set { _member_pos = value; }
        }
    }
}
