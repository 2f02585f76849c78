/*
 * Defines the protobuf-net message contracts for corps features (member rows, logs, listing,
 * apply, create, search, manage and edit) and for shop features (goods lists, refresh, buying,
 * random goods and time-limited goods). The classes only hold data: protobuf-net writes each
 * property under its tag number, and the receiver matches fields by number, not by name. Requests
 * carry a few required scalars, while responses nest element messages in get-only lists that
 * decoding fills by appending. Every class implements IExtensible with a private store, so fields
 * with tags it does not declare survive a decode and re-encode. The classes share no state and
 * need no call order.
 */
using System;
using System.Collections.Generic;

namespace proto_file.game.dragon
{
    /// <summary>
    /// One member row of a corps; CorpsResponse.people holds a list of these. Only uid is required,
    /// so a row that carries just uid reads back with an empty nickname and zero level, devote and
    /// grade.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CorpsPeopleInfo")]
    public class CorpsPeopleInfo : global::ProtoBuf.IExtensible {
        /// <summary>
        /// TwosComplement is the plain varint form: uid 300 goes out as tag byte 0x08 followed by
        /// 0xAC 0x02, while any negative value takes ten bytes. The number 1 identifies the field
        /// on the wire, so changing it breaks decoding for peers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long uid { get; set; }

        /// <summary>
        /// The DefaultValue attribute and the "" initializer have to agree. protobuf-net skips
        /// writing a value equal to DefaultValue and calls no setter for an absent field, so a
        /// reader gets the initializer. A nickname "ab" is written as 0x12 0x02 and then its two
        /// bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string nickname { get; set; } = "";

        /// <summary>
        /// Zero is not written for these optional ints, so a member with level 0 decodes the same
        /// as one whose level was left out.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level { get; set; }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"devote", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int devote { get; set; }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grade { get; set; }

        /// <summary>
        /// Created only on demand. It holds fields whose tags this class does not declare, so a
        /// decoded message re-encodes with them intact.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible hook that protobuf-net calls. With createIfMissing false it returns
        /// the existing store, or null, and allocates nothing. The same pair appears unchanged in
        /// every class below.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One log entry of a corps, carried in CorpsResponse.log; only int_time is required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CorpsLogInfo")]
    public class CorpsLogInfo : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Because it is required, it is written even when 0, as 0x08 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"int_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int int_time { get; set; }
        
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"str_text", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int str_text { get; set; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Corps listing response. Its only member is a repeated field of CorpsInfo elements, and each
    /// element is encoded by CorpsInfo's own contract.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CorpsListResponse")]
    public class CorpsListResponse : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The list is get-only, so protobuf-net adds each decoded element to the list returned
        /// here. The readonly list is never replaced and never null. An empty list writes nothing,
        /// and the reader gets an empty list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"corps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CorpsInfo> corps {
            get { return _corps; }
        }
        /// <summary>
        /// Decoding into an instance that already holds items appends to them; it does not clear
        /// them first.
        /// </summary>
        private readonly List<CorpsInfo> _corps = new List<CorpsInfo>();

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Request naming one corps by its string id; its single field is required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CorpsApplyRequest")]
    public class CorpsApplyRequest : global::ProtoBuf.IExtensible {
        /// <summary>
        /// No initializer, so it stays null until set, unlike the optional strings in this file
        /// that start as "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"corps_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string corps_id { get; set; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Request to create a corps: a required name and an optional icon string.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateCorpsRequest")]
    public class CreateCorpsRequest : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Required and starts null, so a value has to be assigned before the request is encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"corps_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string corps_name { get; set; }

        /// <summary>
        /// An icon left as "" is not written, and a reader then sees "" as well.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"corps_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string corps_icon { get; set; } = "";

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Same shape as CorpsApplyRequest: one required string id under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchCorpsRequest")]
    public class SearchCorpsRequest : global::ProtoBuf.IExtensible {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"corps_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string corps_id { get; set; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Every scalar here is optional. A response that omits a field reads back as an empty string
    /// or zero (corps_id as null), so zero is not a reliable sign that a field was present.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CorpsResponse")]
    public class CorpsResponse : global::ProtoBuf.IExtensible {
        // null when the role is in no corps (Corps_My_NetCall tests for null)
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"corps_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string corps_id { get; set; }

        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"corps_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string corps_name { get; set; } = "";

        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"corps_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string corps_icon { get; set; } = "";

