/*
 * Protobuf-net message with a role's required scalar fields (a 64-bit gid, nickname, job, level,
 * exp) and a repeated list of equipment sub-messages; LoginResponse nests one as its required
 * roleinfo field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"RoleBaseInfo")]
    public class RoleBaseInfo : IExtensible
    {
        /// <summary>
        /// long written as a varint under tag 1; values up to 2^63-1 take up to nine bytes and
        /// negative values take ten.
        /// </summary>
        private long _gid;
        /// <summary>
        /// Null until set or read.
        /// </summary>
        private string _nickname;
        private int _job;
        private int _level;
        private int _exp;
        private readonly List<EquipBaseInfo_tx> _equips = new List<EquipBaseInfo_tx>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"gid", DataFormat = DataFormat.TwosComplement)]
        public long gid
        {
            get { return _gid; }
            set { _gid = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"nickname", DataFormat = DataFormat.Default)]
        public string nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"job", DataFormat = DataFormat.TwosComplement)]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Required like job and level, so an exp of 0 still appears on the wire.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        /// <summary>
        /// Repeated sub-messages under tag 6 with no setter; merging into an existing instance
        /// appends to the list it already holds.
        /// </summary>
        [ProtoMember(6, Name=@"equips", DataFormat = DataFormat.Default)]
        public List<EquipBaseInfo_tx> equips
        {
            get { return _equips; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
