/*
 * Protobuf-net message describing one friend entry: identity fields (uid, openid, fbid), display
 * text, level and score numbers, flags held as integers, and a repeated list of CurrentStage
 * sub-messages. Every scalar except platform_vip is required, so each is written on every
 * serialization even when zero. String fields start as null until they are set or read.
 * LoginResponse carries a list of these in its friends_info field, and fields this class does not
 * declare are kept in the extension store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name=@"FriendsInfo")]
    public class FriendsInfo : IExtensible
    {
        /// <summary>
        /// 64-bit value written as a varint under tag 1; large values use up to ten bytes.
        /// </summary>
        private long _uid;
        private int _level;
        /// <summary>
        /// The string fields here start as null, unlike ErrMessage.message, which starts as
        /// string.Empty.
        /// </summary>
        private string _icon;
        private string _nickname_qq;
        private string _nickname_game;
        private int _fighting_capacity;
        /// <summary>
        /// is_accept and is_send are int, not bool, so any integer fits, and 0 is still written
        /// because both are required.
        /// </summary>
        private int _is_accept;
        private int _is_send;
        /// <summary>
        /// Initialized once and never replaced; the property exposes it without a setter.
        /// </summary>
        private readonly List<CurrentStage> _current_stage = new List<CurrentStage>();
        private int _dragon_id;
        private string _openid;
        private long _highest_score;
        private int _use_times;
        private bool _dragon_capacity;
        private int _qq_vip;
        private int _vip_level;
        private int _dragon_stars;
        private int _platform_vip;
        private string _fbid;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"icon", DataFormat = DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"nickname_qq", DataFormat = DataFormat.Default)]
        public string nickname_qq
        {
            get { return _nickname_qq; }
            set { _nickname_qq = value; }
        }
        [ProtoMember(5, IsRequired = true, Name=@"nickname_game", DataFormat = DataFormat.Default)]
        public string nickname_game
        {
            get { return _nickname_game; }
            set { _nickname_game = value; }
        }
        [ProtoMember(6, IsRequired = true, Name=@"fighting_capacity", DataFormat = DataFormat.TwosComplement)]
        public int fighting_capacity
        {
            get { return _fighting_capacity; }
            set { _fighting_capacity = value; }
        }
        [ProtoMember(7, IsRequired = true, Name=@"is_accept", DataFormat = DataFormat.TwosComplement)]
        public int is_accept
        {
            get { return _is_accept; }
            set { _is_accept = value; }
        }
        [ProtoMember(8, IsRequired = true, Name=@"is_send", DataFormat = DataFormat.TwosComplement)]
        public int is_send
        {
            get { return _is_send; }
            set { _is_send = value; }
        }
        /// <summary>
        /// Repeated sub-messages under tag 9, each written as a length-prefixed CurrentStage;
        /// merging into an existing instance appends to this list, so earlier entries stay.
        /// </summary>
        [ProtoMember(9, Name=@"current_stage", DataFormat = DataFormat.Default)]
        public List<CurrentStage> current_stage
        {
            get { return _current_stage; }
        }

        [ProtoMember(10, IsRequired = true, Name=@"dragon_id", DataFormat = DataFormat.TwosComplement)]
        public int dragon_id
        {
            get { return _dragon_id; }
            set { _dragon_id = value; }
        }
        [ProtoMember(11, IsRequired = true, Name=@"openid", DataFormat = DataFormat.Default)]
        public string openid
        {
            get { return _openid; }
            set { _openid = value; }
        }
        /// <summary>
        /// long, like uid, so scores above int.MaxValue (2147483647) fit.
        /// </summary>
        [ProtoMember(12, IsRequired = true, Name=@"highest_score", DataFormat = DataFormat.TwosComplement)]
        public long highest_score
        {
            get { return _highest_score; }
            set { _highest_score = value; }
        }
        [ProtoMember(13, IsRequired = true, Name=@"use_times", DataFormat = DataFormat.TwosComplement)]
        public int use_times
        {
            get { return _use_times; }
            set { _use_times = value; }
        }
        /// <summary>
        /// A bool in the default format is a one-byte varint, 0 or 1; it is required, so false is
        /// still written.
        /// </summary>
        [ProtoMember(14, IsRequired = true, Name=@"dragon_capacity", DataFormat = DataFormat.Default)]
        public bool dragon_capacity
        {
            get { return _dragon_capacity; }
            set { _dragon_capacity = value; }
        }
        [ProtoMember(15, IsRequired = true, Name=@"qq_vip", DataFormat = DataFormat.TwosComplement)]
        public int qq_vip
        {
            get { return _qq_vip; }
            set { _qq_vip = value; }
        }
        [ProtoMember(16, IsRequired = true, Name=@"vip_level", DataFormat = DataFormat.TwosComplement)]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }
        [ProtoMember(17, IsRequired = true, Name=@"dragon_stars", DataFormat = DataFormat.TwosComplement)]
        public int dragon_stars
        {
            get { return _dragon_stars; }
            set { _dragon_stars = value; }
        }
        /// <summary>
        /// The only optional scalar here: 0 matches the default and is not written, and a message
        /// without tag 18 leaves it at 0.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(18, IsRequired = false, Name=@"platform_vip", DataFormat = DataFormat.TwosComplement)]
        public int platform_vip
        {
            get { return _platform_vip; }
            set { _platform_vip = value; }
        }
        /// <summary>
        /// Last tag, 19; any new field needs a tag number not already in use so existing messages
        /// still decode.
        /// </summary>
        [ProtoMember(19, IsRequired = true, Name=@"fbid", DataFormat = DataFormat.Default)]
        public string fbid
        {
            get { return _fbid; }
            set { _fbid = value; }
        }

        /// <summary>
        /// Explicit interface member, so it is reached only through IExtensible; protobuf-net uses
        /// it to keep unknown fields.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
}
