/*
 * Protobuf-net message pairing a required integer id with an optional text message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"ErrMessage")]
    public class ErrMessage : IExtensible
    {
        private int _id;
        /// <summary>
        /// Starts as string.Empty, matching the DefaultValue below, so a message read without tag 2
        /// leaves an empty string, not null.
        /// </summary>
        private string _message = string.Empty;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Optional with default "": an empty message is skipped when writing.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
