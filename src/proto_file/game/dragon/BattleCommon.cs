/*
 * Declares protobuf-net message contracts whose public properties are written to and read from the
 * protobuf wire format by tag number, with no logic of their own. BattleRequest holds a few scalar
 * fields. BattleResponse embeds an ExpeditionData under tag 18, and DataForGrade embeds a
 * CheatReport under tag 11, so an object graph is serialized as nested messages. Each repeated
 * field is a read-only List that the serializer fills in place. Each class keeps its own extension
 * slot, so fields a reader does not recognise can travel with the object.
 */
namespace proto_file.game.dragon {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExpeditionData")]
    public partial class ExpeditionData : global::ProtoBuf.IExtensible {
        /// <summary>
        /// protobuf-net creates instances through this parameterless constructor before assigning
        /// fields from the stream, so removing it or making it inaccessible breaks deserialization.
        /// </summary>
        public ExpeditionData() {}
        
        private int _stage_id;
        /// <summary>
        /// Because IsRequired is false and the default is 0, a stage_id of 0 is not written at all
        /// and reads back as 0, so a receiver cannot tell "sent as zero" from "not sent".
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stage_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int stage_id {
            get { return _stage_id; }
            set { _stage_id = value; }
        }
        /// <summary>
        /// The field is readonly and has only a getter, so the list is never null. protobuf-net
        /// adds each decoded element to this existing list, so deserializing into an instance that
        /// already holds items appends to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BossInfo> _boss_list = new global::System.Collections.Generic.List<BossInfo>();
        /// <summary>
        /// Each BossInfo is encoded as a length-delimited sub-message under tag 2. Order in the
        /// list is kept on the wire, and an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"boss_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BossInfo> boss_list {
            get { return _boss_list; }
        }

