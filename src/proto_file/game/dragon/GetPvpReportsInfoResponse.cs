/*
 * Defines a protobuf-net response with two required counters, win_times and lose_times, plus a
 * repeated list of PvpReports. Each list element is written as its own field-3 embedded message,
 * after both counters.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_file.game.dragon
{
    [Serializable, ProtoContract(Name = @"GetPvpReportsInfoResponse")]
    public class GetPvpReportsInfoResponse : IExtensible
    {
        private int _win_times;
        private int _lose_times;
        /// <summary>
        /// The list is readonly and created up front, so the getter never returns null. When
        /// decoding, protobuf-net adds items to this existing instance rather than replacing it.
        /// </summary>
        private readonly List<PvpReports> _pvp_reports = new List<PvpReports>();
        private IExtension extensionObject;

        public GetPvpReportsInfoResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoMember(1, IsRequired = true, Name=@"win_times", DataFormat = DataFormat.TwosComplement)]
        public int win_times
        {
            get { return _win_times; }
            set { _win_times = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"lose_times", DataFormat = DataFormat.TwosComplement)]
        public int lose_times
        {
            get { return _lose_times; }
            set { _lose_times = value; }
        }
        /// <summary>
        /// There is no IsRequired here: an empty list writes no bytes at all. Three reports write
        /// three separate field-3 entries.
        /// </summary>
        [ProtoMember(3, Name=@"pvp_reports", DataFormat = DataFormat.Default)]
        public List<PvpReports> pvp_reports
        {
            get { return _pvp_reports; }
        }
    }
}
