/*
 * Defines a protobuf-net response with two required integers, mapid and map_lv, and a repeated
 * list of PVPPlayerInfo. Each list element is encoded as its own nested message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name = @"PVPBattleResponse")]
    public class PVPBattleResponse : IExtensible
    {
        private int _mapid;
        private int _map_lv;
        /// <summary>
        /// The list is readonly and non-null; decoding adds PVPPlayerInfo items to it, and there is
        /// no setter.
        /// </summary>
        private readonly List<PVPPlayerInfo> _player_info = new List<PVPPlayerInfo>();
        private IExtension extensionObject;

        public PVPBattleResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoMember(1, IsRequired = true, Name=@"mapid", DataFormat = DataFormat.TwosComplement)]
        public int mapid
        {
            get { return _mapid; }
            set { _mapid = value; }
        }
        [ProtoMember(2, Name=@"player_info", DataFormat = DataFormat.Default)]
        public List<PVPPlayerInfo> player_info
        {
            get { return _player_info; }
        }
        /// <summary>
        /// map_lv is declared after player_info, but protobuf-net writes fields in field-number
        /// order. It therefore follows every field-2 entry on the wire.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"map_lv", DataFormat = DataFormat.TwosComplement)]
        public int map_lv
        {
            get { return _map_lv; }
            set { _map_lv = value; }
        }
    }
}