        private readonly global::System.Collections.Generic.List<HPbyID> _dragon_list = new global::System.Collections.Generic.List<HPbyID>();
        [global::ProtoBuf.ProtoMember(3, Name=@"dragon_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<HPbyID> dragon_list {
            get { return _dragon_list; }
        }

        private readonly global::System.Collections.Generic.List<StationedInfo> _stationed_list = new global::System.Collections.Generic.List<StationedInfo>();
        [global::ProtoBuf.ProtoMember(4, Name=@"stationed_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<StationedInfo> stationed_list {
            get { return _stationed_list; }
        }

        private int _reset_count;
        /// <summary>
        /// TwosComplement selects plain varint encoding, so small non-negative counts take one
        /// byte, while any negative int is sign-extended and takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reset_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int reset_count {
            get { return _reset_count; }
            set { _reset_count = value; }
        }
        private int _stage_level;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"stage_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int stage_level {
            get { return _stage_level; }
            set { _stage_level = value; }
        }
        private bool _raids;
        /// <summary>
        /// A bool set to false equals its declared default and is omitted, so only true is ever
        /// written for this tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"raids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool raids {
            get { return _raids; }
            set { _raids = value; }
        }
        /// <summary>
        /// Starts null. protobuf-net stores any field with an unknown tag here during
        /// deserialization and writes it back on serialization, which lets data from a newer schema
        /// survive a read-and-write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so the method is not visible on the class itself. The
        /// library helper creates the extension store lazily: with createIfMissing false it can
        /// return null, and with true it allocates and caches it in extensionObject.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleRequest")]
    public partial class BattleRequest : global::ProtoBuf.IExtensible {
        public BattleRequest() {}
      
        private int _copyid;
        /// <summary>
        /// IsRequired = true makes the serializer write copyid even when it is 0, unlike the
        /// optional fields that follow. For that reason it has no DefaultValue attribute.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int copyid {
            get { return _copyid; }
            set { _copyid = value; }
        }
        private int _num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num {
            get { return _num; }
            set { _num = value; }
        }
        private long _help_friend_openid;
        /// <summary>
        /// A 64-bit field encoded as a varint: 0 is omitted as the default, and values near
        /// long.MaxValue need up to nine bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"help_friend_openid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long help_friend_openid {
            get { return _help_friend_openid; }
            set { _help_friend_openid = value; }
        }
        private int _ClientStartTime;
        /// <summary>
        /// Stored as a 32-bit int, so any value larger than int.MaxValue cannot be held here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ClientStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ClientStartTime {
            get { return _ClientStartTime; }
            set { _ClientStartTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleResponse")]
    public partial class BattleResponse : global::ProtoBuf.IExtensible {
      public BattleResponse() {}
      
      private int _copyid;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int copyid {
        get { return _copyid; }
        set { _copyid = value; }
      }
      private readonly global::System.Collections.Generic.List<int> _boxs = new global::System.Collections.Generic.List<int>();
      /// <summary>
      /// A repeated int without IsPacked, so each element is written as its own tag-2 varint. For
      /// example, [7, 7, 9] becomes three separate fields, and duplicates are kept as they are.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, Name=@"boxs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> boxs {
        get { return _boxs; }
      }
      
      private readonly global::System.Collections.Generic.List<NonEndingAward> _awardstage = new global::System.Collections.Generic.List<NonEndingAward>();
      /// <summary>
      /// Tag 12 is higher than the scalar tags 3 to 11 below it. A new member must pick a number
      /// that does not collide with any tag already used in this class.
      /// </summary>
      [global::ProtoBuf.ProtoMember(12, Name=@"awardstage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<NonEndingAward> awardstage {
        get { return _awardstage; }
      }
      
      private int _power;
      [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int power {
        get { return _power; }
        set { _power = value; }
      }
      
      /// <summary>
      /// Repeated DragonProperty sub-messages under tag 5. Like the other lists, this one has no
      /// setter, so code that wants to replace its contents must Clear and refill it.
      /// </summary>
      private readonly global::System.Collections.Generic.List<DragonProperty> _dragonprodict = new global::System.Collections.Generic.List<DragonProperty>();
      [global::ProtoBuf.ProtoMember(5, Name=@"dragonprodict", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<DragonProperty> dragonprodict {
        get { return _dragonprodict; }
      }
      
      private int _rpet_atk;
      /// <summary>
      /// The eight int members tagged 3 to 4 and 6 to 11 all behave alike: each value of 0 is
      /// skipped on serialization and comes back as 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rpet_atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int rpet_atk {
        get { return _rpet_atk; }
        set { _rpet_atk = value; }
      }
      private int _lpet_atk;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lpet_atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int lpet_atk {
        get { return _lpet_atk; }
        set { _lpet_atk = value; }
      }
      private int _rhelper_atk;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rhelper_atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int rhelper_atk {
        get { return _rhelper_atk; }
        set { _rhelper_atk = value; }
      }
      private int _lhelper_atk;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"lhelper_atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int lhelper_atk {
        get { return _lhelper_atk; }
        set { _lhelper_atk = value; }
      }
      private int _rpet_element;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rpet_element", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int rpet_element {
        get { return _rpet_element; }
        set { _rpet_element = value; }
      }
      private int _lpet_element;
      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"lpet_element", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int lpet_element {
        get { return _lpet_element; }
        set { _lpet_element = value; }
      }
      private int _rhelper_element;
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"rhelper_element", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int rhelper_element {
        get { return _rhelper_element; }
        set { _rhelper_element = value; }
      }
      private int _lhelper_element;
      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"lhelper_element", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int lhelper_element {
        get { return _lhelper_element; }
        set { _lhelper_element = value; }
      }
        
      /// <summary>
      /// Starts as string.Empty, so a freshly built or deserialized instance never returns null
      /// here unless a caller assigns null explicitly. An unset value matches the DefaultValue and
      /// is not written.
      /// </summary>
      private string _randseq = string.Empty;
      [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"randseq", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string randseq {
        get { return _randseq; }
        set { _randseq = value; }
      }
      private readonly global::System.Collections.Generic.List<int> _buff_list = new global::System.Collections.Generic.List<int>();
      /// <summary>
      /// Encoded the same way as boxs, with one varint per element. Only the tag number tells the
      /// two lists apart on the wire.
      /// </summary>
      [global::ProtoBuf.ProtoMember(15, Name=@"buff_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> buff_list {
        get { return _buff_list; }
      }
      
      private int _begin_rush;
      [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"begin_rush", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int begin_rush {
        get { return _begin_rush; }
        set { _begin_rush = value; }
      }
      private int _dead_rush;
      [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"dead_rush", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int dead_rush {
        get { return _dead_rush; }
        set { _dead_rush = value; }
      }
      /// <summary>
      /// A nested message that defaults to null and is written only when set. A receiver gets null
      /// when tag 18 is absent, so readers must null-check before reading its members.
      /// </summary>
      private ExpeditionData _expedition_info = null;
      [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"expedition_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(null)]
      public ExpeditionData expedition_info {
        get { return _expedition_info; }
        set { _expedition_info = value; }
      }
      private int _high_power;
      /// <summary>
      /// Tag 19 is the highest tag in this class, and it follows the same zero-omitted rule as
      /// power under tag 13.
      /// </summary>
      [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"high_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int high_power {
        get { return _high_power; }
        set { _high_power = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CheatReport")]
    public partial class CheatReport : global::ProtoBuf.IExtensible {
      public CheatReport() {}
      
      private readonly global::System.Collections.Generic.List<int> _type = new global::System.Collections.Generic.List<int>();
      /// <summary>
      /// Unpacked repeated varints under tag 1. Negative entries would cost ten bytes each.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> type {
        get { return _type; }
      }
      
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DataForGrade")]
    public partial class DataForGrade : global::ProtoBuf.IExtensible {
      public DataForGrade() {}
      
      private int _killtime;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"killtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int killtime {
        get { return _killtime; }
        set { _killtime = value; }
      }
      private int _max_hits;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_hits", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int max_hits {
        get { return _max_hits; }
        set { _max_hits = value; }
      }
      private bool _spkill;
      /// <summary>
      /// The bool members spkill, itemkill and isforce are written only when true, because false
      /// matches their DefaultValue.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"spkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(bool))]
      public bool spkill {
        get { return _spkill; }
        set { _spkill = value; }
      }
      private bool _itemkill;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"itemkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(bool))]
      public bool itemkill {
        get { return _itemkill; }
        set { _itemkill = value; }
      }
      private int _kill_monsters;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"kill_monsters", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int kill_monsters {
        get { return _kill_monsters; }
        set { _kill_monsters = value; }
      }
      private int _create_monsters;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"create_monsters", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int create_monsters {
        get { return _create_monsters; }
        set { _create_monsters = value; }
      }
      private int _end_hp;
      /// <summary>
      /// end_hp and min_hp are independent optional fields. Nothing here enforces any relation
      /// between them, such as min_hp being no greater than end_hp.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"end_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int end_hp {
        get { return _end_hp; }
        set { _end_hp = value; }
      }
      private int _min_hp;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"min_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int min_hp {
        get { return _min_hp; }
        set { _min_hp = value; }
      }
      private bool _isforce;
      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isforce", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(bool))]
      public bool isforce {
        get { return _isforce; }
        set { _isforce = value; }
      }
      private int _behits;
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"behits", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int behits {
        get { return _behits; }
        set { _behits = value; }
      }
      private CheatReport _cheat_report = null;
      /// <summary>
      /// Defaults to null and is omitted when null. Assigning an instance, even an empty one,
      /// causes tag 11 to be written.
      /// </summary>
      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"cheat_report", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(null)]
      public CheatReport cheat_report {
        get { return _cheat_report; }
        set { _cheat_report = value; }
      }
      private int _use_skill_times;
      [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"use_skill_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int use_skill_times {
        get { return _use_skill_times; }
        set { _use_skill_times = value; }
      }
      private int _use_exchange_dragon_times;
      /// <summary>
      /// Tag 13 is the highest tag in this class, so a new member should take a number that does
      /// not collide with 1 to 13.
      /// </summary>
      [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"use_exchange_dragon_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int use_exchange_dragon_times {
        get { return _use_exchange_dragon_times; }
        set { _use_exchange_dragon_times = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropInBattle")]
    public partial class DropInBattle : global::ProtoBuf.IExtensible {
      public DropInBattle() {}
      
      private int _item_id;
      /// <summary>
      /// Required, so item_id is always written, even when it is 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int item_id {
        get { return _item_id; }
        set { _item_id = value; }
      }
      private int _count;
      /// <summary>
      /// Also required and always written. A count of 0 is therefore still sent explicitly rather
      /// than omitted.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int count {
        get { return _count; }
        set { _count = value; }
      }
      /// <summary>
      /// Same per-instance unknown-field store as in the other contracts. It is not shared between
      /// instances, so copying properties into a new object drops any extension data.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
