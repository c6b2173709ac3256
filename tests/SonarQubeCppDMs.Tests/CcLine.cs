namespace SonarQubeCppDMs.Tests;

// Builds CC-line packets after BMC decoding, per USB PD 3.x ch. 5 (Physical Layer):
// 64-bit preamble (0101..., starts with 0, ends with 1), ordered set of 4 K-codes,
// 4b5b-coded header/data/CRC (low nibble first, each 5b symbol LSB first), EOP.
// Bits are packed LSB-first per byte.
internal static class CcLine
{
    static readonly uint[] Data5b = { 0x1E, 0x09, 0x14, 0x15, 0x0A, 0x0B, 0x0E, 0x0F, 0x12, 0x13, 0x16, 0x17, 0x1A, 0x1B, 0x1C, 0x1D };
    public const uint Sync1 = 0x18, Sync2 = 0x11, Sync3 = 0x06, Rst1 = 0x07, Rst2 = 0x19, Eop = 0x0D;
    public static readonly uint[] SOP = { Sync1, Sync1, Sync1, Sync2 };
    public static readonly uint[] SOPPrime = { Sync1, Sync1, Sync3, Sync3 };
    public static readonly uint[] HardReset = { Rst1, Rst1, Rst1, Rst2 };

    // Message header (PD 3.x 6.2.1.1), Spec Revision field 2 = Revision 3.0
    public static ushort Header(uint type, int ndo, int powerRole, int dataRole, int msgId) =>
        (ushort)(type | ((uint)dataRole << 5) | (2u << 6) | ((uint)powerRole << 8) | ((uint)msgId << 9) | ((uint)ndo << 12));

    // CRC-32 of PD 5.6.2 (polynomial 0x04C11DB7, initial 0xFFFFFFFF, bit-reflected, inverted)
    public static uint Crc32(IEnumerable<byte> bytes)
    {
        uint crc = 0xFFFFFFFF;
        foreach (byte b in bytes)
        {
            crc ^= b;
            for (int i = 0; i < 8; i++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
        }
        return ~crc;
    }

    public static List<byte> Packet(uint[] orderedSet, ushort header, uint[] dataObjects, uint crcXor = 0)
    {
        var bits = new List<int>();
        for (int i = 0; i < 64; i++) bits.Add(i % 2);
        void Sym(uint code) { for (int b = 0; b < 5; b++) bits.Add((int)(code >> b) & 1); }
        void Byte(byte v) { Sym(Data5b[v & 0xF]); Sym(Data5b[v >> 4]); }
        foreach (uint k in orderedSet) Sym(k);
        if (orderedSet != HardReset)
        {
            var bytes = new List<byte> { (byte)header, (byte)(header >> 8) };
            foreach (uint d in dataObjects) bytes.AddRange(BitConverter.GetBytes(d));
            bytes.ForEach(Byte);
            uint crc = Crc32(bytes) ^ crcXor;
            for (int i = 0; i < 4; i++) Byte((byte)(crc >> (8 * i)));
            Sym(Eop);
        }
        while (bits.Count % 8 != 0 || bits.Count < 64 + 20 + 8) bits.Add(0);
        bits.AddRange(new int[8]);
        var packed = new List<byte>();
        for (int i = 0; i < bits.Count; i += 8)
        {
            int v = 0;
            for (int b = 0; b < 8; b++) v |= bits[i + b] << b;
            packed.Add((byte)v);
        }
        return packed;
    }
}
