/*
 * Protobuf-net message pairing a required skill_id with an optional level; LoginResponse and
 * RoleSkillListResponse hold lists of it.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"RoleSkillInfo")]
    public class RoleSkillInfo : IExtensible
    {
        private int _skill_id;
        private int _level;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"skill_id", DataFormat = DataFormat.TwosComplement)]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }
        /// <summary>
        /// Optional: a level of 0 is left off the wire, and a message without tag 2 reads back as
        /// 0, so 0 and absent look the same.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
