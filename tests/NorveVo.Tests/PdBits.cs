namespace NorveVo.Tests
{
    /// <summary>
    /// Builds USB-PD BMC-decoded bit streams from the PD spec (5.3/5.4/5.6): preamble of 64 alternating
    /// bits starting with 0, K-code ordered set, 4b5b coded header/data/CRC-32 sent LSB first, EOP, zero fill to whole bytes.
    /// </summary>
    static class PdBits
    {
        /// <summary>
        /// Indexed by a 4-bit value 0..15; each entry is the 5-bit symbol Add5b sends for that
        /// value.
        /// </summary>
        static readonly int[] Data5b = { 0x1E, 0x09, 0x14, 0x15, 0x0A, 0x0B, 0x0E, 0x0F, 0x12, 0x13, 0x16, 0x17, 0x1A, 0x1B, 0x1C, 0x1D };
        public const int Sync1 = 0x18, Sync2 = 0x11, Sync3 = 0x06, Rst1 = 0x07, Rst2 = 0x19, Eop = 0x0D;

        /// <summary>
        /// Symbols go out LSB first: bit 0 of sym is added first, bit 4 last.
        /// </summary>
        static void Add5b(List<int> bits, int sym) { for (int i = 0; i < 5; i++) bits.Add((sym >> i) & 1); }

        static void AddNibbles(List<int> bits, uint value, int nibbles)
        {
            // Nibbles go low first, so header 0x1234 with 4 nibbles sends the symbols for 4, 3, 2,
            // 1 in that order.
            for (int n = 0; n < nibbles; n++) Add5b(bits, Data5b[(value >> (4 * n)) & 0xF]);
        }

        /// <summary>
        /// Reflected CRC-32 (polynomial 0xEDB88320, all-ones start, complemented result), taken
        /// over the plain bytes and not over the 4b5b symbols.
        /// </summary>
        public static uint Crc32(IEnumerable<byte> data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }

        public static List<int> Preamble()
        {
            var bits = new List<int>();
            // i & 1 gives 0,1,0,1,… so the preamble starts with 0 and has 64 bits.
            for (int i = 0; i < 64; i++) bits.Add(i & 1);
            return bits;
        }

        /// <summary>SOP message: header + data objects + CRC (crcXor flips CRC bits to make a bad one).</summary>
        public static List<int> Message(ushort header, uint[] dataObjects, uint crcXor = 0, int[] sop = null)
        {
            var bits = Preamble();
            foreach (int k in sop ?? new[] { Sync1, Sync1, Sync1, Sync2 }) Add5b(bits, k);
            // The header bytes are put low byte first by hand. Data objects use BitConverter,
            // which follows the host's byte order.
            var bytes = new List<byte> { (byte)header, (byte)(header >> 8) };
            AddNibbles(bits, header, 4);
            foreach (uint d in dataObjects)
            {
                AddNibbles(bits, d, 8);
                bytes.AddRange(BitConverter.GetBytes(d));
            }
            // A crcXor of 0 keeps the CRC good. Any set bit flips that CRC bit, so the message
            // fails the check.
            AddNibbles(bits, Crc32(bytes) ^ crcXor, 8);
            Add5b(bits, Eop);
            while (bits.Count % 8 != 0) bits.Add(0);   // captured in whole bytes
            return bits;
        }

        public static List<int> OrderedSet(params int[] kcodes)
        {
            var bits = Preamble();
            // Unlike Message, this has no CRC, no EOP and no padding to whole bytes.
            foreach (int k in kcodes) Add5b(bits, k);
            return bits;
        }

        /// <summary>
        /// Only the bit value is carried; the other UsbPdBit fields are zero or false.
        /// </summary>
        public static List<SelvaDex.UsbPdBit> ToUsbPdBits(List<int> bits)
            => bits.Select(b => new SelvaDex.UsbPdBit((short)b, 0, 0, false)).ToList();

        /// <summary>PD header (Rev 3.0): type, data role, power role, message ID, number of data objects.</summary>
        public static ushort Header(int type, bool dfp, bool source, int id, int nDO)
            => (ushort)(type | (dfp ? 1 << 5 : 0) | (2 << 6) | (source ? 1 << 8 : 0) | (id << 9) | (nDO << 12));

        /// <summary>
        /// CC-line capture packet as PDmessageDecodeEngine reads it: the bits packed LSB first, the code word
        /// (0 + 16 ones + 0: F0 FF 0F), hx byte bit 7 = tester, start/stop time (upper LE word first), Rp, sync.
        /// </summary>
        public static List<byte> CapturePacket(List<int> bits, bool tester, ulong startTicks, ulong stopTicks)
        {
            var raw = new List<byte>();
            for (int i = 0; i < bits.Count; i += 8)
            {
                int b = 0;
                // The k bound lets a last partial byte keep zeros in its high bits; bits 1,0,0
                // pack to 0x01.
                for (int k = 0; k < 8 && i + k < bits.Count; k++) b |= bits[i + k] << k;
                raw.Add((byte)b);
            }
            // Only bit 7 of the third byte differs: 0x8F for a tester message, 0x0F otherwise.
            raw.Add(0xF0); raw.Add(0xFF); raw.Add((byte)(tester ? 0x8F : 0x0F));
            foreach (ulong t in new[] { startTicks, stopTicks })
            {
                // Upper 32 bits first, then the lower, each in BitConverter's byte order.
                raw.AddRange(BitConverter.GetBytes((uint)(t >> 32)));
                raw.AddRange(BitConverter.GetBytes((uint)t));
            }
            // The Rp and sync fields named in the summary, left as 12 zero bytes.
            raw.AddRange(new byte[12]);
            return raw;
        }
    }
}
