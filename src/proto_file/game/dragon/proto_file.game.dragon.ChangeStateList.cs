/*
 * Protobuf-net message carrying a repeated list of integers, ids; unknown fields go to the
 * extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"ChangeStateList")]
    public class ChangeStateList : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<int> _ids = new List<int>();

        /// <summary>
        /// Repeated and unpacked: each element is written with its own tag-1 key and an empty list
        /// writes nothing. With no setter, merging into an existing instance adds to the list it
        /// already holds.
        /// </summary>
        [ProtoMember(1, Name=@"ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> ids
        {
            get { return _ids; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
