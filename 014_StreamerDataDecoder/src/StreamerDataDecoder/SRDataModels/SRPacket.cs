using System;
using System.Collections.Generic;
using System.Linq;

namespace HDMIProtocolDecode.StreamerDataDecoder.SRDataModels
{
    public class SRPacket
    {
        /// <summary>
        /// Number of Preamble.
        /// </summary>
        public ushort PreambleCount { get; set; }
        /// <summary>
        /// Current Packet Transfer Bytes
        /// </summary>
        public ushort CurrentPacketBytes { get; set; }
        /// <summary>
        /// Packet Start Time
        /// </summary>
        public UInt64 StartTime { get; set; }
        /// <summary>
        /// Packet Duration
        /// </summary>
        public UInt32 Duration { get; set; }
        /// <summary>
        /// Crc/ACK Status for SideBand/Multicast Packet.
        /// </summary>
        public UInt32 ErrorInfo { get; set; }
        /// <summary>
        /// Byte Stream of Packet.
        /// </summary>
        public byte[] Message { get; set; }
        public List<byte> MLMetaData { get; set; }
        /// <summary>
        /// pktMetaData
        /// </summary>
        public PacketMetaData pktMetaData { get; set; }

        /// <summary>
        /// Initilizing a default instance of the class
        /// </summary>
        public SRPacket()
        {
            Message = new byte[0];
        }
        /// <summary>
        /// Constructor with list of byte
        /// </summary>
        /// <param name="SRPacketBytes"> To initialize packet details</param>
        public SRPacket(List<byte> SRPacketBytes, int pktType)
        {
            try
            {
                CurrentPacketBytes = SRDataModelHelper.GetIntValue(SRPacketBytes, 0, 2);
                Duration = SRDataModelHelper.GetIntValue(SRPacketBytes, 12, 4);
                StartTime = SRDataModelHelper.GetIntValue(SRPacketBytes, 4, 8);
                // Any other type leaves Message unset.
                if (pktType == (int)USB4PacketType.CC)
                {
                    PreambleCount = SRDataModelHelper.GetIntValue(SRPacketBytes, 2, 2);
                    ErrorInfo = SRDataModelHelper.GetIntValue(SRPacketBytes, 16, 4);
                    Message = SRPacketBytes.ToList().GetRange(20, SRPacketBytes.Count - 20).ToArray();

                }
                else if ((pktType == (int)USB4PacketType.SBU))
                {
                    ErrorInfo = SRDataModelHelper.GetIntValue(SRPacketBytes, 2, 2);
                    Message = SRPacketBytes.ToList().GetRange(16, SRPacketBytes.Count - 16).ToArray();

                }
                else if ((pktType == (int)USB4PacketType.AUX))
                {
                    ErrorInfo = SRDataModelHelper.GetIntValue(SRPacketBytes, 2, 2);
                    Message = SRPacketBytes.ToList().GetRange(16, SRPacketBytes.Count - 16).ToArray();

                }
            }
            catch (Exception ex)
            {
                // Fields assigned before the exception keep their values; only Message is reset.
                Message = new byte[0];
            }
        }
    }

}
