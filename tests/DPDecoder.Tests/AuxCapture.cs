using System.Text;
using AppFrameWork;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DPDecoder.Tests
{
    /// <summary>
    /// Builds DP AUX captures the way the tester delivers them (DP 1.4 AUX: 16 Manchester-II zeros of
    /// preamble, SYNC = 2 bit times high + 2 low, the request/reply bits, STOP = SYNC): half-bit samples,
    /// a bit 1 sampled "10" and a 0 "01", packed MSB first into 32-bit words stored little-endian,
    /// after one leading 0x00 byte.
    /// </summary>
    static class AuxCapture
    {
        /// <summary>
        /// Half-bit samples: 2 bit times high then 2 low.
        /// </summary>
        const string Sync = "11110000";

        public static List<byte> Frame(string bits, bool startSync = true, bool stopSync = true)
        {
            var line = new StringBuilder();
            // Preamble: 16 zeros, each sampled as "01".
            for (int i = 0; i < 16; i++) line.Append("01");
            if (startSync) line.Append(Sync);
            foreach (char b in bits) line.Append(b == '1' ? "10" : "01");
            if (stopSync) line.Append(Sync);
            while (line.Length % 32 != 0) line.Append('0');
            var bytes = new List<byte> { 0x00 };
            // Within each word the last 8 samples are written first: samples AAAAAAAA BBBBBBBB
            // CCCCCCCC DDDDDDDD give bytes D, C, B, A.
            for (int w = 0; w < line.Length; w += 32)
                for (int b = 3; b >= 0; b--)
                    bytes.Add(Convert.ToByte(line.ToString(w + b * 8, 8), 2));
            return bytes;
        }

        /// <summary>
        /// Pads to count digits; a wider value is not cut down.
        /// </summary>
        static string Bits(long value, int count) => Convert.ToString(value, 2).PadLeft(count, '0');
        static string Data(IEnumerable<byte> data) => string.Concat(data.Select(d => Bits(d, 8)));

        // request header: COMM[3:0], 20-bit address, LEN = bytes - 1
        public static string NativeRead(int address, int length) => "1001" + Bits(address, 20) + Bits(length - 1, 8);
        public static string NativeWrite(int address, params byte[] data) => "1000" + Bits(address, 20) + Bits(data.Length - 1, 8) + Data(data);
        public static string I2CWrite(int slave, bool mot, params byte[] data) => (mot ? "0100" : "0000") + Bits(slave, 20) + Bits(data.Length - 1, 8) + Data(data);
        public static string I2CRead(int slave, bool mot, int length) => (mot ? "0101" : "0001") + Bits(slave, 20) + Bits(length - 1, 8);
        /// <summary>
        /// An address-only request has no length field: 4 + 20 = 24 bits.
        /// </summary>
        public static string I2CAddressOnlyRead(int slave) => "0001" + Bits(slave, 20);
        // reply: COMM[3:0] (I2C reply bits 3:2, native reply bits 1:0, 00 = ACK), 4 padding zeros, data
        public static string Ack(IEnumerable<byte> data = null) => "00000000" + Data(data ?? new byte[0]);

        /// <summary>The shared host the decoders log through, on a temporary application folder.</summary>
        public static void EnsureHost()
        {
            // The host is static and set once; test parallelization is off for this assembly, so
            // only one test reaches this check at a time.
            if (FWAppObj.FWHost == null)
                FWAppObj.FWHost = new Host(Path.Combine(Path.GetTempPath(), "DPDecoder.Tests", Guid.NewGuid().ToString("N")));
        }

        /// <summary>E-EDID 1.4 base block: header, vendor ABC / product 1234h, version 1.4, one 1080p60 DTD, one extension, checksum.</summary>
        public static byte[] EdidBaseBlock()
        {
            var e = new byte[128];
            new byte[] { 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x00, 0x04, 0x43, 0x34, 0x12, 0x01, 0x00, 0x00, 0x00, 0x01, 0x20, 0x01, 0x04,
                         0xA5, 0x3C, 0x22, 0x78, 0x3A }.CopyTo(e, 0);
            for (int i = 0x26; i < 0x36; i++) e[i] = 0x01;                                        // unused standard timings
            new byte[] { 0x02, 0x3A, 0x80, 0x18, 0x71, 0x38, 0x2D, 0x40, 0x58, 0x2C, 0x45, 0x00, 0xC4, 0x8E, 0x21, 0x00, 0x00, 0x1E }.CopyTo(e, 0x36);
            e[126] = 1;
            // Makes all 128 bytes sum to 0 mod 256; a sum already 0 gives (byte)256 = 0.
            e[127] = (byte)(256 - e.Take(127).Sum(b => b) % 256);
            return e;
        }
    }
}
