/*
 * Defines a protobuf-net message with five required fields: three ints, dragon_l, dragon_r and
 * ability, and two longs, pet_l and pet_r. ExchangeTeamMemberResponse returns it as its pvp_team.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name = @"PvpTeamInfo")]
    public class PvpTeamInfo : IExtensible
    {
        private int _dragon_l;
        private int _dragon_r;
        /// <summary>
        /// pet_l and pet_r are 64-bit while dragon_l and dragon_r are 32-bit. Mixing them up would
        /// truncate values above int.MaxValue.
        /// </summary>
        private long _pet_l;
        private long _pet_r;
        private int _ability;
        private IExtension extensionObject;

        public PvpTeamInfo() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoMember(1, IsRequired = true, Name=@"dragon_l", DataFormat = DataFormat.TwosComplement)]
        public int dragon_l
        {
            get { return _dragon_l; }
            set { _dragon_l = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"dragon_r", DataFormat = DataFormat.TwosComplement)]
        public int dragon_r
        {
            get { return _dragon_r; }
            set { _dragon_r = value; }
        }
        /// <summary>
        /// pet_l uses field 3, with key byte 0x18, that is (3&lt;&lt;3)|0. It is always written,
        /// even when 0.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"pet_l", DataFormat = DataFormat.TwosComplement)]
        public long pet_l
        {
            get { return _pet_l; }
            set { _pet_l = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"pet_r", DataFormat = DataFormat.TwosComplement)]
        public long pet_r
        {
            get { return _pet_r; }
            set { _pet_r = value; }
        }
        /// <summary>
        /// ability is field 5 and required. A value of 1000 encodes as 2 varint bytes.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"ability", DataFormat = DataFormat.TwosComplement)]
        public int ability
        {
            get { return _ability; }
            set { _ability = value; }
        }
    }
}
