/*
 * Protobuf-net message pairing two integers, job and days, both required, so each is always
 * written; unknown incoming fields are kept through the IExtensible member.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"BuyRoleRequest")]
    public class BuyRoleRequest : IExtensible
    {
        private int _job;
        private int _days;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"job", DataFormat = DataFormat.TwosComplement)]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        /// <summary>
        /// Tag 2 follows job's tag 1; renumbering either one breaks decoding of messages encoded
        /// with the old numbers.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"days", DataFormat = DataFormat.TwosComplement)]
        public int days
        {
            get { return _days; }
            set { _days = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
