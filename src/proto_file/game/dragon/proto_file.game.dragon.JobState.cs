/*
 * Protobuf-net message describing one job entry: required job and state integers, an optional
 * duration, and a repeated list of equipment sub-messages; RoleListResponse holds a list of these.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"JobState")]
    public class JobState : IExtensible
    {
        private int _job;
        private int _state;
        private int _duration;
        /// <summary>
        /// Readonly reference; callers fill it through the equip property.
        /// </summary>
        private readonly List<EquipBaseInfo_tx> _equip = new List<EquipBaseInfo_tx>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"job", DataFormat = DataFormat.TwosComplement)]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Optional: a duration of 0 is not written, and an absent tag 3 leaves it at 0, so a
        /// receiver cannot tell 0 from missing.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"duration", DataFormat = DataFormat.TwosComplement)]
        public int duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        /// <summary>
        /// Repeated EquipBaseInfo_tx entries under tag 4; an empty list writes nothing.
        /// </summary>
        [ProtoMember(4, Name=@"equip", DataFormat = DataFormat.Default)]
        public List<EquipBaseInfo_tx> equip
        {
            get { return _equip; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
