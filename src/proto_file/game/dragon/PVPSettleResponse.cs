/*
 * Defines a protobuf-net response holding only a repeated list of SettleInfo messages in field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name = @"PVPSettleResponse")]
    public class PVPSettleResponse : IExtensible
    {
        private readonly List<SettleInfo> _settle_info = new List<SettleInfo>();
        private IExtension extensionObject;

        public PVPSettleResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// The getter returns the same initialized list every time; an empty list writes no bytes,
        /// so the message can be zero-length.
        /// </summary>
        [ProtoMember(1, Name=@"settle_info", DataFormat = DataFormat.Default)]
        public List<SettleInfo> settle_info
        {
            get { return _settle_info; }
        }
    }
}
