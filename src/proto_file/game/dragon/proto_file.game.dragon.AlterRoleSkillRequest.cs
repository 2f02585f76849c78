/*
 * Protobuf-net message holding one integer, skill_id; the explicit IExtensible member stores any
 * wire fields the class does not declare.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"AlterRoleSkillRequest")]
    public class AlterRoleSkillRequest : IExtensible
    {
        private int _skill_id;
        private IExtension extensionObject;

        /// <summary>
        /// Required, so the tag-1 varint is written even when skill_id is 0; for 300 the bytes are
        /// 08 AC 02.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"skill_id", DataFormat = DataFormat.TwosComplement)]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
