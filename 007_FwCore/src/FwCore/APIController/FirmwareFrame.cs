using System.Collections.Generic;

namespace Brivatra.Core.APIController
{
    /// <summary>
    /// Command codes of the tester: second byte of a request, first byte of its reply.
    /// </summary>
    public enum FirmwareCommand : byte
    {
        Version = 0x01,
        SerialNumber = 0x02,

        ReadTesterMemory = 0x10,
        ReadDutDPCD = 0x11,
        ReadDutEDID = 0x12,
        DPCDReadStatus = 0x13,
        DutData = 0x14,
        ReadDutSCDCS = 0x15,
        ReadDutEDIDSegment = 0x16,
        ReadTesterSCDCS = 0x17,
        ReadTesterEDID = 0x18,

        WriteMemory = 0x20,

        DMABufferSize = 0x30,
        TesterRole = 0x31,
        ModeOfOperation = 0x32,
        Control = 0x33,
        DPType = 0x34,
        DPSnifferControl = 0x35,
        SDCardAccess = 0x36,
        ControllerPowerReset = 0x37,
        DefaultVDM = 0x38,
        ConfigureVDM = 0x39,
        VDMResponse = 0x3A,
        FVTMode = 0x3B,

        HDMIHPD = 0x40,
        AttentionVDMHPD = 0x41,
        LegacyDPHPD = 0x42,
        AttentionVDMHPDIRQ = 0x43,

        LinkTraining = 0x50,
        LinkTrainingDisable = 0x51,
        DefaultDPCDSet = 0x52,
        SwingAdjustment = 0x53,

        LSADCBasicConfig = 0x60,
        LSADCReadChannel = 0x61,
        LSADCChannels = 0x62,
        ReadLSADCReg = 0x63,
        HSADCStreamerConfig = 0x64,
        HSADCBasicConfig = 0x65,
        HSADCControlConfig = 0x66,
        HSADCTriggerPoint = 0x67,

        ConfigureDMA = 0x70,

        ReadDMA = 0xD0,
        ReadDDR = 0xD1,
        ReadStreamer = 0xD2,
        ReadHSADCStreamer = 0xD3,
    }

    /// <summary>Register memory of the tester a memory command addresses.</summary>
    public enum FirmwareMemory : byte
    {
        SCDCS = 0x02,
        EDID = 0x03,
        DPCD = 0x04,
    }

    /// <summary>Side a memory command addresses: the tester's own memory, the DUT's, or the cable's.</summary>
    public enum FirmwareBank : byte
    {
        Tester = 0x00,
        Dut = 0x01,
        Cable = 0x02,
    }

    /// <summary>
    /// Request/response layout of the tester link (TCP 5002 and libcomm alike).
    /// Request: [GetSet][FirmwareCommand][payload length LE16][payload]. A GETDATA request gets exactly one
    /// reply, a SETDATA request none.
    /// Reply: [FirmwareCommand][payload length LE16][status][start LE32][stop LE32][reserved 4][payload],
    /// at most 65536 bytes; a DMA capture reply is the reply of ReadDMA (0xD0).
    /// </summary>
    public static class FirmwareFrame
    {
        public const int RequestHeaderSize = 4;
        public const int ReplyHeaderSize = 16;
        public const int MaxReplySize = 65536;
        public const int MaxReplyPayload = MaxReplySize - ReplyHeaderSize;

        public static byte[] Request(GetSet getSet, FirmwareCommand command, IList<byte> payload)
        {
            List<byte> frame = new List<byte>() { (byte)getSet, (byte)command, (byte)payload.Count, (byte)(payload.Count >> 8) };
            frame.AddRange(payload);
            return frame.ToArray();
        }

        public static int RequestPayloadLength(IList<byte> header)
        {
            return header[2] | (header[3] << 8);
        }

        public static byte[] Reply(FirmwareCommand command, byte status, uint start, uint stop, IList<byte> payload)
        {
            List<byte> frame = new List<byte>() { (byte)command, (byte)payload.Count, (byte)(payload.Count >> 8), status };
            AddUInt32(frame, start);
            AddUInt32(frame, stop);
            AddUInt32(frame, 0);
            frame.AddRange(payload);
            return frame.ToArray();
        }

        public static int ReplyPayloadLength(IList<byte> header)
        {
            return header[1] | (header[2] << 8);
        }

        /// <summary>Payload of a reply of <paramref name="count"/> received bytes; empty if it is not a reply to <paramref name="command"/>.</summary>
        public static List<byte> ReplyPayload(FirmwareCommand command, byte[] reply, int count)
        {
            List<byte> payload = new List<byte>();
            if (reply != null && count >= ReplyHeaderSize && reply[0] == (byte)command)
            {
                int length = System.Math.Min(ReplyPayloadLength(reply), count - ReplyHeaderSize);
                for (int i = 0; i < length; i++)
                    payload.Add(reply[ReplyHeaderSize + i]);
            }
            return payload;
        }

        public static void AddUInt32(List<byte> data, uint value)
        {
            data.Add((byte)value);
            data.Add((byte)(value >> 8));
            data.Add((byte)(value >> 16));
            data.Add((byte)(value >> 24));
        }

        public static uint GetUInt32(IList<byte> data, int index)
        {
            return (uint)(data[index] | (data[index + 1] << 8) | (data[index + 2] << 16) | (data[index + 3] << 24));
        }
    }
}
