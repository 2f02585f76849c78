/*
 * Defines a protobuf-net message with five required integers, carried in PVPPlayerInfo's
 * petproperty list. Every field is written on each serialize.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name = @"PetProperty")]
    public class PetProperty : IExtensible
    {
        /// <summary>
        /// The field order here matches field numbers 1 to 5, which fix the wire layout.
        /// </summary>
        private int _petpos;
        private int _petid;
        private int _petatk;
        private int _petelement;
        private int _skilllv;
        private IExtension extensionObject;

        public PetProperty() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// All five fields are required, so even an all-zero instance encodes to 10 bytes: five
        /// one-byte keys, each followed by a one-byte 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"petpos", DataFormat = DataFormat.TwosComplement)]
        public int petpos
        {
            get { return _petpos; }
            set { _petpos = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"petid", DataFormat = DataFormat.TwosComplement)]
        public int petid
        {
            get { return _petid; }
            set { _petid = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"petatk", DataFormat = DataFormat.TwosComplement)]
        public int petatk
        {
            get { return _petatk; }
            set { _petatk = value; }
        }
        /// <summary>
        /// petelement is a plain int. Any value is accepted; none is checked here.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"petelement", DataFormat = DataFormat.TwosComplement)]
        public int petelement
        {
            get { return _petelement; }
            set { _petelement = value; }
        }
        /// <summary>
        /// skilllv uses field 5, with key byte 0x28, that is (5&lt;&lt;3)|0.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"skilllv", DataFormat = DataFormat.TwosComplement)]
        public int skilllv
        {
            get { return _skilllv; }
            set { _skilllv = value; }
        }
    }
}