        /// <summary>
        /// now_people and max_people are independent fields. Nothing here keeps now_people at or
        /// below max_people.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"now_people", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int now_people { get; set; }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_people", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_people { get; set; }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"corps_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int corps_level { get; set; }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"corps_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int corps_exp { get; set; }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"open_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int open_type { get; set; }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"limit_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int limit_level { get; set; }

        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"caption", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string caption { get; set; } = "";

        /// <summary>
        /// Member rows, one CorpsPeopleInfo per element. Each is written under tag 11 and read back
        /// in the same order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, Name=@"people", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CorpsPeopleInfo> people {
            get { return _people; }
        }
        private readonly List<CorpsPeopleInfo> _people = new List<CorpsPeopleInfo>();

        /// <summary>
        /// Log entries under tag 12. Like people, this is a get-only list that decoding fills by
        /// appending.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, Name=@"log", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CorpsLogInfo> log {
            get { return _log; }
        }
        private readonly List<CorpsLogInfo> _log = new List<CorpsLogInfo>();

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Management request made of a required int kind and any number of long ids in fuid. Nothing
    /// in this class gives meaning to the kind values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CorpsManageRequest")]
    public class CorpsManageRequest : global::ProtoBuf.IExtensible {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"kind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kind { get; set; }

        /// <summary>
        /// Repeated and not packed, so each id is written with its own tag: ids 5 and 7 give 0x10
        /// 0x05 0x10 0x07. An empty list adds nothing after kind.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"fuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> fuid {
            get { return _fuid; }
        }
        private readonly List<long> _fuid = new List<long>();

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Request carrying a corps' editable settings. corps_id, corps_name and open_type are
    /// required; corps_icon, limit_level and caption are optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CorpsOperateRequest")]
    public class CorpsOperateRequest : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Both required strings here start null, while the optional ones start as "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"corps_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string corps_id { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"corps_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string corps_name { get; set; }

        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"corps_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string corps_icon { get; set; } = "";

        /// <summary>
        /// Required, so an open_type of 0 is still written (0x20 0x00). By contrast, a limit_level
        /// of 0 below is dropped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"open_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int open_type { get; set; }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"limit_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int limit_level { get; set; }

        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"caption", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string caption { get; set; } = "";

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// One shop entry, used in ShopGoodsResponse and BuyAwardList; only goods_id is required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopGoodsInfo")]
    public class ShopGoodsInfo : global::ProtoBuf.IExtensible {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goods_id { get; set; }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"last_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_count { get; set; }

        /// <summary>
        /// Bools use the varint encoding. true is written under tag 3 as 0x18 0x01, and false
        /// equals the default, so it is not written at all.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_recommend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_recommend { get; set; }

        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_bargain", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_bargain { get; set; }

