/*
 * Protobuf-net message holding only a repeated list of TimeNode sub-messages under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"TimeResponse")]
    public class TimeResponse : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<TimeNode> _timers = new List<TimeNode>();

        /// <summary>
        /// No setter; each TimeNode is written as its own length-prefixed entry, and reading
        /// appends to the list.
        /// </summary>
        [ProtoMember(1, Name=@"timers", DataFormat = DataFormat.Default)]
        public List<TimeNode> timers
        {
            get { return _timers; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
