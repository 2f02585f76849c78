/*
 * Describes the client device in sixteen optional fields, twelve strings and four ints. Strings
 * default to empty and ints to 0, and any field still at its default is left out, so a partly
 * filled object sends only what was set. The receiver cannot tell an unset field from one set to
 * empty or 0.
 */
namespace proto_file.game.dragon {
  /// <summary>Device description sent with LoginRequest.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HardwareInfo")]
  public class HardwareInfo : global::ProtoBuf.IExtensible {
    public HardwareInfo() {}

    /// <summary>
    /// Strings are written as a length prefix followed by UTF-8 bytes. For example, a
    /// five-character ASCII value takes seven bytes including its tag.
    /// </summary>
    private string _ClientVersion = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ClientVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string ClientVersion {
      get { return _ClientVersion; }
      set { _ClientVersion = value; }
    }

    private string _SystemSoftware = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SystemSoftware", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string SystemSoftware {
      get { return _SystemSoftware; }
      set { _SystemSoftware = value; }
    }

    private string _SystemHardware = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"SystemHardware", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string SystemHardware {
      get { return _SystemHardware; }
      set { _SystemHardware = value; }
    }

    private string _TelecomOper = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"TelecomOper", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string TelecomOper {
      get { return _TelecomOper; }
      set { _TelecomOper = value; }
    }

    private string _Network = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Network", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string Network {
      get { return _Network; }
      set { _Network = value; }
    }

    /// <summary>
    /// Screen sizes are plain int varints. The value 1920 takes two bytes after the tag, and a
    /// negative value would take ten.
    /// </summary>
    private int _ScreenWidth = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ScreenWidth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ScreenWidth {
      get { return _ScreenWidth; }
      set { _ScreenWidth = value; }
    }

    /// <summary>
    /// Field 7 is matched by its number, so the binary format does not depend on the property name
    /// or on the Name text.
    /// </summary>
    private int _ScreenHight = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ScreenHight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ScreenHight {
      get { return _ScreenHight; }
      set { _ScreenHight = value; }
    }

    /// <summary>
    /// Density is carried as text rather than a number, so whatever formatting the sender chose
    /// arrives unchanged.
    /// </summary>
    private string _Density = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Density", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string Density {
      get { return _Density; }
      set { _Density = value; }
    }

    /// <summary>
    /// RegChannel is an int, while LoginChannel in field 16 is a string. They are separate fields,
    /// and nothing here keeps them consistent.
    /// </summary>
    private int _RegChannel = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"RegChannel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int RegChannel {
      get { return _RegChannel; }
      set { _RegChannel = value; }
    }

    /// <summary>
    /// UUID and DeviceId are independent strings. Either may be empty, and neither is checked for
    /// format here.
    /// </summary>
    private string _UUID = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"UUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string UUID {
      get { return _UUID; }
      set { _UUID = value; }
    }

    private string _CpuHardware = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"CpuHardware", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string CpuHardware {
      get { return _CpuHardware; }
      set { _CpuHardware = value; }
    }

    /// <summary>
    /// Memory is a 32-bit int, so values above 2147483647 cannot be stored. This contract does not
    /// set its unit.
    /// </summary>
    private int _Memory = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"Memory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int Memory {
      get { return _Memory; }
      set { _Memory = value; }
    }

    /// <summary>
    /// GLRender and GLVersion hold renderer text as reported. Long values grow the message by their
    /// full UTF-8 length.
    /// </summary>
    private string _GLRender = "";
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"GLRender", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string GLRender {
      get { return _GLRender; }
      set { _GLRender = value; }
    }

    private string _GLVersion = "";
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"GLVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string GLVersion {
      get { return _GLVersion; }
      set { _GLVersion = value; }
    }

    private string _DeviceId = "";
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"DeviceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string DeviceId {
      get { return _DeviceId; }
      set { _DeviceId = value; }
    }

    /// <summary>
    /// Field 16 is the first one whose tag needs two bytes: 16 shifted left by 3 gives 128, just
    /// past the single-byte varint range. Fields 1 to 15 use one tag byte.
    /// </summary>
    private string _LoginChannel = "";
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"LoginChannel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string LoginChannel {
      get { return _LoginChannel; }
      set { _LoginChannel = value; }
    }

    /// <summary>
    /// Fields numbered beyond 16, or otherwise undeclared, are kept here after reading and written
    /// back, so relaying this object does not drop them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
