/*
 * Defines a protobuf-net message with five required integers and two repeated lists, bulletlist of
 * PropertyNode and skilllist of DragonSkillProperty. Both lists are encoded as sequences of
 * embedded messages. PVPPlayerInfo holds a list of these in its dragonprodict field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name = @"PvpDragonProperty")]
    public class PvpDragonProperty : IExtensible
    {
        private int _dragonid;
        private int _is_main;
        private int _dragonlv;
        private int _dragonstar;
        private int _dragonqt;
        /// <summary>
        /// Both lists are readonly and initialized, so they are never null. Decoding adds to them
        /// instead of replacing them.
        /// </summary>
        private readonly List<PropertyNode> _bulletlist = new List<PropertyNode>();
        private readonly List<DragonSkillProperty> _skilllist = new List<DragonSkillProperty>();
        private IExtension extensionObject;

        public PvpDragonProperty() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoMember(1, IsRequired = true, Name=@"dragonid", DataFormat = DataFormat.TwosComplement)]
        public int dragonid
        {
            get { return _dragonid; }
            set { _dragonid = value; }
        }
        /// <summary>
        /// is_main is an int, not a bool, and is required, so it is written even when zero.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"is_main", DataFormat = DataFormat.TwosComplement)]
        public int is_main
        {
            get { return _is_main; }
            set { _is_main = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"dragonlv", DataFormat = DataFormat.TwosComplement)]
        public int dragonlv
        {
            get { return _dragonlv; }
            set { _dragonlv = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"dragonstar", DataFormat = DataFormat.TwosComplement)]
        public int dragonstar
        {
            get { return _dragonstar; }
            set { _dragonstar = value; }
        }
        /// <summary>
        /// dragonqt is field 5 and is always written. A value of 200 takes 2 varint bytes, since it
        /// exceeds 127.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"dragonqt", DataFormat = DataFormat.TwosComplement)]
        public int dragonqt
        {
            get { return _dragonqt; }
            set { _dragonqt = value; }
        }
        /// <summary>
        /// Each bulletlist element is written as a separate field-6 entry. An empty list adds
        /// nothing to the encoded size.
        /// </summary>
        [ProtoMember(6, Name=@"bulletlist", DataFormat = DataFormat.Default)]
        public List<PropertyNode> bulletlist
        {
            get { return _bulletlist; }
        }
        /// <summary>
        /// Each DragonSkillProperty goes under key byte 0x3A, that is (7&lt;&lt;3)|2, followed by
        /// its length and its two varint fields.
        /// </summary>
        [ProtoMember(7, Name=@"skilllist", DataFormat = DataFormat.Default)]
        public List<DragonSkillProperty> skilllist
        {
            get { return _skilllist; }
        }
    }
}
