/*
 * Defines a protobuf-net response whose only required field is result. The nine other fields are
 * optional, and each is written only when it differs from its DefaultValue. Each field initializer
 * equals that default, so an absent field decodes to the same value as one that was written with
 * the default. Changing an initializer without its DefaultValue would make omitted and decoded
 * values disagree.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name = @"MatchingOpponentResponse")]
    public class MatchingOpponentResponse : IExtensible
    {
        /// <summary>
        /// result has no DefaultValue and is required, so it is written even when zero.
        /// </summary>
        private int _result;
        /// <summary>
        /// The initializer string.Empty matches DefaultValue("") on nickname below; an absent field
        /// 2 leaves this value in place.
        /// </summary>
        private string _nickname = string.Empty;
        private int _pvp_score = default(int);
        private int _ability = default(int);
        private int _dragon_l = default(int);
        private int _dragon_r = default(int);
        private string _icon = string.Empty;
        private int _roleid = default(int);
        private int _dragon_l_star = default(int);
        private int _dragon_r_star = default(int);
        private IExtension extensionObject;

        public MatchingOpponentResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Because the field is optional with default "", an empty nickname is skipped on write and
        /// reads back as string.Empty from the initializer.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
        public string nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }
        /// <summary>
        /// A pvp_score of 0 is not written. A reader that sees no field 3 keeps the initializer 0,
        /// so a sent 0 and a missing field decode alike.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"pvp_score", DataFormat = DataFormat.TwosComplement)]
        public int pvp_score
        {
            get { return _pvp_score; }
            set { _pvp_score = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name=@"ability", DataFormat = DataFormat.TwosComplement)]
        public int ability
        {
            get { return _ability; }
            set { _ability = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name=@"dragon_l", DataFormat = DataFormat.TwosComplement)]
        public int dragon_l
        {
            get { return _dragon_l; }
            set { _dragon_l = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"dragon_r", DataFormat = DataFormat.TwosComplement)]
        public int dragon_r
        {
            get { return _dragon_r; }
            set { _dragon_r = value; }
        }
        /// <summary>
        /// The icon field follows the same rule as nickname: an empty string is omitted and reads
        /// back as string.Empty.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(7, IsRequired = false, Name=@"icon", DataFormat = DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name=@"roleid", DataFormat = DataFormat.TwosComplement)]
        public int roleid
        {
            get { return _roleid; }
            set { _roleid = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(9, IsRequired = false, Name=@"dragon_l_star", DataFormat = DataFormat.TwosComplement)]
        public int dragon_l_star
        {
            get { return _dragon_l_star; }
            set { _dragon_l_star = value; }
        }
        /// <summary>
        /// Field 10 as a varint has the key byte 0x50, that is (10&lt;&lt;3)|0. Numbers up to 15
        /// still fit a one-byte key.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(10, IsRequired = false, Name=@"dragon_r_star", DataFormat = DataFormat.TwosComplement)]
        public int dragon_r_star
        {
            get { return _dragon_r_star; }
            set { _dragon_r_star = value; }
        }
    }
}
