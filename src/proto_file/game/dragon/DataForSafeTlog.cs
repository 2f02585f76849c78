/*
 * Declares a flat protobuf-net message of 159 optional members, 151 of them int and 8 of them
 * string, plus a slot that keeps any fields the contract does not declare. Each public property is
 * a plain get/set wrapper over its own private field, with no validation, no derived values and no
 * locking, so any link between members in a Count, Max, Min or Total group is up to whoever fills
 * the object. protobuf-net maps each property to a fixed field number through its ProtoMember
 * attribute. Zero ints and empty strings equal their DefaultValue and are left off the wire.
 */
namespace proto_file.game.dragon
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The ProtoContract name is used by protobuf-net for this type in schema output, but encoded
    /// bytes carry only field numbers, so renaming a property or the contract leaves existing data
    /// readable while changing a ProtoMember number does not. Serializable opts the type into .NET
    /// runtime serialization separately and has no effect on the protobuf encoding.
    /// </summary>
    [Serializable, ProtoContract(Name="DataForSafeTlog")]
    public class DataForSafeTlog : IExtensible
    {
        /// <summary>
        /// The int backing fields start at the CLR default of 0 and the string ones at
        /// string.Empty, matching every DefaultValue below, so a freshly constructed instance
        /// encodes to zero bytes while its extension slot is still null.
        /// </summary>
        private int _ClientEndTime;
        /// <summary>
        /// Starting strings at string.Empty means a fresh instance, or a decoded one whose bytes
        /// lacked this field, returns an empty string rather than null. The setter does not block
        /// null, and protobuf-net writes nothing for a null string member.
        /// </summary>
        private string _ClientVersion = string.Empty;
        private string _UserIP = string.Empty;
        private string _EquipmentType = string.Empty;
        private int _RoundMapID;
        private int _RoundGameType;
        /// <summary>
        /// This is one string, not a collection; whatever separators the text holds are opaque
        /// here, as the class never splits, counts or checks it.
        /// </summary>
        private string _RoundEnemyIDList = string.Empty;
        private int _EnemyPlaneRound;
        private int _RoundRoleHP;
        private int _RoundRoleAttack;
        private int _RoundRoleDefense;
        private int _RoundRoleCrit;
        private int _RoundDragonSkillID;
        private int _RoundUserLeftPetID;
        private int _RoundUserLeftPetLevel;
        private int _RoundUserRightPetID;
        private int _RoundUserRightPetLevel;
        private int _RoundItem1UseCount;
        private int _RoundItem1SurplusCount;
        private int _RoundItem2UseCount;
        private int _RoundItem2SurplusCount;
        private int _RoundEndType;
        private int _RoundTimeUse;
        private int _RoundRate;
        private int _IsTopScore;
        private int _RoundScore;
        private int _RoundKillEnemyScore;
        private int _RoundFriendScore;
        private int _RoundEquipmentScore;
        private int _RoundStage;
        private int _SecInitialScore;
        private int _SecInitialGold;
        private int _SecInitialExp;
        private int _SecClientScore;
        private int _SecScoreBuff;
        private int _SecMoneyBuff;
        private int _SecExpBuff;
        private int _RoundDragonSoulScore;
        private int _RoundExp;
        private int _RoundKillEnemyCount;
        private int _RoundGold;
        private int _RoundVitTotal;
        private int _RoundGoldTotal;
        private int _RoundDiamondTotal;
        private int _PauseCount;
        /// <summary>
        /// Both pause strings are free text kept apart from the integer PauseCount; nothing here
        /// checks that the number of entries in either string agrees with that count.
        /// </summary>
        private string _PauseTimeDetail = string.Empty;
        private string _PauseTimeIntervalDetail = string.Empty;
        private int _UserPlanDamage;
        private int _FriendPlanDamage;
        private int _FriendPlanCastTimeMax;
        private int _FriendPlanCastTimeMin;
        private int _FriendPlanCastTimeTotal;
        private int _FriendPlanAppearCount;
        private int _UserPlanHP;
        private int _AddHPCount;
        private int _AddHPMax;
        private int _AddHPMin;
        private int _AddHPTotal;
        private int _AddHPItemAppearCount;
        private int _AddHPItemEatCount;
        private int _AddHPItemMax;
        private int _AddHPItemMin;
        private int _AddHPItemTotal;
        private int _ReduceHPCount;
        private int _ReduceHPMax;
        private int _ReduceHPMin;
        private int _ReduceHPTotal;
        private int _EndHP;
        private int _RoundDieCount;
        private int _RoundReviveCount;
        private int _RoundEnemyCount;
        private int _RoundEnemyKillCount;
        private int _RoundEnemyHPMax;
        private int _RoundEnemyHPMin;
        private int _RoundEnemyHPTotal;
        private int _RoundEnemyReduceHPMax;
        private int _RoundEnemyReduceHPMin;
        private int _RoundEnemyReduceHPTotal;
        private int _RoundEnemyBeAttackCount;
        private int _RoundBossCount;
        private int _RoundBossKillCount;
        private int _RoundBossHPMax;
        private int _RoundBossHPMin;
        private int _RoundBossHPTotal;
        private int _RoundBossReduceHPMax;
        private int _RoundBossReduceHPMin;
        private int _RoundBossReduceHPTotal;
        private int _RoundBossBeAttackCount;
        /// <summary>
        /// These are the last two of the eight string members; like the others they are
        /// length-prefixed, so each non-empty value costs its UTF-8 bytes plus a two-byte key and a
        /// varint length.
        /// </summary>
        private string _RoundBossPlanHp = string.Empty;
        private string _RoundBossKillTime = string.Empty;
        private int _RushBossKillCount;
        private int _RushPlanKillCount;
        private int _ComboMax;
        private int _ComboTotalCount;
        private int _ComboTotalScore;
        private int _ComboScoreMax;
        private int _ComboScoreMin;
        private int _StartFlyTime;
        private int _RoundFlyTimeTotal;
        private int _RoundDragonSkillCount;
        private int _RoundAttackItemCount;
        private int _RoundEatAttackItemCount;
        private int _RoundAddAtkCastMax;
        private int _RoundAddAtkCastMin;
        private int _RoundAddAtkCastTotal;
        private int _RoundRampageCount;
        private int _RoundRampageCastMax;
        private int _RoundRampageCastMin;
        private int _RoundRampageCastTotal;
        private int _RoundShieldCount;
        private int _RoundEatShieldCount;
        private int _RoundShieldCastMax;
        private int _RoundShieldCastMin;
        private int _RoundShieldCastTotal;
        private int _EnemyPlanScoreTotal;
        private int _EnemyPlanScoreMax;
        private int _EnemyPlanScoreMin;
        private int _BossScoreTotal;
        private int _BossScoreMax;
        private int _BossScoreMin;
        private int _YellowCrystalCount;
        private int _YellowCrystalEatCount;
        private int _LeftArea1BulletCount;
        private int _LeftArea2BulletCount;
        private int _LeftArea3BulletCount;
        private int _RightArea1BulletCount;
        private int _RightArea2BulletCount;
        private int _RightArea3BulletCount;
        private int _AboveArea1BulletCount;
        private int _AboveArea2BulletCount;
        private int _AboveArea3BulletCount;
        private int _BelowArea1BulletCount;
        private int _BelowArea2BulletCount;
        private int _BelowArea3BulletCount;
        private int _SpecialBulletCount1;
        private int _SpecialBulletCount2;
        private int _UserPlanDPSMax;
        private int _UserPlanLengthMax;
        private int _UserPlanWidthMax;
        private int _UserPlanLengthMax1;
        private int _UserPlanWidthMax1;
        private int _RoundUserLeftPetSword;
        private int _RoundUserLeftPetElementAtk;
        private int _RoundUserLeftPetSkillID;
        private int _RoundUserLeftPetSkillLevel;
        private int _RoundUserRightPetSword;
        private int _RoundUserRightPetElementAtk;
        private int _RoundUserRightPetSkillID;
        private int _RoundUserRightPetSkillLevel;
        private int _MoveUpTotal;
        private int _MoveDownTotal;
        private int _MoveLeftTotal;
        private int _MoveRightTotal;
        private int _ComboTimeMax;
        private int _MagnetRadiusMax;
        private int _MagnetRadiusMin;
        private int _RoundDragonSkillKillMax;
        private int _RoundDragonSkillKillMin;
        private int _RoundDragonSkillKillTotal;
        /// <summary>
        /// Stays null until protobuf-net meets an unknown field while decoding, or until
        /// GetExtensionObject is called with createIfMissing set. No public property exposes it, so
        /// it is reachable only through the IExtensible interface.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit interface implementation keeps this method off the public surface of the
        /// message; it can only be called through an IExtensible reference. protobuf-net calls it
        /// with createIfMissing true when it has unknown fields to store and false when it only
        /// reads what is already there.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Passing the field by ref lets the Extensible helper create the extension object on
            // first demand and store it straight into this instance, so later calls get that
            // stored object. With createIfMissing false and nothing stored yet, the result is
            // null.
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Field 1 is a varint with key byte 0x08, from (1 &lt;&lt; 3) | 0. TwosComplement writes
        /// the int as a plain varint: 100 takes one byte after the key and 300 takes two (0xAC
        /// 0x02). A negative value is sign-extended to 64 bits and takes ten bytes, so -1 costs
        /// eleven bytes with its key. A value of 0 matches DefaultValue and is not written at all.
        /// </summary>
        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="ClientEndTime", DataFormat=DataFormat.TwosComplement)]
        public int ClientEndTime
        {
            // Every getter in this class returns its backing field unchanged, and every setter
            // stores the assigned value with no range, null or consistency check.
            get
            {
                return this._ClientEndTime;
            }
            set
            {
                this._ClientEndTime = value;
            }
        }

        /// <summary>
        /// Strings use wire type 2, so field 2 has key 0x12, from (2 &lt;&lt; 3) | 2, followed by a
        /// varint byte count and the UTF-8 bytes; "abc" encodes as 0x12 0x03 and then three bytes.
        /// An empty string equals the DefaultValue and is omitted, so a reader cannot tell an empty
        /// value from one never set.
        /// </summary>
        [DefaultValue(""), ProtoMember(2, IsRequired=false, Name="ClientVersion", DataFormat=DataFormat.Default)]
        public string ClientVersion
        {
            get
            {
                return this._ClientVersion;
            }
            set
            {
                this._ClientVersion = value;
            }
        }

        /// <summary>
        /// Stored as text with no parsing or format check, so whatever the caller assigns is sent
        /// verbatim. The length prefix counts UTF-8 bytes, not characters, so a non-ASCII character
        /// makes the prefix larger than the string's Length.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="UserIP", DataFormat=DataFormat.Default), DefaultValue("")]
        public string UserIP
        {
            get
            {
                return this._UserIP;
            }
            set
            {
                this._UserIP = value;
            }
        }

        /// <summary>
        /// The order of attributes inside the brackets varies from member to member and has no
        /// effect; only the ProtoMember number, IsRequired, DataFormat and DefaultValue decide how
        /// a member is encoded.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="EquipmentType", DataFormat=DataFormat.Default), DefaultValue("")]
        public string EquipmentType
        {
            get
            {
                return this._EquipmentType;
            }
            set
            {
                this._EquipmentType = value;
            }
        }

        /// <summary>
        /// Field 5 uses key byte 0x28. Ids are plain ints with no range check, and an id of 0 looks
        /// the same on the wire as one never assigned, because both are omitted.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="RoundMapID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundMapID
        {
            get
            {
                return this._RoundMapID;
            }
            set
            {
                this._RoundMapID = value;
            }
        }

        /// <summary>
        /// An int rather than an enum, so any integer round-trips unchanged; this class assigns no
        /// meaning to particular values.
        /// </summary>
        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="RoundGameType", DataFormat=DataFormat.TwosComplement)]
        public int RoundGameType
        {
            get
            {
                return this._RoundGameType;
            }
            set
            {
                this._RoundGameType = value;
            }
        }

        [DefaultValue(""), ProtoMember(7, IsRequired=false, Name="RoundEnemyIDList", DataFormat=DataFormat.Default)]
        public string RoundEnemyIDList
        {
            get
            {
                return this._RoundEnemyIDList;
            }
            set
            {
                this._RoundEnemyIDList = value;
            }
        }

        [DefaultValue(0), ProtoMember(8, IsRequired=false, Name="EnemyPlaneRound", DataFormat=DataFormat.TwosComplement)]
        public int EnemyPlaneRound
        {
            get
            {
                return this._EnemyPlaneRound;
            }
            set
            {
                this._EnemyPlaneRound = value;
            }
        }

        /// <summary>
        /// The four role members at 9 to 12 are set one by one; none is derived from another, and
        /// each accepts any int, including negatives that take ten bytes on the wire.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="RoundRoleHP", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundRoleHP
        {
            get
            {
                return this._RoundRoleHP;
            }
            set
            {
                this._RoundRoleHP = value;
            }
        }

        [DefaultValue(0), ProtoMember(10, IsRequired=false, Name="RoundRoleAttack", DataFormat=DataFormat.TwosComplement)]
        public int RoundRoleAttack
        {
            get
            {
                return this._RoundRoleAttack;
            }
            set
            {
                this._RoundRoleAttack = value;
            }
        }

        [DefaultValue(0), ProtoMember(11, IsRequired=false, Name="RoundRoleDefense", DataFormat=DataFormat.TwosComplement)]
        public int RoundRoleDefense
        {
            get
            {
                return this._RoundRoleDefense;
            }
            set
            {
                this._RoundRoleDefense = value;
            }
        }

        [ProtoMember(12, IsRequired=false, Name="RoundRoleCrit", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundRoleCrit
        {
            get
            {
                return this._RoundRoleCrit;
            }
            set
            {
                this._RoundRoleCrit = value;
            }
        }

        [ProtoMember(13, IsRequired=false, Name="RoundDragonSkillID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundDragonSkillID
        {
            get
            {
                return this._RoundDragonSkillID;
            }
            set
            {
                this._RoundDragonSkillID = value;
            }
        }

        /// <summary>
        /// Fields 14 and 15 are the last numbers whose key fits in one byte: 14 encodes as 0x70 and
        /// 15 as 0x78. From field 16 on, every key needs two varint bytes, since 16 &lt;&lt; 3 is
        /// already 128.
        /// </summary>
        [DefaultValue(0), ProtoMember(14, IsRequired=false, Name="RoundUserLeftPetID", DataFormat=DataFormat.TwosComplement)]
        public int RoundUserLeftPetID
        {
            get
            {
                return this._RoundUserLeftPetID;
            }
            set
            {
                this._RoundUserLeftPetID = value;
            }
        }

        [DefaultValue(0), ProtoMember(15, IsRequired=false, Name="RoundUserLeftPetLevel", DataFormat=DataFormat.TwosComplement)]
        public int RoundUserLeftPetLevel
        {
            get
            {
                return this._RoundUserLeftPetLevel;
            }
            set
            {
                this._RoundUserLeftPetLevel = value;
            }
        }

        /// <summary>
        /// Field 16 has key 128, written as 0x80 0x01, so from here to the end each non-zero member
        /// carries one more key byte than the members at 1 to 15.
        /// </summary>
        [DefaultValue(0), ProtoMember(16, IsRequired=false, Name="RoundUserRightPetID", DataFormat=DataFormat.TwosComplement)]
        public int RoundUserRightPetID
        {
            get
            {
                return this._RoundUserRightPetID;
            }
            set
            {
                this._RoundUserRightPetID = value;
            }
        }

        [ProtoMember(17, IsRequired=false, Name="RoundUserRightPetLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundUserRightPetLevel
        {
            get
            {
                return this._RoundUserRightPetLevel;
            }
            set
            {
                this._RoundUserRightPetLevel = value;
            }
        }

        /// <summary>
        /// The Item1 and Item2 pairs are four independent ints; nothing ties a UseCount to its
        /// SurplusCount or stops either from going negative.
        /// </summary>
        [ProtoMember(18, IsRequired=false, Name="RoundItem1UseCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundItem1UseCount
        {
            get
            {
                return this._RoundItem1UseCount;
            }
            set
            {
                this._RoundItem1UseCount = value;
            }
        }

        [ProtoMember(19, IsRequired=false, Name="RoundItem1SurplusCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundItem1SurplusCount
        {
            get
            {
                return this._RoundItem1SurplusCount;
            }
            set
            {
                this._RoundItem1SurplusCount = value;
            }
        }

        [ProtoMember(20, IsRequired=false, Name="RoundItem2UseCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundItem2UseCount
        {
            get
            {
                return this._RoundItem2UseCount;
            }
            set
            {
                this._RoundItem2UseCount = value;
            }
        }

        [ProtoMember(21, IsRequired=false, Name="RoundItem2SurplusCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundItem2SurplusCount
        {
            get
            {
                return this._RoundItem2SurplusCount;
            }
            set
            {
                this._RoundItem2SurplusCount = value;
            }
        }

        /// <summary>
        /// RoundEndType, RoundTimeUse and RoundRate get no unit or scaling in this class, so the
        /// number written is exactly the number assigned; 1000 becomes the two varint bytes 0xE8
        /// 0x07.
        /// </summary>
        [DefaultValue(0), ProtoMember(22, IsRequired=false, Name="RoundEndType", DataFormat=DataFormat.TwosComplement)]
        public int RoundEndType
        {
            get
            {
                return this._RoundEndType;
            }
            set
            {
                this._RoundEndType = value;
            }
        }

        [ProtoMember(23, IsRequired=false, Name="RoundTimeUse", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundTimeUse
        {
            get
            {
                return this._RoundTimeUse;
            }
            set
            {
                this._RoundTimeUse = value;
            }
        }

        [DefaultValue(0), ProtoMember(24, IsRequired=false, Name="RoundRate", DataFormat=DataFormat.TwosComplement)]
        public int RoundRate
        {
            get
            {
                return this._RoundRate;
            }
            set
            {
                this._RoundRate = value;
            }
        }

        /// <summary>
        /// Although the name reads like a flag, this is an int: values other than 0 and 1 are
        /// accepted and sent as given, and 0 is omitted like every default, so a reader sees 0
        /// whether it was set to 0 or never set.
        /// </summary>
        [DefaultValue(0), ProtoMember(25, IsRequired=false, Name="IsTopScore", DataFormat=DataFormat.TwosComplement)]
        public int IsTopScore
        {
            get
            {
                return this._IsTopScore;
            }
            set
            {
                this._IsTopScore = value;
            }
        }

        /// <summary>
        /// RoundScore and the members at 27 to 29 are stored separately; the class never sums them
        /// or compares them with RoundScore, so any rule that the parts add up must be kept by the
        /// code that fills them.
        /// </summary>
        [DefaultValue(0), ProtoMember(26, IsRequired=false, Name="RoundScore", DataFormat=DataFormat.TwosComplement)]
        public int RoundScore
        {
            get
            {
                return this._RoundScore;
            }
            set
            {
                this._RoundScore = value;
            }
        }

        [ProtoMember(27, IsRequired=false, Name="RoundKillEnemyScore", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundKillEnemyScore
        {
            get
            {
                return this._RoundKillEnemyScore;
            }
            set
            {
                this._RoundKillEnemyScore = value;
            }
        }

        [DefaultValue(0), ProtoMember(28, IsRequired=false, Name="RoundFriendScore", DataFormat=DataFormat.TwosComplement)]
        public int RoundFriendScore
        {
            get
            {
                return this._RoundFriendScore;
            }
            set
            {
                this._RoundFriendScore = value;
            }
        }

        [DefaultValue(0), ProtoMember(29, IsRequired=false, Name="RoundEquipmentScore", DataFormat=DataFormat.TwosComplement)]
        public int RoundEquipmentScore
        {
            get
            {
                return this._RoundEquipmentScore;
            }
            set
            {
                this._RoundEquipmentScore = value;
            }
        }

        /// <summary>
        /// Numbering jumps from 29 to 32, so no property uses 30 or 31. Incoming bytes under either
        /// number are kept in the extension object and written out again on encode, so giving a new
        /// property one of those numbers would change how such bytes are read.
        /// </summary>
        [DefaultValue(0), ProtoMember(32, IsRequired=false, Name="RoundStage", DataFormat=DataFormat.TwosComplement)]
        public int RoundStage
        {
            get
            {
                return this._RoundStage;
            }
            set
            {
                this._RoundStage = value;
            }
        }

        /// <summary>
        /// Fields 33 to 36 are followed by another gap at 37 and 38 before the three members at 39
        /// to 41; as with every gap in this contract, those numbers simply match no property.
        /// </summary>
        [ProtoMember(33, IsRequired=false, Name="SecInitialScore", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int SecInitialScore
        {
            get
            {
                return this._SecInitialScore;
            }
            set
            {
                this._SecInitialScore = value;
            }
        }

        [DefaultValue(0), ProtoMember(34, IsRequired=false, Name="SecInitialGold", DataFormat=DataFormat.TwosComplement)]
        public int SecInitialGold
        {
            get
            {
                return this._SecInitialGold;
            }
            set
            {
                this._SecInitialGold = value;
            }
        }

        [DefaultValue(0), ProtoMember(35, IsRequired=false, Name="SecInitialExp", DataFormat=DataFormat.TwosComplement)]
        public int SecInitialExp
        {
            get
            {
                return this._SecInitialExp;
            }
            set
            {
                this._SecInitialExp = value;
            }
        }

        [DefaultValue(0), ProtoMember(36, IsRequired=false, Name="SecClientScore", DataFormat=DataFormat.TwosComplement)]
        public int SecClientScore
        {
            get
            {
                return this._SecClientScore;
            }
            set
            {
                this._SecClientScore = value;
            }
        }

        /// <summary>
        /// The three Buff members are ints with no scaling here, so a percentage or multiplier has
        /// to be an integer before assignment; 150 is stored and sent as 150, the two varint bytes
        /// 0x96 0x01.
        /// </summary>
        [DefaultValue(0), ProtoMember(39, IsRequired=false, Name="SecScoreBuff", DataFormat=DataFormat.TwosComplement)]
        public int SecScoreBuff
        {
            get
            {
                return this._SecScoreBuff;
            }
            set
            {
                this._SecScoreBuff = value;
            }
        }

        [DefaultValue(0), ProtoMember(40, IsRequired=false, Name="SecMoneyBuff", DataFormat=DataFormat.TwosComplement)]
        public int SecMoneyBuff
        {
            get
            {
                return this._SecMoneyBuff;
            }
            set
            {
                this._SecMoneyBuff = value;
            }
        }

        [ProtoMember(41, IsRequired=false, Name="SecExpBuff", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int SecExpBuff
        {
            get
            {
                return this._SecExpBuff;
            }
            set
            {
                this._SecExpBuff = value;
            }
        }

        [ProtoMember(42, IsRequired=false, Name="RoundDragonSoulScore", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundDragonSoulScore
        {
            get
            {
                return this._RoundDragonSoulScore;
            }
            set
            {
                this._RoundDragonSoulScore = value;
            }
        }

        [DefaultValue(0), ProtoMember(43, IsRequired=false, Name="RoundExp", DataFormat=DataFormat.TwosComplement)]
        public int RoundExp
        {
            get
            {
                return this._RoundExp;
            }
            set
            {
                this._RoundExp = value;
            }
        }

        [DefaultValue(0), ProtoMember(44, IsRequired=false, Name="RoundKillEnemyCount", DataFormat=DataFormat.TwosComplement)]
        public int RoundKillEnemyCount
        {
            get
            {
                return this._RoundKillEnemyCount;
            }
            set
            {
                this._RoundKillEnemyCount = value;
            }
        }

        [ProtoMember(45, IsRequired=false, Name="RoundGold", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundGold
        {
            get
            {
                return this._RoundGold;
            }
            set
            {
                this._RoundGold = value;
            }
        }

        /// <summary>
        /// The Total members at 46 to 48 are ints like the rest, so they top out at 2147483647,
        /// which takes five varint bytes, the most any non-negative int needs. A caller adding into
        /// them has to keep the sum within int range before assigning it.
        /// </summary>
        [ProtoMember(46, IsRequired=false, Name="RoundVitTotal", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundVitTotal
        {
            get
            {
                return this._RoundVitTotal;
            }
            set
            {
                this._RoundVitTotal = value;
            }
        }

        [DefaultValue(0), ProtoMember(47, IsRequired=false, Name="RoundGoldTotal", DataFormat=DataFormat.TwosComplement)]
        public int RoundGoldTotal
        {
            get
            {
                return this._RoundGoldTotal;
            }
            set
            {
                this._RoundGoldTotal = value;
            }
        }

        [DefaultValue(0), ProtoMember(48, IsRequired=false, Name="RoundDiamondTotal", DataFormat=DataFormat.TwosComplement)]
        public int RoundDiamondTotal
        {
            get
            {
                return this._RoundDiamondTotal;
            }
            set
            {
                this._RoundDiamondTotal = value;
            }
        }

        [ProtoMember(49, IsRequired=false, Name="PauseCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int PauseCount
        {
            get
            {
                return this._PauseCount;
            }
            set
            {
                this._PauseCount = value;
            }
        }

        /// <summary>
        /// Fields 50 and 51 are strings, with keys 0x92 0x03 and 0x9A 0x03 from (50 &lt;&lt; 3) | 2
        /// = 402 and (51 &lt;&lt; 3) | 2 = 410.
        /// </summary>
        [ProtoMember(50, IsRequired=false, Name="PauseTimeDetail", DataFormat=DataFormat.Default), DefaultValue("")]
        public string PauseTimeDetail
        {
            get
            {
                return this._PauseTimeDetail;
            }
            set
            {
                this._PauseTimeDetail = value;
            }
        }

        [ProtoMember(51, IsRequired=false, Name="PauseTimeIntervalDetail", DataFormat=DataFormat.Default), DefaultValue("")]
        public string PauseTimeIntervalDetail
        {
            get
            {
                return this._PauseTimeIntervalDetail;
            }
            set
            {
                this._PauseTimeIntervalDetail = value;
            }
        }

        /// <summary>
        /// Numbering jumps from 51 to 56 and from 56 to 59, leaving 52 to 55, 57 and 58 with no
        /// property; data under those numbers goes to the extension object on decode.
        /// </summary>
        [ProtoMember(56, IsRequired=false, Name="UserPlanDamage", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int UserPlanDamage
        {
            get
            {
                return this._UserPlanDamage;
            }
            set
            {
                this._UserPlanDamage = value;
            }
        }

        [ProtoMember(59, IsRequired=false, Name="FriendPlanDamage", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int FriendPlanDamage
        {
            get
            {
                return this._FriendPlanDamage;
            }
            set
            {
                this._FriendPlanDamage = value;
            }
        }

        /// <summary>
        /// FriendPlanCastTime Max, Min and Total are three separate ints; the class keeps no
        /// samples, so it cannot recompute any of them, and a Max lower than Min is accepted
        /// without complaint.
        /// </summary>
        [ProtoMember(60, IsRequired=false, Name="FriendPlanCastTimeMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int FriendPlanCastTimeMax
        {
            get
            {
                return this._FriendPlanCastTimeMax;
            }
            set
            {
                this._FriendPlanCastTimeMax = value;
            }
        }

        [ProtoMember(61, IsRequired=false, Name="FriendPlanCastTimeMin", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int FriendPlanCastTimeMin
        {
            get
            {
                return this._FriendPlanCastTimeMin;
            }
            set
            {
                this._FriendPlanCastTimeMin = value;
            }
        }

        [DefaultValue(0), ProtoMember(62, IsRequired=false, Name="FriendPlanCastTimeTotal", DataFormat=DataFormat.TwosComplement)]
        public int FriendPlanCastTimeTotal
        {
            get
            {
                return this._FriendPlanCastTimeTotal;
            }
            set
            {
                this._FriendPlanCastTimeTotal = value;
            }
        }

        [DefaultValue(0), ProtoMember(63, IsRequired=false, Name="FriendPlanAppearCount", DataFormat=DataFormat.TwosComplement)]
        public int FriendPlanAppearCount
        {
            get
            {
                return this._FriendPlanAppearCount;
            }
            set
            {
                this._FriendPlanAppearCount = value;
            }
        }

        [ProtoMember(64, IsRequired=false, Name="UserPlanHP", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int UserPlanHP
        {
            get
            {
                return this._UserPlanHP;
            }
            set
            {
                this._UserPlanHP = value;
            }
        }

        /// <summary>
        /// AddHPCount, Max, Min and Total follow the Count, Max, Min, Total pattern used by several
        /// groups below. A Min of 0 is omitted on the wire like any default, so a reader cannot
        /// tell a real minimum of 0 from a group that was never filled.
        /// </summary>
        [DefaultValue(0), ProtoMember(65, IsRequired=false, Name="AddHPCount", DataFormat=DataFormat.TwosComplement)]
        public int AddHPCount
        {
            get
            {
                return this._AddHPCount;
            }
            set
            {
                this._AddHPCount = value;
            }
        }

        [ProtoMember(66, IsRequired=false, Name="AddHPMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int AddHPMax
        {
            get
            {
                return this._AddHPMax;
            }
            set
            {
                this._AddHPMax = value;
            }
        }

        [ProtoMember(67, IsRequired=false, Name="AddHPMin", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int AddHPMin
        {
            get
            {
                return this._AddHPMin;
            }
            set
            {
                this._AddHPMin = value;
            }
        }

        [ProtoMember(68, IsRequired=false, Name="AddHPTotal", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int AddHPTotal
        {
            get
            {
                return this._AddHPTotal;
            }
            set
            {
                this._AddHPTotal = value;
            }
        }

        /// <summary>
        /// The AddHPItem members at 69 to 73 form a second, independent set of the same shape;
        /// their values are not folded into AddHPTotal or any other member.
        /// </summary>
        [DefaultValue(0), ProtoMember(69, IsRequired=false, Name="AddHPItemAppearCount", DataFormat=DataFormat.TwosComplement)]
        public int AddHPItemAppearCount
        {
            get
            {
                return this._AddHPItemAppearCount;
            }
            set
            {
                this._AddHPItemAppearCount = value;
            }
        }

        [DefaultValue(0), ProtoMember(70, IsRequired=false, Name="AddHPItemEatCount", DataFormat=DataFormat.TwosComplement)]
        public int AddHPItemEatCount
        {
            get
            {
                return this._AddHPItemEatCount;
            }
            set
            {
                this._AddHPItemEatCount = value;
            }
        }

        [DefaultValue(0), ProtoMember(71, IsRequired=false, Name="AddHPItemMax", DataFormat=DataFormat.TwosComplement)]
        public int AddHPItemMax
        {
            get
            {
                return this._AddHPItemMax;
            }
            set
            {
                this._AddHPItemMax = value;
            }
        }

        [DefaultValue(0), ProtoMember(72, IsRequired=false, Name="AddHPItemMin", DataFormat=DataFormat.TwosComplement)]
        public int AddHPItemMin
        {
            get
            {
                return this._AddHPItemMin;
            }
            set
            {
                this._AddHPItemMin = value;
            }
        }

        [DefaultValue(0), ProtoMember(73, IsRequired=false, Name="AddHPItemTotal", DataFormat=DataFormat.TwosComplement)]
        public int AddHPItemTotal
        {
            get
            {
                return this._AddHPItemTotal;
            }
            set
            {
                this._AddHPItemTotal = value;
            }
        }

        /// <summary>
        /// The ReduceHP members at 74 to 77 mirror the AddHP group; amounts are whatever ints the
        /// caller assigns, positive or negative, with each negative one costing ten bytes on the
        /// wire.
        /// </summary>
        [DefaultValue(0), ProtoMember(74, IsRequired=false, Name="ReduceHPCount", DataFormat=DataFormat.TwosComplement)]
        public int ReduceHPCount
        {
            get
            {
                return this._ReduceHPCount;
            }
            set
            {
                this._ReduceHPCount = value;
            }
        }

        [ProtoMember(75, IsRequired=false, Name="ReduceHPMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int ReduceHPMax
        {
            get
            {
                return this._ReduceHPMax;
            }
            set
            {
                this._ReduceHPMax = value;
            }
        }

        [ProtoMember(76, IsRequired=false, Name="ReduceHPMin", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int ReduceHPMin
        {
            get
            {
                return this._ReduceHPMin;
            }
            set
            {
                this._ReduceHPMin = value;
            }
        }

        [ProtoMember(77, IsRequired=false, Name="ReduceHPTotal", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int ReduceHPTotal
        {
            get
            {
                return this._ReduceHPTotal;
            }
            set
            {
                this._ReduceHPTotal = value;
            }
        }

        /// <summary>
        /// EndHP is set directly; the class does not derive it from RoundRoleHP, UserPlanHP or the
        /// add and reduce totals, so a trace such as 100 + 30 - 50 = 80 holds only if the caller
        /// set all four to agree.
        /// </summary>
        [ProtoMember(78, IsRequired=false, Name="EndHP", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int EndHP
        {
            get
            {
                return this._EndHP;
            }
            set
            {
                this._EndHP = value;
            }
        }

        /// <summary>
        /// RoundDieCount and RoundReviveCount are independent counters; either may exceed the
        /// other, since the setters check nothing.
        /// </summary>
        [DefaultValue(0), ProtoMember(79, IsRequired=false, Name="RoundDieCount", DataFormat=DataFormat.TwosComplement)]
        public int RoundDieCount
        {
            get
            {
                return this._RoundDieCount;
            }
            set
            {
                this._RoundDieCount = value;
            }
        }

        [ProtoMember(80, IsRequired=false, Name="RoundReviveCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundReviveCount
        {
            get
            {
                return this._RoundReviveCount;
            }
            set
            {
                this._RoundReviveCount = value;
            }
        }

        /// <summary>
        /// The enemy members at 81 to 89 and the boss members at 90 to 98 share one nine-member
        /// layout: a count, a kill count, HP Max, Min and Total, reduce HP Max, Min and Total, and
        /// a be-attack count.
        /// </summary>
        [DefaultValue(0), ProtoMember(81, IsRequired=false, Name="RoundEnemyCount", DataFormat=DataFormat.TwosComplement)]
        public int RoundEnemyCount
        {
            get
            {
                return this._RoundEnemyCount;
            }
            set
            {
                this._RoundEnemyCount = value;
            }
        }

        [DefaultValue(0), ProtoMember(82, IsRequired=false, Name="RoundEnemyKillCount", DataFormat=DataFormat.TwosComplement)]
        public int RoundEnemyKillCount
        {
            get
            {
                return this._RoundEnemyKillCount;
            }
            set
            {
                this._RoundEnemyKillCount = value;
            }
        }

        [ProtoMember(83, IsRequired=false, Name="RoundEnemyHPMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundEnemyHPMax
        {
            get
            {
                return this._RoundEnemyHPMax;
            }
            set
            {
                this._RoundEnemyHPMax = value;
            }
        }

        [ProtoMember(84, IsRequired=false, Name="RoundEnemyHPMin", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundEnemyHPMin
        {
            get
            {
                return this._RoundEnemyHPMin;
            }
            set
            {
                this._RoundEnemyHPMin = value;
            }
        }

        /// <summary>
        /// Totals get no overflow check here: if a caller adds 30000 values of 100000 each, the
        /// true sum 3000000000 exceeds int range and, in C#'s default unchecked context, wraps to
        /// -1294967296, which would then be sent as a ten-byte negative varint.
        /// </summary>
        [ProtoMember(85, IsRequired=false, Name="RoundEnemyHPTotal", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundEnemyHPTotal
        {
            get
            {
                return this._RoundEnemyHPTotal;
            }
            set
            {
                this._RoundEnemyHPTotal = value;
            }
        }

        [DefaultValue(0), ProtoMember(86, IsRequired=false, Name="RoundEnemyReduceHPMax", DataFormat=DataFormat.TwosComplement)]
        public int RoundEnemyReduceHPMax
        {
            get
            {
                return this._RoundEnemyReduceHPMax;
            }
            set
            {
                this._RoundEnemyReduceHPMax = value;
            }
        }

        [DefaultValue(0), ProtoMember(87, IsRequired=false, Name="RoundEnemyReduceHPMin", DataFormat=DataFormat.TwosComplement)]
        public int RoundEnemyReduceHPMin
        {
            get
            {
                return this._RoundEnemyReduceHPMin;
            }
            set
            {
                this._RoundEnemyReduceHPMin = value;
            }
        }

        [ProtoMember(88, IsRequired=false, Name="RoundEnemyReduceHPTotal", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundEnemyReduceHPTotal
        {
            get
            {
                return this._RoundEnemyReduceHPTotal;
            }
            set
            {
                this._RoundEnemyReduceHPTotal = value;
            }
        }

        [ProtoMember(89, IsRequired=false, Name="RoundEnemyBeAttackCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundEnemyBeAttackCount
        {
            get
            {
                return this._RoundEnemyBeAttackCount;
            }
            set
            {
                this._RoundEnemyBeAttackCount = value;
            }
        }

        /// <summary>
        /// The boss group keeps only aggregate ints; nothing here is a repeated field, so any
        /// per-boss detail travels only in the two strings at 99 and 100.
        /// </summary>
        [DefaultValue(0), ProtoMember(90, IsRequired=false, Name="RoundBossCount", DataFormat=DataFormat.TwosComplement)]
        public int RoundBossCount
        {
            get
            {
                return this._RoundBossCount;
            }
            set
            {
                this._RoundBossCount = value;
            }
        }

        [ProtoMember(91, IsRequired=false, Name="RoundBossKillCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundBossKillCount
        {
            get
            {
                return this._RoundBossKillCount;
            }
            set
            {
                this._RoundBossKillCount = value;
            }
        }

        [DefaultValue(0), ProtoMember(92, IsRequired=false, Name="RoundBossHPMax", DataFormat=DataFormat.TwosComplement)]
        public int RoundBossHPMax
        {
            get
            {
                return this._RoundBossHPMax;
            }
            set
            {
                this._RoundBossHPMax = value;
            }
        }

        [ProtoMember(93, IsRequired=false, Name="RoundBossHPMin", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundBossHPMin
        {
            get
            {
                return this._RoundBossHPMin;
            }
            set
            {
                this._RoundBossHPMin = value;
            }
        }

        [DefaultValue(0), ProtoMember(94, IsRequired=false, Name="RoundBossHPTotal", DataFormat=DataFormat.TwosComplement)]
        public int RoundBossHPTotal
        {
            get
            {
                return this._RoundBossHPTotal;
            }
            set
            {
                this._RoundBossHPTotal = value;
            }
        }

        [DefaultValue(0), ProtoMember(95, IsRequired=false, Name="RoundBossReduceHPMax", DataFormat=DataFormat.TwosComplement)]
        public int RoundBossReduceHPMax
        {
            get
            {
                return this._RoundBossReduceHPMax;
            }
            set
            {
                this._RoundBossReduceHPMax = value;
            }
        }

        [ProtoMember(96, IsRequired=false, Name="RoundBossReduceHPMin", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundBossReduceHPMin
        {
            get
            {
                return this._RoundBossReduceHPMin;
            }
            set
            {
                this._RoundBossReduceHPMin = value;
            }
        }

        [DefaultValue(0), ProtoMember(97, IsRequired=false, Name="RoundBossReduceHPTotal", DataFormat=DataFormat.TwosComplement)]
        public int RoundBossReduceHPTotal
        {
            get
            {
                return this._RoundBossReduceHPTotal;
            }
            set
            {
                this._RoundBossReduceHPTotal = value;
            }
        }

        [ProtoMember(98, IsRequired=false, Name="RoundBossBeAttackCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundBossBeAttackCount
        {
            get
            {
                return this._RoundBossBeAttackCount;
            }
            set
            {
                this._RoundBossBeAttackCount = value;
            }
        }

        /// <summary>
        /// Field 99 is a string rather than an int, so any breakdown it holds is text; the class
        /// sets no delimiter and no count, and the number of entries need not match RoundBossCount.
        /// </summary>
        [DefaultValue(""), ProtoMember(99, IsRequired=false, Name="RoundBossPlanHp", DataFormat=DataFormat.Default)]
        public string RoundBossPlanHp
        {
            get
            {
                return this._RoundBossPlanHp;
            }
            set
            {
                this._RoundBossPlanHp = value;
            }
        }

        /// <summary>
        /// Field 100 has key (100 &lt;&lt; 3) | 2 = 802, encoded as 0xA2 0x06; an empty value is
        /// omitted like every other default.
        /// </summary>
        [DefaultValue(""), ProtoMember(100, IsRequired=false, Name="RoundBossKillTime", DataFormat=DataFormat.Default)]
        public string RoundBossKillTime
        {
            get
            {
                return this._RoundBossKillTime;
            }
            set
            {
                this._RoundBossKillTime = value;
            }
        }

        /// <summary>
        /// RushBossKillCount and RushPlanKillCount at 101 and 102 are kept apart from
        /// RoundBossKillCount and RoundEnemyKillCount; no member is computed from another, so these
        /// may overlap or differ freely.
        /// </summary>
        [ProtoMember(101, IsRequired=false, Name="RushBossKillCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RushBossKillCount
        {
            get
            {
                return this._RushBossKillCount;
            }
            set
            {
                this._RushBossKillCount = value;
            }
        }

        [DefaultValue(0), ProtoMember(102, IsRequired=false, Name="RushPlanKillCount", DataFormat=DataFormat.TwosComplement)]
        public int RushPlanKillCount
        {
            get
            {
                return this._RushPlanKillCount;
            }
            set
            {
                this._RushPlanKillCount = value;
            }
        }

        /// <summary>
        /// The combo members at 103 to 107 hold a peak, a count, a score total and score extremes;
        /// ComboTimeMax sits far away at field 171, so code that copies or checks the combo figures
        /// needs all six together.
        /// </summary>
        [ProtoMember(103, IsRequired=false, Name="ComboMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int ComboMax
        {
            get
            {
                return this._ComboMax;
            }
            set
            {
                this._ComboMax = value;
            }
        }

        [ProtoMember(104, IsRequired=false, Name="ComboTotalCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int ComboTotalCount
        {
            get
            {
                return this._ComboTotalCount;
            }
            set
            {
                this._ComboTotalCount = value;
            }
        }

        [DefaultValue(0), ProtoMember(105, IsRequired=false, Name="ComboTotalScore", DataFormat=DataFormat.TwosComplement)]
        public int ComboTotalScore
        {
            get
            {
                return this._ComboTotalScore;
            }
            set
            {
                this._ComboTotalScore = value;
            }
        }

        [DefaultValue(0), ProtoMember(106, IsRequired=false, Name="ComboScoreMax", DataFormat=DataFormat.TwosComplement)]
        public int ComboScoreMax
        {
            get
            {
                return this._ComboScoreMax;
            }
            set
            {
                this._ComboScoreMax = value;
            }
        }

        [ProtoMember(107, IsRequired=false, Name="ComboScoreMin", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int ComboScoreMin
        {
            get
            {
                return this._ComboScoreMin;
            }
            set
            {
                this._ComboScoreMin = value;
            }
        }

        /// <summary>
        /// Numbers 108, 110, 112, 113 and 115 to 117 have no property: StartFlyTime is 109,
        /// RoundFlyTimeTotal 111, RoundDragonSkillCount 114 and RoundAttackItemCount 118.
        /// </summary>
        [ProtoMember(109, IsRequired=false, Name="StartFlyTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int StartFlyTime
        {
            get
            {
                return this._StartFlyTime;
            }
            set
            {
                this._StartFlyTime = value;
            }
        }

        [DefaultValue(0), ProtoMember(111, IsRequired=false, Name="RoundFlyTimeTotal", DataFormat=DataFormat.TwosComplement)]
        public int RoundFlyTimeTotal
        {
            get
            {
                return this._RoundFlyTimeTotal;
            }
            set
            {
                this._RoundFlyTimeTotal = value;
            }
        }

        /// <summary>
        /// Set directly as a count; the kill figures stored under a similar name are the separate
        /// Max, Min and Total members at 174 to 176, and none of the four is derived from the
        /// others.
        /// </summary>
        [ProtoMember(114, IsRequired=false, Name="RoundDragonSkillCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundDragonSkillCount
        {
            get
            {
                return this._RoundDragonSkillCount;
            }
            set
            {
                this._RoundDragonSkillCount = value;
            }
        }

        /// <summary>
        /// RoundAttackItemCount and RoundEatAttackItemCount are independent ints; the second is not
        /// capped by the first.
        /// </summary>
        [DefaultValue(0), ProtoMember(118, IsRequired=false, Name="RoundAttackItemCount", DataFormat=DataFormat.TwosComplement)]
        public int RoundAttackItemCount
        {
            get
            {
                return this._RoundAttackItemCount;
            }
            set
            {
                this._RoundAttackItemCount = value;
            }
        }

        [ProtoMember(119, IsRequired=false, Name="RoundEatAttackItemCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundEatAttackItemCount
        {
            get
            {
                return this._RoundEatAttackItemCount;
            }
            set
            {
                this._RoundEatAttackItemCount = value;
            }
        }

        /// <summary>
        /// The cast Max, Min and Total triples for AddAtk at 120 to 122, Rampage at 124 to 126 and
        /// Shield at 129 to 131 share one shape; Rampage and Shield each have a count member just
        /// before their triple, while AddAtk follows the two attack item counts.
        /// </summary>
        [DefaultValue(0), ProtoMember(120, IsRequired=false, Name="RoundAddAtkCastMax", DataFormat=DataFormat.TwosComplement)]
        public int RoundAddAtkCastMax
        {
            get
            {
                return this._RoundAddAtkCastMax;
            }
            set
            {
                this._RoundAddAtkCastMax = value;
            }
        }

        [DefaultValue(0), ProtoMember(121, IsRequired=false, Name="RoundAddAtkCastMin", DataFormat=DataFormat.TwosComplement)]
        public int RoundAddAtkCastMin
        {
            get
            {
                return this._RoundAddAtkCastMin;
            }
            set
            {
                this._RoundAddAtkCastMin = value;
            }
        }

        [ProtoMember(122, IsRequired=false, Name="RoundAddAtkCastTotal", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundAddAtkCastTotal
        {
            get
            {
                return this._RoundAddAtkCastTotal;
            }
            set
            {
                this._RoundAddAtkCastTotal = value;
            }
        }

        [ProtoMember(123, IsRequired=false, Name="RoundRampageCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundRampageCount
        {
            get
            {
                return this._RoundRampageCount;
            }
            set
            {
                this._RoundRampageCount = value;
            }
        }

        [ProtoMember(124, IsRequired=false, Name="RoundRampageCastMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundRampageCastMax
        {
            get
            {
                return this._RoundRampageCastMax;
            }
            set
            {
                this._RoundRampageCastMax = value;
            }
        }

        [DefaultValue(0), ProtoMember(125, IsRequired=false, Name="RoundRampageCastMin", DataFormat=DataFormat.TwosComplement)]
        public int RoundRampageCastMin
        {
            get
            {
                return this._RoundRampageCastMin;
            }
            set
            {
                this._RoundRampageCastMin = value;
            }
        }

        [ProtoMember(126, IsRequired=false, Name="RoundRampageCastTotal", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundRampageCastTotal
        {
            get
            {
                return this._RoundRampageCastTotal;
            }
            set
            {
                this._RoundRampageCastTotal = value;
            }
        }

        [DefaultValue(0), ProtoMember(127, IsRequired=false, Name="RoundShieldCount", DataFormat=DataFormat.TwosComplement)]
        public int RoundShieldCount
        {
            get
            {
                return this._RoundShieldCount;
            }
            set
            {
                this._RoundShieldCount = value;
            }
        }

        /// <summary>
        /// RoundEatShieldCount is stored apart from RoundShieldCount, and its setter accepts a
        /// value higher than that count.
        /// </summary>
        [ProtoMember(128, IsRequired=false, Name="RoundEatShieldCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundEatShieldCount
        {
            get
            {
                return this._RoundEatShieldCount;
            }
            set
            {
                this._RoundEatShieldCount = value;
            }
        }

        [DefaultValue(0), ProtoMember(129, IsRequired=false, Name="RoundShieldCastMax", DataFormat=DataFormat.TwosComplement)]
        public int RoundShieldCastMax
        {
            get
            {
                return this._RoundShieldCastMax;
            }
            set
            {
                this._RoundShieldCastMax = value;
            }
        }

        [ProtoMember(130, IsRequired=false, Name="RoundShieldCastMin", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundShieldCastMin
        {
            get
            {
                return this._RoundShieldCastMin;
            }
            set
            {
                this._RoundShieldCastMin = value;
            }
        }

        [ProtoMember(131, IsRequired=false, Name="RoundShieldCastTotal", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundShieldCastTotal
        {
            get
            {
                return this._RoundShieldCastTotal;
            }
            set
            {
                this._RoundShieldCastTotal = value;
            }
        }

        /// <summary>
        /// The enemy score members at 132 to 134 and boss score members at 135 to 137 are declared
        /// Total, Max, Min, unlike the Max, Min, Total order of the HP groups. Only field numbers
        /// matter on the wire, but code that copies these groups by position has to allow for the
        /// different order.
        /// </summary>
        [DefaultValue(0), ProtoMember(132, IsRequired=false, Name="EnemyPlanScoreTotal", DataFormat=DataFormat.TwosComplement)]
        public int EnemyPlanScoreTotal
        {
            get
            {
                return this._EnemyPlanScoreTotal;
            }
            set
            {
                this._EnemyPlanScoreTotal = value;
            }
        }

        [ProtoMember(133, IsRequired=false, Name="EnemyPlanScoreMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int EnemyPlanScoreMax
        {
            get
            {
                return this._EnemyPlanScoreMax;
            }
            set
            {
                this._EnemyPlanScoreMax = value;
            }
        }

        [DefaultValue(0), ProtoMember(134, IsRequired=false, Name="EnemyPlanScoreMin", DataFormat=DataFormat.TwosComplement)]
        public int EnemyPlanScoreMin
        {
            get
            {
                return this._EnemyPlanScoreMin;
            }
            set
            {
                this._EnemyPlanScoreMin = value;
            }
        }

        [DefaultValue(0), ProtoMember(135, IsRequired=false, Name="BossScoreTotal", DataFormat=DataFormat.TwosComplement)]
        public int BossScoreTotal
        {
            get
            {
                return this._BossScoreTotal;
            }
            set
            {
                this._BossScoreTotal = value;
            }
        }

        [ProtoMember(136, IsRequired=false, Name="BossScoreMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int BossScoreMax
        {
            get
            {
                return this._BossScoreMax;
            }
            set
            {
                this._BossScoreMax = value;
            }
        }

        [DefaultValue(0), ProtoMember(137, IsRequired=false, Name="BossScoreMin", DataFormat=DataFormat.TwosComplement)]
        public int BossScoreMin
        {
            get
            {
                return this._BossScoreMin;
            }
            set
            {
                this._BossScoreMin = value;
            }
        }

        /// <summary>
        /// YellowCrystalCount and YellowCrystalEatCount at 138 and 139 are two independent ints
        /// with no relation enforced between them.
        /// </summary>
        [DefaultValue(0), ProtoMember(138, IsRequired=false, Name="YellowCrystalCount", DataFormat=DataFormat.TwosComplement)]
        public int YellowCrystalCount
        {
            get
            {
                return this._YellowCrystalCount;
            }
            set
            {
                this._YellowCrystalCount = value;
            }
        }

        [DefaultValue(0), ProtoMember(139, IsRequired=false, Name="YellowCrystalEatCount", DataFormat=DataFormat.TwosComplement)]
        public int YellowCrystalEatCount
        {
            get
            {
                return this._YellowCrystalEatCount;
            }
            set
            {
                this._YellowCrystalEatCount = value;
            }
        }

        /// <summary>
        /// Twelve area counters fill 140 to 151 in the order Left, Right, Above, Below, each with
        /// areas 1 to 3, so side s (0 to 3) and area a (1 to 3) sit at 139 + 3s + a; Above area 2
        /// gives 139 + 6 + 2 = 147.
        /// </summary>
        [ProtoMember(140, IsRequired=false, Name="LeftArea1BulletCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int LeftArea1BulletCount
        {
            get
            {
                return this._LeftArea1BulletCount;
            }
            set
            {
                this._LeftArea1BulletCount = value;
            }
        }

        [ProtoMember(141, IsRequired=false, Name="LeftArea2BulletCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int LeftArea2BulletCount
        {
            get
            {
                return this._LeftArea2BulletCount;
            }
            set
            {
                this._LeftArea2BulletCount = value;
            }
        }

        [ProtoMember(142, IsRequired=false, Name="LeftArea3BulletCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int LeftArea3BulletCount
        {
            get
            {
                return this._LeftArea3BulletCount;
            }
            set
            {
                this._LeftArea3BulletCount = value;
            }
        }

        [ProtoMember(143, IsRequired=false, Name="RightArea1BulletCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RightArea1BulletCount
        {
            get
            {
                return this._RightArea1BulletCount;
            }
            set
            {
                this._RightArea1BulletCount = value;
            }
        }

        [ProtoMember(144, IsRequired=false, Name="RightArea2BulletCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RightArea2BulletCount
        {
            get
            {
                return this._RightArea2BulletCount;
            }
            set
            {
                this._RightArea2BulletCount = value;
            }
        }

        [ProtoMember(145, IsRequired=false, Name="RightArea3BulletCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RightArea3BulletCount
        {
            get
            {
                return this._RightArea3BulletCount;
            }
            set
            {
                this._RightArea3BulletCount = value;
            }
        }

        [ProtoMember(146, IsRequired=false, Name="AboveArea1BulletCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int AboveArea1BulletCount
        {
            get
            {
                return this._AboveArea1BulletCount;
            }
            set
            {
                this._AboveArea1BulletCount = value;
            }
        }

        [ProtoMember(147, IsRequired=false, Name="AboveArea2BulletCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int AboveArea2BulletCount
        {
            get
            {
                return this._AboveArea2BulletCount;
            }
            set
            {
                this._AboveArea2BulletCount = value;
            }
        }

        [DefaultValue(0), ProtoMember(148, IsRequired=false, Name="AboveArea3BulletCount", DataFormat=DataFormat.TwosComplement)]
        public int AboveArea3BulletCount
        {
            get
            {
                return this._AboveArea3BulletCount;
            }
            set
            {
                this._AboveArea3BulletCount = value;
            }
        }

        [ProtoMember(149, IsRequired=false, Name="BelowArea1BulletCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int BelowArea1BulletCount
        {
            get
            {
                return this._BelowArea1BulletCount;
            }
            set
            {
                this._BelowArea1BulletCount = value;
            }
        }

        [ProtoMember(150, IsRequired=false, Name="BelowArea2BulletCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int BelowArea2BulletCount
        {
            get
            {
                return this._BelowArea2BulletCount;
            }
            set
            {
                this._BelowArea2BulletCount = value;
            }
        }

        [DefaultValue(0), ProtoMember(151, IsRequired=false, Name="BelowArea3BulletCount", DataFormat=DataFormat.TwosComplement)]
        public int BelowArea3BulletCount
        {
            get
            {
                return this._BelowArea3BulletCount;
            }
            set
            {
                this._BelowArea3BulletCount = value;
            }
        }

        /// <summary>
        /// SpecialBulletCount1 and 2 at 152 and 153 lie outside the area grid, and the class keeps
        /// no sum over the twelve area counters or these two.
        /// </summary>
        [ProtoMember(152, IsRequired=false, Name="SpecialBulletCount1", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int SpecialBulletCount1
        {
            get
            {
                return this._SpecialBulletCount1;
            }
            set
            {
                this._SpecialBulletCount1 = value;
            }
        }

        [ProtoMember(153, IsRequired=false, Name="SpecialBulletCount2", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int SpecialBulletCount2
        {
            get
            {
                return this._SpecialBulletCount2;
            }
            set
            {
                this._SpecialBulletCount2 = value;
            }
        }

        /// <summary>
        /// UserPlanDPSMax is a single peak value; with no samples kept, it cannot be rebuilt from
        /// other members.
        /// </summary>
        [ProtoMember(154, IsRequired=false, Name="UserPlanDPSMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int UserPlanDPSMax
        {
            get
            {
                return this._UserPlanDPSMax;
            }
            set
            {
                this._UserPlanDPSMax = value;
            }
        }

        [ProtoMember(155, IsRequired=false, Name="UserPlanLengthMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int UserPlanLengthMax
        {
            get
            {
                return this._UserPlanLengthMax;
            }
            set
            {
                this._UserPlanLengthMax = value;
            }
        }

        [ProtoMember(156, IsRequired=false, Name="UserPlanWidthMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int UserPlanWidthMax
        {
            get
            {
                return this._UserPlanWidthMax;
            }
            set
            {
                this._UserPlanWidthMax = value;
            }
        }

        /// <summary>
        /// UserPlanLengthMax1 and UserPlanWidthMax1 at 157 and 158 are separate from the unsuffixed
        /// pair at 155 and 156; setting one pair leaves the other at 0, which is then omitted.
        /// </summary>
        [ProtoMember(157, IsRequired=false, Name="UserPlanLengthMax1", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int UserPlanLengthMax1
        {
            get
            {
                return this._UserPlanLengthMax1;
            }
            set
            {
                this._UserPlanLengthMax1 = value;
            }
        }

        [ProtoMember(158, IsRequired=false, Name="UserPlanWidthMax1", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int UserPlanWidthMax1
        {
            get
            {
                return this._UserPlanWidthMax1;
            }
            set
            {
                this._UserPlanWidthMax1 = value;
            }
        }

        /// <summary>
        /// Left pet members at 159 to 162 add to the left pet id and level at 14 and 15, and right
        /// pet members at 163 to 166 add to those at 16 and 17, so one pet's data is spread over
        /// two ranges of field numbers.
        /// </summary>
        [DefaultValue(0), ProtoMember(159, IsRequired=false, Name="RoundUserLeftPetSword", DataFormat=DataFormat.TwosComplement)]
        public int RoundUserLeftPetSword
        {
            get
            {
                return this._RoundUserLeftPetSword;
            }
            set
            {
                this._RoundUserLeftPetSword = value;
            }
        }

        [ProtoMember(160, IsRequired=false, Name="RoundUserLeftPetElementAtk", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundUserLeftPetElementAtk
        {
            get
            {
                return this._RoundUserLeftPetElementAtk;
            }
            set
            {
                this._RoundUserLeftPetElementAtk = value;
            }
        }

        [DefaultValue(0), ProtoMember(161, IsRequired=false, Name="RoundUserLeftPetSkillID", DataFormat=DataFormat.TwosComplement)]
        public int RoundUserLeftPetSkillID
        {
            get
            {
                return this._RoundUserLeftPetSkillID;
            }
            set
            {
                this._RoundUserLeftPetSkillID = value;
            }
        }

        [ProtoMember(162, IsRequired=false, Name="RoundUserLeftPetSkillLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundUserLeftPetSkillLevel
        {
            get
            {
                return this._RoundUserLeftPetSkillLevel;
            }
            set
            {
                this._RoundUserLeftPetSkillLevel = value;
            }
        }

        [ProtoMember(163, IsRequired=false, Name="RoundUserRightPetSword", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundUserRightPetSword
        {
            get
            {
                return this._RoundUserRightPetSword;
            }
            set
            {
                this._RoundUserRightPetSword = value;
            }
        }

        [ProtoMember(164, IsRequired=false, Name="RoundUserRightPetElementAtk", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundUserRightPetElementAtk
        {
            get
            {
                return this._RoundUserRightPetElementAtk;
            }
            set
            {
                this._RoundUserRightPetElementAtk = value;
            }
        }

        [ProtoMember(165, IsRequired=false, Name="RoundUserRightPetSkillID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundUserRightPetSkillID
        {
            get
            {
                return this._RoundUserRightPetSkillID;
            }
            set
            {
                this._RoundUserRightPetSkillID = value;
            }
        }

        [DefaultValue(0), ProtoMember(166, IsRequired=false, Name="RoundUserRightPetSkillLevel", DataFormat=DataFormat.TwosComplement)]
        public int RoundUserRightPetSkillLevel
        {
            get
            {
                return this._RoundUserRightPetSkillLevel;
            }
            set
            {
                this._RoundUserRightPetSkillLevel = value;
            }
        }

        /// <summary>
        /// The four movement totals at 167 to 170 are separate ints and no net figure is stored, so
        /// MoveUpTotal 40 and MoveDownTotal 25 give a net of 15 only when a reader subtracts them.
        /// </summary>
        [DefaultValue(0), ProtoMember(167, IsRequired=false, Name="MoveUpTotal", DataFormat=DataFormat.TwosComplement)]
        public int MoveUpTotal
        {
            get
            {
                return this._MoveUpTotal;
            }
            set
            {
                this._MoveUpTotal = value;
            }
        }

        [DefaultValue(0), ProtoMember(168, IsRequired=false, Name="MoveDownTotal", DataFormat=DataFormat.TwosComplement)]
        public int MoveDownTotal
        {
            get
            {
                return this._MoveDownTotal;
            }
            set
            {
                this._MoveDownTotal = value;
            }
        }

        [ProtoMember(169, IsRequired=false, Name="MoveLeftTotal", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int MoveLeftTotal
        {
            get
            {
                return this._MoveLeftTotal;
            }
            set
            {
                this._MoveLeftTotal = value;
            }
        }

        [ProtoMember(170, IsRequired=false, Name="MoveRightTotal", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int MoveRightTotal
        {
            get
            {
                return this._MoveRightTotal;
            }
            set
            {
                this._MoveRightTotal = value;
            }
        }

        /// <summary>
        /// Numbered 171, far from the other combo members at 103 to 107, so grouping members by
        /// field number separates it from them.
        /// </summary>
        [ProtoMember(171, IsRequired=false, Name="ComboTimeMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int ComboTimeMax
        {
            get
            {
                return this._ComboTimeMax;
            }
            set
            {
                this._ComboTimeMax = value;
            }
        }

        /// <summary>
        /// MagnetRadiusMax and MagnetRadiusMin are ints, so a fractional radius has to be scaled or
        /// rounded before assignment; a Min of 0 is omitted and reads back as 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(172, IsRequired=false, Name="MagnetRadiusMax", DataFormat=DataFormat.TwosComplement)]
        public int MagnetRadiusMax
        {
            get
            {
                return this._MagnetRadiusMax;
            }
            set
            {
                this._MagnetRadiusMax = value;
            }
        }

        [DefaultValue(0), ProtoMember(173, IsRequired=false, Name="MagnetRadiusMin", DataFormat=DataFormat.TwosComplement)]
        public int MagnetRadiusMin
        {
            get
            {
                return this._MagnetRadiusMin;
            }
            set
            {
                this._MagnetRadiusMin = value;
            }
        }

        /// <summary>
        /// The kill Max, Min and Total at 174 to 176 are set independently, so a Max below Min or a
        /// Total below Max is stored without error.
        /// </summary>
        [ProtoMember(174, IsRequired=false, Name="RoundDragonSkillKillMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RoundDragonSkillKillMax
        {
            get
            {
                return this._RoundDragonSkillKillMax;
            }
            set
            {
                this._RoundDragonSkillKillMax = value;
            }
        }

        [DefaultValue(0), ProtoMember(175, IsRequired=false, Name="RoundDragonSkillKillMin", DataFormat=DataFormat.TwosComplement)]
        public int RoundDragonSkillKillMin
        {
            get
            {
                return this._RoundDragonSkillKillMin;
            }
            set
            {
                this._RoundDragonSkillKillMin = value;
            }
        }

        /// <summary>
        /// Field 176 is the highest number in the contract; its key (176 &lt;&lt; 3) | 0 = 1408
        /// encodes as 0x80 0x0B, still two bytes, and keys stay at two bytes up to field 2047.
        /// </summary>
        [DefaultValue(0), ProtoMember(176, IsRequired=false, Name="RoundDragonSkillKillTotal", DataFormat=DataFormat.TwosComplement)]
        public int RoundDragonSkillKillTotal
        {
            get
            {
                return this._RoundDragonSkillKillTotal;
            }
            set
            {
                this._RoundDragonSkillKillTotal = value;
            }
        }
    }
}
