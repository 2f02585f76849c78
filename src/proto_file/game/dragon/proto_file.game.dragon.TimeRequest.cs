/*
 * Protobuf-net message with one required integer under tag 1, named Type with a capital T in both
 * the property and the wire name.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"TimeRequest")]
    public class TimeRequest : IExtensible
    {
        private int _Type;
        private IExtension extensionObject;

        /// <summary>
        /// Written even when 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
