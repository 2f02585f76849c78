  /*
   * Wraps a repeated list of ActivityStage messages under tag 1, so a whole set of activities is
   * encoded as a single protobuf-net message.
   */
  namespace proto_file.game.dragon {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityStageList")]
  public class ActivityStageList : global::ProtoBuf.IExtensible {
    public ActivityStageList() {}
    
    /// <summary>
    /// This list has only a getter, and decoding appends each nested ActivityStage to it; an empty
    /// list adds no bytes to the output.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityStage> _activity_stage = new global::System.Collections.Generic.List<ActivityStage>();
    [global::ProtoBuf.ProtoMember(1, Name=@"activity_stage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityStage> activity_stage {
      get { return _activity_stage; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
