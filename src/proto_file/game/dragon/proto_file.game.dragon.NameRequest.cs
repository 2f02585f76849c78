/*
 * Protobuf-net message carrying one required string, nickname, under tag 1.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"NameRequest")]
    public class NameRequest : IExtensible
    {
        /// <summary>
        /// Starts as null until set or read; it has no string.Empty initializer as in ErrMessage.
        /// </summary>
        private string _nickname;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"nickname", DataFormat = DataFormat.Default)]
        public string nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
