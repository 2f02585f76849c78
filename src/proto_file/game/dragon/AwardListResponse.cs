/*
 * Holds the fields of an award-list response. These are a required copyid, grade and score, a list
 * of AwardNode entries and a list of StageInfo entries for nextcopy. It also has an optional
 * single StageInfo, three optional score and rank counters and an optional sweep flag.
 * protobuf-net reads and writes the members by the field numbers in their attributes. Required
 * ints are always present, while optional members that equal their default are left out.
 */
namespace proto_file.game.dragon {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwardListResponse")]
  public class AwardListResponse : global::ProtoBuf.IExtensible {
    public AwardListResponse() {}
    
    private int _copyid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int copyid {
      get { return _copyid; }
      set { _copyid = value; }
    }

    /// <summary>
    /// Required: serialized even when it is 0.
    /// </summary>
    private int _grade;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int grade {
      get { return _grade; }
      set { _grade = value; }
    }

    /// <summary>
    /// This list has only a getter and is filled in place during decoding; each AwardNode is a
    /// nested message under tag 3.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto_file.game.dragon.AwardNode> _awardnodelist = new global::System.Collections.Generic.List<proto_file.game.dragon.AwardNode>();
    [global::ProtoBuf.ProtoMember(3, Name=@"awardnodelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto_file.game.dragon.AwardNode> awardnodelist {
      get { return _awardnodelist; }
    }
  
    /// <summary>
    /// This list can hold several StageInfo entries, while curstage below holds at most one.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto_file.game.dragon.StageInfo> _nextcopy = new global::System.Collections.Generic.List<proto_file.game.dragon.StageInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"nextcopy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto_file.game.dragon.StageInfo> nextcopy {
      get { return _nextcopy; }
    }
  
    /// <summary>
    /// Stays null until a tag 5 message is decoded; a sender that leaves it null writes nothing for
    /// it.
    /// </summary>
    private proto_file.game.dragon.StageInfo _curstage = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"curstage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public proto_file.game.dragon.StageInfo curstage {
      get { return _curstage; }
      set { _curstage = value; }
    }

    private int _score;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score {
      get { return _score; }
      set { _score = value; }
    }

    /// <summary>
    /// highestscore, highestrank and currentrank all default to 0 and are left out when 0, so a
    /// reader sees 0 both for an explicit zero and for a missing field.
    /// </summary>
    private int _highestscore = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"highestscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int highestscore {
      get { return _highestscore; }
      set { _highestscore = value; }
    }

    private int _highestrank = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"highestrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int highestrank {
      get { return _highestrank; }
      set { _highestrank = value; }
    }

    private int _currentrank = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"currentrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int currentrank {
      get { return _currentrank; }
      set { _currentrank = value; }
    }

    /// <summary>
    /// Optional bool, written only when true.
    /// </summary>
    private bool _sweep_status = default(bool);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"sweep_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool sweep_status {
      get { return _sweep_status; }
      set { _sweep_status = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
