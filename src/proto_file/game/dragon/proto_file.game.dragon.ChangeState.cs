/*
 * Protobuf-net message with a single required integer, type, written as a plain varint under tag 1
 * even when zero.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"ChangeState")]
    public class ChangeState : IExtensible
    {
        private int _type;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Hands protobuf-net the lazily created store for fields this class does not declare, so
        /// they survive a read and re-write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
