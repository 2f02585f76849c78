/*
 * Defines a protobuf-net message with two required fields, result and uid, and thirteen optional
 * ones. Each optional field is written only when it differs from its DefaultValue, and its
 * initializer supplies that same value when the field is absent. PVPSettleResponse carries a list
 * of these.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name = @"SettleInfo")]
    public class SettleInfo : IExtensible
    {
        /// <summary>
        /// Only result and uid are required and always written. A settle entry with every optional
        /// member at its default encodes just those two fields.
        /// </summary>
        private int _result;
        private long _uid;
        /// <summary>
        /// Each initializer below equals the DefaultValue on its property. Change the two together,
        /// or omitted fields will decode differently from what was sent.
        /// </summary>
        private string _nickname = string.Empty;
        private string _icon = string.Empty;
        private int _pvp_score = default(int);
        private int _change_score = default(int);
        private int _ranking = default(int);
        private int _pvp_coin = default(int);
        private int _dragon_l = default(int);
        private int _dragon_l_hp = default(int);
        private int _dragon_r = default(int);
        private int _dragon_r_hp = default(int);
        private int _roleid = default(int);
        private int _dragon_l_star = default(int);
        private int _dragon_r_star = default(int);
        private IExtension extensionObject;

        public SettleInfo() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// uid is a 64-bit varint and is always written, even when 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// An empty nickname is skipped on write and reads back as string.Empty from the
        /// initializer.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
        public string nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        /// <summary>
        /// A pvp_score of 0 is not sent; any non-zero value is, e.g. 1500 as 2 varint bytes.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name=@"pvp_score", DataFormat = DataFormat.TwosComplement)]
        public int pvp_score
        {
            get { return _pvp_score; }
            set { _pvp_score = value; }
        }
        /// <summary>
        /// change_score can be negative. Then it is written and takes 10 bytes, while 0 is omitted
        /// entirely.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"change_score", DataFormat = DataFormat.TwosComplement)]
        public int change_score
        {
            get { return _change_score; }
            set { _change_score = value; }
        }
        /// <summary>
        /// A ranking of 0 is indistinguishable from an absent field 7, since both decode to 0.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name=@"ranking", DataFormat = DataFormat.TwosComplement)]
        public int ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name=@"pvp_coin", DataFormat = DataFormat.TwosComplement)]
        public int pvp_coin
        {
            get { return _pvp_coin; }
            set { _pvp_coin = value; }
        }
        /// <summary>
        /// dragon_l and dragon_r (field 11) sit in separate field numbers with their hp values
        /// between them, at 10 and 12.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(9, IsRequired = false, Name=@"dragon_l", DataFormat = DataFormat.TwosComplement)]
        public int dragon_l
        {
            get { return _dragon_l; }
            set { _dragon_l = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(10, IsRequired = false, Name=@"dragon_l_hp", DataFormat = DataFormat.TwosComplement)]
        public int dragon_l_hp
        {
            get { return _dragon_l_hp; }
            set { _dragon_l_hp = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(11, IsRequired = false, Name=@"dragon_r", DataFormat = DataFormat.TwosComplement)]
        public int dragon_r
        {
            get { return _dragon_r; }
            set { _dragon_r = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(12, IsRequired = false, Name=@"dragon_r_hp", DataFormat = DataFormat.TwosComplement)]
        public int dragon_r_hp
        {
            get { return _dragon_r_hp; }
            set { _dragon_r_hp = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(13, IsRequired = false, Name=@"roleid", DataFormat = DataFormat.TwosComplement)]
        public int roleid
        {
            get { return _roleid; }
            set { _roleid = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(14, IsRequired = false, Name=@"dragon_l_star", DataFormat = DataFormat.TwosComplement)]
        public int dragon_l_star
        {
            get { return _dragon_l_star; }
            set { _dragon_l_star = value; }
        }
        /// <summary>
        /// Field 15 is the highest number with a one-byte key, 0x78, that is (15&lt;&lt;3)|0. A
        /// field 16 added later would need a two-byte key.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(15, IsRequired = false, Name=@"dragon_r_star", DataFormat = DataFormat.TwosComplement)]
        public int dragon_r_star
        {
            get { return _dragon_r_star; }
            set { _dragon_r_star = value; }
        }
    }
}
