/*
 * Protobuf-net message bundling the state sent back on login: a required RoleBaseInfo, many
 * repeated lists of sub-messages and integers, counters, VIP-related integers, a float time and
 * several strings. Lists are exposed through getter-only properties over readonly fields, so
 * protobuf-net fills them by adding items, and callers add or clear entries rather than replace
 * the lists. Required scalars are written even when zero, while the optional ones with
 * DefaultValue are skipped at their defaults. Tag numbers, not member order, tie each property to
 * the wire, which is why tag 23 can appear before tag 22.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"LoginResponse")]
    public class LoginResponse : IExtensible
    {
        /// <summary>
        /// Null until assigned or read; it is the one required sub-message in this class.
        /// </summary>
        private RoleBaseInfo _roleinfo;
        private readonly List<RoleSkillInfo> _skill_list = new List<RoleSkillInfo>();
        private readonly List<DragonInfo> _dragon_list = new List<DragonInfo>();
        private readonly List<EquipBaseInfo_tx> _equip_list = new List<EquipBaseInfo_tx>();
        private readonly List<MertialInfo> _mertial_list = new List<MertialInfo>();
        private readonly List<GemInfo> _gem_list = new List<GemInfo>();
        private int _packamount;
        private readonly List<StageInfo> _stage = new List<StageInfo>();
        private readonly List<Item> _ownitemlist = new List<Item>();
        private readonly List<MoneyNode> _moneylist = new List<MoneyNode>();
        private readonly List<TaskNode> _tasklist = new List<TaskNode>();
        private readonly List<int> _newbie = new List<int>();
        /// <summary>
        /// Written as four fixed bytes when nonzero; 0.0 is the default and is skipped.
        /// </summary>
        private float _time;
        private readonly List<int> _roger_list = new List<int>();
        private readonly List<FriendsInfo> _friends_info = new List<FriendsInfo>();
        private readonly List<PetNode> _pets = new List<PetNode>();
        private readonly List<SignStatusResponse> _sign_info = new List<SignStatusResponse>();
        /// <summary>
        /// Initialized to string.Empty to match DefaultValue("") on ip, so an absent tag 18 reads
        /// back as empty, not null.
        /// </summary>
        private string _ip = string.Empty;
        private int _qq_vip;
        private int _vip_level;
        private int _qq_vip_end;
        private int _qip_lives_used;
        /// <summary>
        /// No initializer, so it stays null until set or read from tag 22.
        /// </summary>
        private string _private_key;
        private int _is_buy_one_yuan;
        private int _is_show_ranking;
        private int _xinyue_vip;
        private int _platform_vip;
        private IExtension extensionObject;

        /// <summary>
        /// Tag 1 with the default format: the RoleBaseInfo is nested as a length-prefixed
        /// sub-message.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"roleinfo", DataFormat = DataFormat.Default)]
        public RoleBaseInfo roleinfo
        {
            get { return _roleinfo; }
            set { _roleinfo = value; }
        }
        /// <summary>
        /// Like every list in this class, repeated and unpacked: one key per element, nothing
        /// written for an empty list, and items read are appended to whatever the list already
        /// holds.
        /// </summary>
        [ProtoMember(2, Name=@"skill_list", DataFormat = DataFormat.Default)]
        public List<RoleSkillInfo> skill_list
        {
            get { return _skill_list; }
        }

        [ProtoMember(3, Name=@"dragon_list", DataFormat = DataFormat.Default)]
        public List<DragonInfo> dragon_list
        {
            get { return _dragon_list; }
        }

        [ProtoMember(4, Name=@"equip_list", DataFormat = DataFormat.Default)]
        public List<EquipBaseInfo_tx> equip_list
        {
            get { return _equip_list; }
        }

        [ProtoMember(5, Name=@"mertial_list", DataFormat = DataFormat.Default)]
        public List<MertialInfo> mertial_list
        {
            get { return _mertial_list; }
        }

        [ProtoMember(6, Name=@"gem_list", DataFormat = DataFormat.Default)]
        public List<GemInfo> gem_list
        {
            get { return _gem_list; }
        }

        [ProtoMember(7, IsRequired = true, Name=@"packamount", DataFormat = DataFormat.TwosComplement)]
        public int packamount
        {
            get { return _packamount; }
            set { _packamount = value; }
        }
        [ProtoMember(8, Name=@"stage", DataFormat = DataFormat.Default)]
        public List<StageInfo> stage
        {
            get { return _stage; }
        }

        [ProtoMember(9, Name=@"ownitemlist", DataFormat = DataFormat.Default)]
        public List<Item> ownitemlist
        {
            get { return _ownitemlist; }
        }

        [ProtoMember(10, Name=@"moneylist", DataFormat = DataFormat.Default)]
        public List<MoneyNode> moneylist
        {
            get { return _moneylist; }
        }

        [ProtoMember(11, Name=@"tasklist", DataFormat = DataFormat.Default)]
        public List<TaskNode> tasklist
        {
            get { return _tasklist; }
        }

        /// <summary>
        /// Integer list with TwosComplement, so each entry is its own varint under tag 12; the
        /// value 5, for example, is written as 60 05.
        /// </summary>
        [ProtoMember(12, Name=@"newbie", DataFormat = DataFormat.TwosComplement)]
        public List<int> newbie
        {
            get { return _newbie; }
        }

        /// <summary>
        /// FixedSize float: 4 bytes after a one-byte key (tag 13, wire type 5, key 0x6D).
        /// </summary>
        [DefaultValue(default(float))]
        [ProtoMember(13, IsRequired = false, Name=@"time", DataFormat = DataFormat.FixedSize)]
        public float time
        {
            get { return _time; }
            set { _time = value; }
        }
        [ProtoMember(14, Name=@"roger_list", DataFormat = DataFormat.TwosComplement)]
        public List<int> roger_list
        {
            get { return _roger_list; }
        }

        /// <summary>
        /// Each FriendsInfo nests its own CurrentStage list, so one entry may itself hold several
        /// stages.
        /// </summary>
        [ProtoMember(15, Name=@"friends_info", DataFormat = DataFormat.Default)]
        public List<FriendsInfo> friends_info
        {
            get { return _friends_info; }
        }

        [ProtoMember(16, Name=@"pets", DataFormat = DataFormat.Default)]
        public List<PetNode> pets
        {
            get { return _pets; }
        }

        [ProtoMember(17, Name=@"sign_info", DataFormat = DataFormat.Default)]
        public List<SignStatusResponse> sign_info
        {
            get { return _sign_info; }
        }

        /// <summary>
        /// An empty string is skipped when writing, matching the string.Empty initializer.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(18, IsRequired = false, Name=@"ip", DataFormat = DataFormat.Default)]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        [ProtoMember(19, IsRequired = true, Name=@"qq_vip", DataFormat = DataFormat.TwosComplement)]
        public int qq_vip
        {
            get { return _qq_vip; }
            set { _qq_vip = value; }
        }
        [ProtoMember(20, IsRequired = true, Name=@"vip_level", DataFormat = DataFormat.TwosComplement)]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }
        /// <summary>
        /// Integer under tag 21; qq_vip and vip_level before it use tags 19 and 20, and all three
        /// are required.
        /// </summary>
        [ProtoMember(21, IsRequired = true, Name=@"qq_vip_end", DataFormat = DataFormat.TwosComplement)]
        public int qq_vip_end
        {
            get { return _qq_vip_end; }
            set { _qq_vip_end = value; }
        }
        /// <summary>
        /// Declared before private_key but tagged 23; protobuf-net matches fields by tag, so this
        /// declaration order has no effect on reading.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(23, IsRequired = false, Name=@"qip_lives_used", DataFormat = DataFormat.TwosComplement)]
        public int qip_lives_used
        {
            get { return _qip_lives_used; }
            set { _qip_lives_used = value; }
        }
        /// <summary>
        /// Tag 22, declared after tag 23; swapping the two numbers would make older and newer
        /// messages read each other's values into the wrong fields.
        /// </summary>
        [ProtoMember(22, IsRequired = true, Name=@"private_key", DataFormat = DataFormat.Default)]
        public string private_key
        {
            get { return _private_key; }
            set { _private_key = value; }
        }
        /// <summary>
        /// Flag kept as an int and required, so 0 is written like any other value.
        /// </summary>
        [ProtoMember(24, IsRequired = true, Name=@"is_buy_one_yuan", DataFormat = DataFormat.TwosComplement)]
        public int is_buy_one_yuan
        {
            get { return _is_buy_one_yuan; }
            set { _is_buy_one_yuan = value; }
        }
        [ProtoMember(25, IsRequired = true, Name=@"is_show_ranking", DataFormat = DataFormat.TwosComplement)]
        public int is_show_ranking
        {
            get { return _is_show_ranking; }
            set { _is_show_ranking = value; }
        }
        /// <summary>
        /// xinyue_vip and platform_vip are optional: 0 is not written, and a missing tag leaves the
        /// value at 0.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(26, IsRequired = false, Name=@"xinyue_vip", DataFormat = DataFormat.TwosComplement)]
        public int xinyue_vip
        {
            get { return _xinyue_vip; }
            set { _xinyue_vip = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(27, IsRequired = false, Name=@"platform_vip", DataFormat = DataFormat.TwosComplement)]
        public int platform_vip
        {
            get { return _platform_vip; }
            set { _platform_vip = value; }
        }

        /// <summary>
        /// Protobuf-net calls this to store and return fields whose tags this class does not
        /// declare, such as any tag above 27.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
