/*
 * Defines a protobuf-net message with three required scalars, uid, power and roleid, followed by
 * three repeated lists. The lists hold EquipBaseInfo_tx, PvpDragonProperty and PetProperty items,
 * in fields 4 to 6. PVPBattleResponse carries a list of these. Each list element becomes its own
 * embedded message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name = @"PVPPlayerInfo")]
    public class PVPPlayerInfo : IExtensible
    {
        /// <summary>
        /// uid is a 64-bit varint. Values above int.MaxValue, e.g. 3,000,000,000, fit here but not
        /// in an int.
        /// </summary>
        private long _uid;
        private int _power;
        private int _roleid;
        /// <summary>
        /// The three lists are readonly and initialized, so the getters never return null. Decoding
        /// appends items to these instances.
        /// </summary>
        private readonly List<EquipBaseInfo_tx> _equip = new List<EquipBaseInfo_tx>();
        private readonly List<PvpDragonProperty> _dragonprodict = new List<PvpDragonProperty>();
        private readonly List<PetProperty> _petproperty = new List<PetProperty>();
        private IExtension extensionObject;

        public PVPPlayerInfo() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// As a required field, power is always written. A negative value would take 10 bytes as a
        /// varint.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"power", DataFormat = DataFormat.TwosComplement)]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"roleid", DataFormat = DataFormat.TwosComplement)]
        public int roleid
        {
            get { return _roleid; }
            set { _roleid = value; }
        }
        [ProtoMember(4, Name=@"equip", DataFormat = DataFormat.Default)]
        public List<EquipBaseInfo_tx> equip
        {
            get { return _equip; }
        }
        /// <summary>
        /// dragonprodict, as named, holds PvpDragonProperty items as field-5 embedded messages. An
        /// empty list writes nothing.
        /// </summary>
        [ProtoMember(5, Name=@"dragonprodict", DataFormat = DataFormat.Default)]
        public List<PvpDragonProperty> dragonprodict
        {
            get { return _dragonprodict; }
        }
        /// <summary>
        /// Each PetProperty is written under key byte 0x32, that is (6&lt;&lt;3)|2, with its own
        /// length prefix.
        /// </summary>
        [ProtoMember(6, Name=@"petproperty", DataFormat = DataFormat.Default)]
        public List<PetProperty> petproperty
        {
            get { return _petproperty; }
        }
    }
}
