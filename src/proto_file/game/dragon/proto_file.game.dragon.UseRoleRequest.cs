/*
 * Protobuf-net message with one required integer, job, under tag 1, the same name and tag as job
 * in BuyRoleRequest.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"UseRoleRequest")]
    public class UseRoleRequest : IExtensible
    {
        private int _job;
        private IExtension extensionObject;

        /// <summary>
        /// Required, so a job of 0 is still written.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"job", DataFormat = DataFormat.TwosComplement)]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
