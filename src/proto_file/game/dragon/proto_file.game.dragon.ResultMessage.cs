/*
 * Protobuf-net message with one required bool, result, so false is written as well as true.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"ResultMessage")]
    public class ResultMessage : IExtensible
    {
        private bool _result;
        private IExtension extensionObject;

        /// <summary>
        /// Encoded as a varint: true gives the bytes 08 01, false gives 08 00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
        public bool result
        {
            get { return _result; }
            set { _result = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
