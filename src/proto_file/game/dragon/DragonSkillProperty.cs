/*
 * Defines a protobuf-net message holding two required integers. PvpDragonProperty carries a
 * repeated list of these in its skilllist field.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name = @"DragonSkillProperty")]
    public class DragonSkillProperty : IExtensible
    {
        private int _skillid;
        private int _skilllv;
        private IExtension extensionObject;

        public DragonSkillProperty() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoMember(1, IsRequired = true, Name=@"skillid", DataFormat = DataFormat.TwosComplement)]
        public int skillid
        {
            get { return _skillid; }
            set { _skillid = value; }
        }
        /// <summary>
        /// The field number 2, not the property name, identifies skilllv on the wire. Renumbering
        /// it breaks decoding for any peer using the current numbering.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"skilllv", DataFormat = DataFormat.TwosComplement)]
        public int skilllv
        {
            get { return _skilllv; }
            set { _skilllv = value; }
        }
    }
}