        /// <summary>
        /// cost_type, cost_id and cost_val are three separate optional ints, and nothing here
        /// checks one against another.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cost_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cost_type { get; set; }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cost_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cost_id { get; set; }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"cost_val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cost_val { get; set; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Refresh request with two required fields, so both are sent even when false or 0: free=false
    /// with smelt_shop=0 encodes as 0x08 0x00 0x10 0x00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RefreshRequest")]
    public class RefreshRequest : global::ProtoBuf.IExtensible {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"free", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool free { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"smelt_shop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int smelt_shop { get; set; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only smelt_shop, under tag 1, whereas RefreshRequest sends a field of that name
    /// under tag 2. Only the tag travels on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmeltShopRequest")]
    public class SmeltShopRequest : global::ProtoBuf.IExtensible {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"smelt_shop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int smelt_shop { get; set; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Shop goods list with two optional counters; free_fresh and pay_fresh read as 0 when omitted.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopGoodsResponse")]
    public class ShopGoodsResponse : global::ProtoBuf.IExtensible {
        /// <summary>
        /// There is no setter, so callers fill this list with Add and cannot assign a new one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"goods_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ShopGoodsInfo> goods_list {
            get { return _goods_list; }
        }
        private readonly List<ShopGoodsInfo> _goods_list = new List<ShopGoodsInfo>();

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"free_fresh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int free_fresh { get; set; }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pay_fresh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pay_fresh { get; set; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Buy request whose id and count are both required, so a count of 0 is still sent (0x10 0x00).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OperateBuyRequest")]
    public class OperateBuyRequest : global::ProtoBuf.IExtensible {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count { get; set; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Purchase result with AwardNode items in awards and ShopGoodsInfo rows in goods_list. These
    /// are two independent repeated fields, and their lengths need not match.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyAwardList")]
    public class BuyAwardList : global::ProtoBuf.IExtensible {
        [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AwardNode> awards {
            get { return _awards; }
        }
        private readonly List<AwardNode> _awards = new List<AwardNode>();

        [global::ProtoBuf.ProtoMember(2, Name=@"goods_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ShopGoodsInfo> goods_list {
            get { return _goods_list; }
        }
        private readonly List<ShopGoodsInfo> _goods_list = new List<ShopGoodsInfo>();

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Entry of a random-goods list: unid and goods_id are required, and last_count is optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RandGoodsInfo")]
    public class RandGoodsInfo : global::ProtoBuf.IExtensible {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"unid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unid { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goods_id { get; set; }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"last_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_count { get; set; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Random-goods list plus one optional pay_fresh count. Unlike ShopGoodsResponse, it has no
    /// free_fresh field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RandGoodsResponse")]
    public class RandGoodsResponse : global::ProtoBuf.IExtensible {
        [global::ProtoBuf.ProtoMember(1, Name=@"goods_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RandGoodsInfo> goods_list {
            get { return _goods_list; }
        }
        private readonly List<RandGoodsInfo> _goods_list = new List<RandGoodsInfo>();

        /// <summary>
        /// pay_fresh is tag 2 here but tag 3 in ShopGoodsResponse, so bytes of one message do not
        /// decode as the other.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pay_fresh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pay_fresh { get; set; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same two-list shape as BuyAwardList, but goods_list holds RandGoodsInfo rows.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyRandGoodsList")]
    public class BuyRandGoodsList : global::ProtoBuf.IExtensible {
        [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AwardNode> awards {
            get { return _awards; }
        }
        private readonly List<AwardNode> _awards = new List<AwardNode>();

        [global::ProtoBuf.ProtoMember(2, Name=@"goods_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RandGoodsInfo> goods_list {
            get { return _goods_list; }
        }
        private readonly List<RandGoodsInfo> _goods_list = new List<RandGoodsInfo>();

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Time-limited shop item. Four of its five fields are required, and last_count is the optional
    /// one.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimeLimitGoods")]
    public class TimeLimitGoods : global::ProtoBuf.IExtensible {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"unid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unid { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goods_id { get; set; }

        /// <summary>
        /// starttime and endtime are plain ints, and nothing here checks that endtime comes after
        /// starttime.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starttime { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int endtime { get; set; }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"last_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_count { get; set; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Wraps a single repeated TimeLimitGoods field, goodslist, under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimeLimitGoodsResponse")]
    public class TimeLimitGoodsResponse : global::ProtoBuf.IExtensible {
        [global::ProtoBuf.ProtoMember(1, Name=@"goodslist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TimeLimitGoods> goodslist {
            get { return _goodslist; }
        }
        private readonly List<TimeLimitGoods> _goodslist = new List<TimeLimitGoods>();

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Purchase result for a time-limited item: a list of AwardNode plus at most one
    /// TimeLimitGoods.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimeLimitBuyResponse")]
    public class TimeLimitBuyResponse : global::ProtoBuf.IExtensible {
        [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AwardNode> awards {
            get { return _awards; }
        }
        private readonly List<AwardNode> _awards = new List<AwardNode>();

        /// <summary>
        /// A single nested message, not a list. If it is absent on the wire it reads as null, so
        /// check for null before use. Leaving it null means nothing is written for tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodslist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TimeLimitGoods goodslist {
            get { return _goodslist; }
            set { _goodslist = value; }
        }
        private TimeLimitGoods _goodslist = null;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
