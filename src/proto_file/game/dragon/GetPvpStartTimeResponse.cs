/*
 * Defines a protobuf-net response with two required integers and a required string, next_time. All
 * three are written on every serialize.
 */
using System;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name = @"GetPvpStartTimeResponse")]
    public class GetPvpStartTimeResponse : IExtensible
    {
        /// <summary>
        /// _next_time has no initializer, so it stays null until it is set or decoded.
        /// </summary>
        private int _surplus_start_time;
        private int _surplus_end_time;
        private string _next_time;
        private IExtension extensionObject;

        public GetPvpStartTimeResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// This is a TwosComplement varint: values from 0 to 127 take 1 byte, while a negative
        /// value such as -1 takes 10 bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"surplus_start_time", DataFormat = DataFormat.TwosComplement)]
        public int surplus_start_time
        {
            get { return _surplus_start_time; }
            set { _surplus_start_time = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"surplus_end_time", DataFormat = DataFormat.TwosComplement)]
        public int surplus_end_time
        {
            get { return _surplus_end_time; }
            set { _surplus_end_time = value; }
        }
        /// <summary>
        /// A string is sent length-delimited: key byte 0x1A, that is (3&lt;&lt;3)|2, then a length,
        /// then UTF-8 bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"next_time", DataFormat = DataFormat.Default)]
        public string next_time
        {
            get { return _next_time; }
            set { _next_time = value; }
        }
    }
}
