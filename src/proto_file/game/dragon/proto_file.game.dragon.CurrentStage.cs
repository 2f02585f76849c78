/*
 * Protobuf-net message holding one required integer, stage_id; FriendsInfo embeds it as a repeated
 * sub-message.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"CurrentStage")]
    public class CurrentStage : IExtensible
    {
        private int _stage_id;
        private IExtension extensionObject;

        /// <summary>
        /// Written on every serialization, including 0; a negative value, written as a plain
        /// varint, takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"stage_id", DataFormat = DataFormat.TwosComplement)]
        public int stage_id
        {
            get { return _stage_id; }
            set { _stage_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
