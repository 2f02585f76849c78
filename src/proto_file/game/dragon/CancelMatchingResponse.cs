/*
 * Defines a protobuf-net message with one required integer, result. The extension object keeps any
 * unknown fields read from the wire, so they survive a later re-serialize.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name = @"CancelMatchingResponse")]
    public class CancelMatchingResponse : IExtensible
    {
        private int _result;
        private IExtension extensionObject;

        public CancelMatchingResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// IsRequired makes result go on the wire even when it is zero. Field 1 as a varint gives
        /// the key byte 0x08, that is (1&lt;&lt;3)|0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
    }
}
