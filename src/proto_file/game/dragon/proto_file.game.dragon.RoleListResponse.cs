/*
 * Protobuf-net message whose one field is a repeated list of JobState entries under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"RoleListResponse")]
    public class RoleListResponse : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Empty by default, and an empty list writes no bytes, so an empty response serializes to
        /// nothing apart from any kept unknown fields.
        /// </summary>
        private readonly List<JobState> _jobnode = new List<JobState>();

        [ProtoMember(1, Name=@"jobnode", DataFormat = DataFormat.Default)]
        public List<JobState> jobnode
        {
            get { return _jobnode; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
