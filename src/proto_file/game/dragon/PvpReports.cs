/*
 * Defines a protobuf-net message with nine required fields: eight integers and one string,
 * enemy_name. Every field is written on each serialize. GetPvpReportsInfoResponse carries a list
 * of these.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name = @"PvpReports")]
    public class PvpReports : IExtensible
    {
        /// <summary>
        /// All nine fields are required, so zero values are still sent. Each costs at least two
        /// bytes: a key and a value.
        /// </summary>
        private int _own_score;
        private int _own_dragon_l;
        private int _own_dragon_r;
        private string _enemy_name;
        private int _enemy_score;
        private int _enemy_dragon_l;
        private int _enemy_dragon_r;
        private int _pvp_result;
        private int _score_change;
        private IExtension extensionObject;

        public PvpReports() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoMember(1, IsRequired = true, Name=@"own_score", DataFormat = DataFormat.TwosComplement)]
        public int own_score
        {
            get { return _own_score; }
            set { _own_score = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"own_dragon_l", DataFormat = DataFormat.TwosComplement)]
        public int own_dragon_l
        {
            get { return _own_dragon_l; }
            set { _own_dragon_l = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"own_dragon_r", DataFormat = DataFormat.TwosComplement)]
        public int own_dragon_r
        {
            get { return _own_dragon_r; }
            set { _own_dragon_r = value; }
        }
        /// <summary>
        /// _enemy_name has no initializer, so it is null until it is set or decoded.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"enemy_name", DataFormat = DataFormat.Default)]
        public string enemy_name
        {
            get { return _enemy_name; }
            set { _enemy_name = value; }
        }
        [ProtoMember(5, IsRequired = true, Name=@"enemy_score", DataFormat = DataFormat.TwosComplement)]
        public int enemy_score
        {
            get { return _enemy_score; }
            set { _enemy_score = value; }
        }
        [ProtoMember(6, IsRequired = true, Name=@"enemy_dragon_l", DataFormat = DataFormat.TwosComplement)]
        public int enemy_dragon_l
        {
            get { return _enemy_dragon_l; }
            set { _enemy_dragon_l = value; }
        }
        [ProtoMember(7, IsRequired = true, Name=@"enemy_dragon_r", DataFormat = DataFormat.TwosComplement)]
        public int enemy_dragon_r
        {
            get { return _enemy_dragon_r; }
            set { _enemy_dragon_r = value; }
        }
        /// <summary>
        /// pvp_result is a plain int. This class neither limits nor interprets its values.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name=@"pvp_result", DataFormat = DataFormat.TwosComplement)]
        public int pvp_result
        {
            get { return _pvp_result; }
            set { _pvp_result = value; }
        }
        /// <summary>
        /// score_change is signed, so a drop such as -15 is valid. As a TwosComplement varint it
        /// takes 10 bytes, while +15 takes 1.
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name=@"score_change", DataFormat = DataFormat.TwosComplement)]
        public int score_change
        {
            get { return _score_change; }
            set { _score_change = value; }
        }
    }
}
