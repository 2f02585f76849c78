/*
 * Protobuf-net message holding only a repeated list of RoleSkillInfo under tag 1, the same element
 * type as LoginResponse.skill_list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"RoleSkillListResponse")]
    public class RoleSkillListResponse : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Readonly and never null; callers add or clear entries rather than assign a new list.
        /// </summary>
        private readonly List<RoleSkillInfo> _skill_list = new List<RoleSkillInfo>();

        [ProtoMember(1, Name=@"skill_list", DataFormat = DataFormat.Default)]
        public List<RoleSkillInfo> skill_list
        {
            get { return _skill_list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
