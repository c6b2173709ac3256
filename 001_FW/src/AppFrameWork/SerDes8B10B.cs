/*
 * Converts bytes to 10-bit 8b/10b line codes and back, tracking running disparity. The constructor
 * builds all tables first: for each byte it stores one code per disparity, plus reverse maps from
 * code to byte, for data words and for twelve control words. Get8BitData and GetDataRD decode a
 * 10-bit value through the reverse maps, and the Get10Bit methods encode a byte. The static
 * m_LastParity holds the disparity left by the last encoded word and is shared by every instance.
 * The overloads that take no disparity read it, so words must be encoded in transmit order.
 */
using System;

namespace AppFrameWork
{
    public class SerDes
    {
        /// <summary>
        /// Running disparity after the most recent encode, either -1 or 1. It is static, so all
        /// SerDes instances read and overwrite the same value.
        /// </summary>
        public static int m_LastParity = -1;

        int m_AllWordCount = 0;

        /// <summary>
        /// Ten-bit data code for each byte 0..255 as stored under the negative-disparity side. The
        /// six-bit sub-block sits in bits 9..4 and the four-bit sub-block in bits 3..0.
        /// </summary>
        uint[] m_RDN;

        /// <summary>
        /// Ten-bit data code for each byte as stored under the positive-disparity side, laid out
        /// like m_RDN. Where it equals the m_RDN entry, the code is disparity-neutral.
        /// </summary>
        uint[] m_RDP;

        /// <summary>
        /// Per byte, 1 means encoding it toggles m_LastParity and 0 means m_LastParity is kept. It
        /// is computed as the low bit of the sum of the two sub-block flags.
        /// </summary>
        short[] m_RDVal;

        /// <summary>
        /// Thirty-two six-bit sub-block patterns, indexed by the low five bits of a byte. Together
        /// with m_WordDpatP they supply the top six bits of each data code.
        /// </summary>
        uint[] m_WordDpatN;

        uint[] m_WordDpatP;

        /// <summary>
        /// Per six-bit index, a flag that decides which four-bit table is paired with which six-bit
        /// table. It also feeds m_RDVal.
        /// </summary>
        ushort[] m_WordDpatrd;

        /// <summary>
        /// Nine four-bit sub-block patterns, indexed by the high three bits of a byte. Index 8 is
        /// an alternate used only when those bits are 7.
        /// </summary>
        uint[] m_WordXpatn;

        uint[] m_WordXpatp;

        /// <summary>
        /// Per four-bit index, the second flag summed into m_RDVal.
        /// </summary>
        ushort[] m_WordXpatrd;

        /// <summary>
        /// Reverse map from a 10-bit data code to its byte, or -1 where no byte produces that code.
        /// Its 1200 slots cover every value a six-bit pattern shifted left by 4 plus a four-bit
        /// pattern can reach, at most 1023.
        /// </summary>
        int[] m_AllDWords;

        uint[] m_WordValue;

        /// <summary>
        /// Display names "Dx.y" for bytes 0..255. Slots 256 and 257 keep "Bad Word".
        /// </summary>
        string[] m_WordDNames;


        /// <summary>
        /// Reverse map from a 10-bit control code to its byte index, or -1. GenerateKTable replaces
        /// the array allocated in the constructor.
        /// </summary>
        int[] m_AllKWords;

        uint[] m_KRDP;

        uint[] m_KRDN;

        /// <summary>
        /// Per control byte, 0 keeps m_LastParity and 1 toggles it. Bytes without a control word
        /// hold -1.
        /// </summary>
        short[] m_KRDVal;

        /// <summary>
        /// Names "Kx.y" for the twelve control bytes and "Bad Word" for every other index.
        /// </summary>
        string[] m_WordKNames;

        /// <summary>
        /// Allocates the tables and fills them. Any exception raised while building is caught and
        /// discarded, so the tables then hold only what was written before it.
        /// </summary>
        public SerDes()
        {
            try
            {
                m_WordDpatN = new uint[32];
                m_WordDpatP = new uint[32];
                m_WordDpatrd = new ushort[32];

                m_WordXpatn = new uint[9];
                m_WordXpatp = new uint[9];
                m_WordXpatrd = new ushort[9];

                m_AllDWords = new int[1200];
                m_WordValue = new uint[1200];
                m_WordDNames = new string[258];

                m_RDP = new uint[258];
                m_RDN = new uint[258];
                m_RDVal = new short[258];

                m_AllKWords = new int[1200];
                m_KRDP = new uint[258];
                m_KRDN = new uint[258];
                m_KRDVal = new short[258];

                GenerateDTables();
                GenerateKTable();
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Fills the control-word tables. Each word Kx.y is stored at byte index x + 32*y, the same
        /// split used for data bytes. For example, K28.5 is stored at 28 + 160 = 188.
        /// </summary>
        void GenerateKTable()
        {
            int k28_0 = -1, k28_1 = -1, k28_2 = -1, k28_3 = -1, k28_4 = -1, k28_5 = -1, k28_6 = -1, k28_7 = -1, k27_7 = -1, k29_7 = -1, k30_7 = -1, k23_7 = -1;
            try
            {
                m_WordKNames = new string[256];
                // Reallocates the K arrays at 256 entries, replacing the 258-entry arrays from the
                // constructor. It then resets every slot to the "no word" state before the twelve
                // entries are written.
                m_KRDN = new uint[256]; m_KRDP = new uint[256]; m_KRDVal = new short[256]; m_AllKWords = new int[1200];
                for (int i = 0; i < m_AllKWords.Length; i++) m_AllKWords[i] = -1;
                for (int i = 0; i < m_KRDN.Length; i++)
                {
                    m_KRDN[i] = 0; m_KRDP[i] = 0;
                    m_AllKWords[i] = -1;
                    m_KRDVal[i] = -1;
                    m_WordKNames[i] = "Bad Word";
                }
                k28_0 = 28;
                m_WordKNames[k28_0] = "K28.0";
                m_KRDN[k28_0] = Convert.ToUInt32("0011110100", 2);
                m_KRDP[k28_0] = Convert.ToUInt32("1100001011", 2);
                // Both codes of a word map back to the same byte index. For K28.5, binary
                // 0011111010 is 250 and 1100000101 is 773, so m_AllKWords[250] and
                // m_AllKWords[773] both become 188.
                m_AllKWords[(int)m_KRDN[k28_0]] = k28_0;
                m_AllKWords[(int)m_KRDP[k28_0]] = k28_0;
                m_KRDVal[k28_0] = 0;

                k28_1 = 60;
                m_WordKNames[k28_1] = "K28.1";
                m_KRDN[k28_1] = Convert.ToUInt32("0011111001", 2);
                m_KRDP[k28_1] = Convert.ToUInt32("1100000110", 2);
                m_AllKWords[(int)m_KRDN[k28_1]] = k28_1;
                m_AllKWords[(int)m_KRDP[k28_1]] = k28_1;
                m_KRDVal[k28_1] = 1;

                k28_2 = 28 + (32 * 2);
                m_WordKNames[k28_2] = "K28.2";
                m_KRDN[k28_2] = Convert.ToUInt32("0011110101", 2);
                m_KRDP[k28_2] = Convert.ToUInt32("1100001010", 2);
                m_AllKWords[(int)m_KRDN[k28_2]] = k28_2;
                m_AllKWords[(int)m_KRDP[k28_2]] = k28_2;
                m_KRDVal[k28_2] = 1;

                k28_3 = 28 + (32 * 3);
                m_WordKNames[k28_3] = "K28.3";
                m_KRDN[k28_3] = Convert.ToUInt32("0011110011", 2);
                m_KRDP[k28_3] = Convert.ToUInt32("1100001100", 2);
                m_AllKWords[(int)m_KRDN[k28_3]] = k28_3;
                m_AllKWords[(int)m_KRDP[k28_3]] = k28_3;
                m_KRDVal[k28_3] = 1;

                k28_4 = 28 + (32 * 4);
                m_WordKNames[k28_4] = "K28.4";
                m_KRDN[k28_4] = Convert.ToUInt32("0011110010", 2);
                m_KRDP[k28_4] = Convert.ToUInt32("1100001101", 2);
                m_AllKWords[(int)m_KRDN[k28_4]] = k28_4;
                m_AllKWords[(int)m_KRDP[k28_4]] = k28_4;
                m_KRDVal[k28_4] = 0;

                k28_5 = 28 + (32 * 5);
                m_WordKNames[k28_5] = "K28.5";
                m_KRDN[k28_5] = Convert.ToUInt32("0011111010", 2);
                m_KRDP[k28_5] = Convert.ToUInt32("1100000101", 2);
                m_AllKWords[(int)m_KRDN[k28_5]] = k28_5;
                m_AllKWords[(int)m_KRDP[k28_5]] = k28_5;
                m_KRDVal[k28_5] = 1;

                k28_6 = 28 + (32 * 6);
                m_WordKNames[k28_6] = "K28.6";
                m_KRDN[k28_6] = Convert.ToUInt32("0011110110", 2);
                m_KRDP[k28_6] = Convert.ToUInt32("1100001001", 2);
                m_AllKWords[(int)m_KRDN[k28_6]] = k28_6;
                m_AllKWords[(int)m_KRDP[k28_6]] = k28_6;
                m_KRDVal[k28_6] = 1;

                k28_7 = 28 + (32 * 7);
                m_WordKNames[k28_7] = "K28.7";
                m_KRDN[k28_7] = Convert.ToUInt32("0011111000", 2);
                m_KRDP[k28_7] = Convert.ToUInt32("1100000111", 2);
                m_AllKWords[(int)m_KRDN[k28_7]] = k28_7;
                m_AllKWords[(int)m_KRDP[k28_7]] = k28_7;
                m_KRDVal[k28_7] = 0;

                k23_7 = 23 + (32 * 7);
                m_WordKNames[k23_7] = "K23.7";
                m_KRDN[k23_7] = Convert.ToUInt32("1110101000", 2);
                m_KRDP[k23_7] = Convert.ToUInt32("0001010111", 2);
                m_AllKWords[(int)m_KRDN[k23_7]] = k23_7;
                m_AllKWords[(int)m_KRDP[k23_7]] = k23_7;
                m_KRDVal[k23_7] = 0;

                k27_7 = 27 + (32 * 7);
                m_WordKNames[k27_7] = "K27.7";
                m_KRDN[k27_7] = Convert.ToUInt32("1101101000", 2);
                m_KRDP[k27_7] = Convert.ToUInt32("0010010111", 2);
                m_AllKWords[(int)m_KRDN[k27_7]] = k27_7;
                m_AllKWords[(int)m_KRDP[k27_7]] = k27_7;
                m_KRDVal[k27_7] = 0;

                k29_7 = 29 + (32 * 7);
                m_WordKNames[k29_7] = "K29.7";
                m_KRDN[k29_7] = Convert.ToUInt32("1011101000", 2);
                m_KRDP[k29_7] = Convert.ToUInt32("0100010111", 2);
                m_AllKWords[(int)m_KRDN[k29_7]] = k29_7;
                m_AllKWords[(int)m_KRDP[k29_7]] = k29_7;
                m_KRDVal[k29_7] = 0;

                k30_7 = 30 + (32 * 7);
                m_WordKNames[k30_7] = "K30.7";
                m_KRDN[k30_7] = Convert.ToUInt32("0111101000", 2);
                m_KRDP[k30_7] = Convert.ToUInt32("1000010111", 2);
                m_AllKWords[(int)m_KRDN[k30_7]] = k30_7;
                m_AllKWords[(int)m_KRDP[k30_7]] = k30_7;
                m_KRDVal[k30_7] = 0;
            }
            catch (Exception ex) { }

        }
        /// <summary>
        /// Builds the data tables for all 256 bytes. It combines a six-bit pattern chosen by the
        /// low five bits with a four-bit pattern chosen by the high three bits, once for each
        /// disparity side. It also records every resulting code in the reverse map m_AllDWords.
        /// </summary>
        void GenerateDTables()
        {
            try
            {


                m_WordDpatN[0] = Convert.ToUInt32("011000", 2);
                m_WordDpatN[1] = Convert.ToUInt32("100010", 2);
                m_WordDpatN[2] = Convert.ToUInt32("010010", 2);
                m_WordDpatN[3] = Convert.ToUInt32("110001", 2);
                m_WordDpatN[4] = Convert.ToUInt32("001010", 2);
                m_WordDpatN[5] = Convert.ToUInt32("101001", 2);
                m_WordDpatN[6] = Convert.ToUInt32("011001", 2);
                m_WordDpatN[7] = Convert.ToUInt32("000111", 2);
                m_WordDpatN[8] = Convert.ToUInt32("000110", 2);
                m_WordDpatN[9] = Convert.ToUInt32("100101", 2);
                m_WordDpatN[10] = Convert.ToUInt32("010101", 2);
                m_WordDpatN[11] = Convert.ToUInt32("110100", 2);
                m_WordDpatN[12] = Convert.ToUInt32("001101", 2);
                m_WordDpatN[13] = Convert.ToUInt32("101100", 2);
                m_WordDpatN[14] = Convert.ToUInt32("011100", 2);
                m_WordDpatN[15] = Convert.ToUInt32("101000", 2);
                m_WordDpatN[16] = Convert.ToUInt32("100100", 2);
                m_WordDpatN[17] = Convert.ToUInt32("100011", 2);
                m_WordDpatN[18] = Convert.ToUInt32("010011", 2);
                m_WordDpatN[19] = Convert.ToUInt32("110010", 2);
                m_WordDpatN[20] = Convert.ToUInt32("001011", 2);
                m_WordDpatN[21] = Convert.ToUInt32("101010", 2);
                m_WordDpatN[22] = Convert.ToUInt32("011010", 2);
                m_WordDpatN[23] = Convert.ToUInt32("000101", 2);
                m_WordDpatN[24] = Convert.ToUInt32("001100", 2);
                m_WordDpatN[25] = Convert.ToUInt32("100110", 2);
                m_WordDpatN[26] = Convert.ToUInt32("010110", 2);
                m_WordDpatN[27] = Convert.ToUInt32("001001", 2);
                m_WordDpatN[28] = Convert.ToUInt32("001110", 2);
                m_WordDpatN[29] = Convert.ToUInt32("010001", 2);
                m_WordDpatN[30] = Convert.ToUInt32("100001", 2);
                m_WordDpatN[31] = Convert.ToUInt32("010100", 2);
                m_WordDpatP[0] = Convert.ToUInt32("100111", 2);
                m_WordDpatP[1] = Convert.ToUInt32("011101", 2);
                m_WordDpatP[2] = Convert.ToUInt32("101101", 2);
                m_WordDpatP[3] = Convert.ToUInt32("110001", 2);
                m_WordDpatP[4] = Convert.ToUInt32("110101", 2);
                m_WordDpatP[5] = Convert.ToUInt32("101001", 2);
                m_WordDpatP[6] = Convert.ToUInt32("011001", 2);
                m_WordDpatP[7] = Convert.ToUInt32("111000", 2);
                m_WordDpatP[8] = Convert.ToUInt32("111001", 2);
                m_WordDpatP[9] = Convert.ToUInt32("100101", 2);
                m_WordDpatP[10] = Convert.ToUInt32("010101", 2);
                m_WordDpatP[11] = Convert.ToUInt32("110100", 2);
                m_WordDpatP[12] = Convert.ToUInt32("001101", 2);
                m_WordDpatP[13] = Convert.ToUInt32("101100", 2);
                m_WordDpatP[14] = Convert.ToUInt32("011100", 2);
                m_WordDpatP[15] = Convert.ToUInt32("010111", 2);
                m_WordDpatP[16] = Convert.ToUInt32("011011", 2);
                m_WordDpatP[17] = Convert.ToUInt32("100011", 2);
                m_WordDpatP[18] = Convert.ToUInt32("010011", 2);
                m_WordDpatP[19] = Convert.ToUInt32("110010", 2);
                m_WordDpatP[20] = Convert.ToUInt32("001011", 2);
                m_WordDpatP[21] = Convert.ToUInt32("101010", 2);
                m_WordDpatP[22] = Convert.ToUInt32("011010", 2);
                m_WordDpatP[23] = Convert.ToUInt32("111010", 2);
                m_WordDpatP[24] = Convert.ToUInt32("110011", 2);
                m_WordDpatP[25] = Convert.ToUInt32("100110", 2);
                m_WordDpatP[26] = Convert.ToUInt32("010110", 2);
                m_WordDpatP[27] = Convert.ToUInt32("110110", 2);
                m_WordDpatP[28] = Convert.ToUInt32("001110", 2);
                m_WordDpatP[29] = Convert.ToUInt32("101110", 2);
                m_WordDpatP[30] = Convert.ToUInt32("011110", 2);
                m_WordDpatP[31] = Convert.ToUInt32("101011", 2);

                m_WordDpatrd[0] = 1;
                m_WordDpatrd[1] = 1;
                m_WordDpatrd[2] = 1;
                m_WordDpatrd[3] = 0;
                m_WordDpatrd[4] = 1;
                m_WordDpatrd[5] = 0;
                m_WordDpatrd[6] = 0;
                m_WordDpatrd[7] = 0;
                m_WordDpatrd[8] = 1;
                m_WordDpatrd[9] = 0;
                m_WordDpatrd[10] = 0;
                m_WordDpatrd[11] = 0;
                m_WordDpatrd[12] = 0;
                m_WordDpatrd[13] = 0;
                m_WordDpatrd[14] = 0;
                m_WordDpatrd[15] = 1;

                m_WordDpatrd[16] = 1;
                m_WordDpatrd[17] = 0;
                m_WordDpatrd[18] = 0;
                m_WordDpatrd[19] = 0;
                m_WordDpatrd[20] = 0;
                m_WordDpatrd[21] = 0;
                m_WordDpatrd[22] = 0;
                m_WordDpatrd[23] = 1;
                m_WordDpatrd[24] = 1;
                m_WordDpatrd[25] = 0;
                m_WordDpatrd[26] = 0;
                m_WordDpatrd[27] = 1;
                m_WordDpatrd[28] = 0;
                m_WordDpatrd[29] = 1;
                m_WordDpatrd[30] = 1;
                m_WordDpatrd[31] = 1;

                m_WordXpatn[0] = Convert.ToUInt32("0100", 2);
                m_WordXpatn[1] = Convert.ToUInt32("1001", 2);
                m_WordXpatn[2] = Convert.ToUInt32("0101", 2);
                m_WordXpatn[3] = Convert.ToUInt32("0011", 2);
                m_WordXpatn[4] = Convert.ToUInt32("0010", 2);
                m_WordXpatn[5] = Convert.ToUInt32("1010", 2);
                m_WordXpatn[6] = Convert.ToUInt32("0110", 2);
                m_WordXpatn[7] = Convert.ToUInt32("0001", 2);
                m_WordXpatn[8] = Convert.ToUInt32("1000", 2);


                // Entries 0..7 match the high-three-bit values. Entry 8 is reached only as xpat +
                // 1 when xpat is 7, in the run checks below.
                m_WordXpatp[0] = Convert.ToUInt32("1011", 2);
                m_WordXpatp[1] = Convert.ToUInt32("1001", 2);
                m_WordXpatp[2] = Convert.ToUInt32("0101", 2);
                m_WordXpatp[3] = Convert.ToUInt32("1100", 2);
                m_WordXpatp[4] = Convert.ToUInt32("1101", 2);
                m_WordXpatp[5] = Convert.ToUInt32("1010", 2);
                m_WordXpatp[6] = Convert.ToUInt32("0110", 2);
                m_WordXpatp[7] = Convert.ToUInt32("1110", 2);
                m_WordXpatp[8] = Convert.ToUInt32("0111", 2);

                m_WordXpatrd[0] = 1;
                m_WordXpatrd[1] = 0;
                m_WordXpatrd[2] = 0;
                m_WordXpatrd[3] = 0;
                m_WordXpatrd[4] = 1;
                m_WordXpatrd[5] = 0;
                m_WordXpatrd[6] = 0;
                m_WordXpatrd[7] = 1;
                m_WordXpatrd[8] = 1;

                int xpat = 0;
                int dpat = 0;
                for (int i = 0; i < m_AllDWords.Length; i++)
                {
                    m_AllDWords[i] = -1;
                }
                for (int i = 0; i < m_WordDNames.Length; i++)
                {
                    m_WordDNames[i] = "Bad Word";
                }

                // For example, i = 35 gives xpat = 1 and dpat = 3. The flag m_WordDpatrd[3] is 0,
                // and both six-bit tables hold 110001 at index 3 while both four-bit tables hold
                // 1001 at index 1. So m_RDN[35] and m_RDP[35] are both 49 << 4 plus 9, which is
                // 793, and the two reverse-map writes hit the same slot.
                for (int i = 0; i < 256; i++)
                {
                    xpat = (i >> 5) & 0x7;
                    dpat = i & 0x1f;
                    // When the flag is 1, each six-bit pattern is paired with the opposite-side
                    // four-bit table, for example m_WordDpatP with m_WordXpatn. When it is 0, the
                    // same-side table is used, so m_WordDpatP pairs with m_WordXpatp.
                    if (m_WordDpatrd[dpat] == 1)
                    {
                        if (xpat != 7)
                        {
                            m_RDN[i] = (m_WordDpatP[dpat] << 4) + m_WordXpatn[xpat];
                            m_RDP[i] = (m_WordDpatN[dpat] << 4) + m_WordXpatp[xpat];

                            m_AllDWords[(int)(m_WordDpatN[dpat] << 4) + (int)m_WordXpatp[xpat]] = i;
                            m_AllDWords[(int)(m_WordDpatP[dpat] << 4) + (int)m_WordXpatn[xpat]] = i;

                            m_RDVal[i] = (short)((m_WordDpatrd[dpat] + m_WordXpatrd[xpat]) & 0x1);
                        }
                        else
                        {
                            // With xpat 7, the six-bit pattern may end in 11 while bits 3..1 of
                            // the four-bit pattern are 111. Joined, that would make five ones in a
                            // row across the boundary, so the alternate entry 8 is used instead.
                            if ((m_WordDpatP[dpat] & 0x3) == 0x3 && (((m_WordXpatn[xpat] >> 1) & 0x7) == 0x7))
                            {
                                m_RDN[i] = (m_WordDpatP[dpat] << 4) + m_WordXpatn[xpat + 1];
                                m_AllDWords[(int)((m_WordDpatP[dpat]) << 4) + (int)m_WordXpatn[xpat + 1]] = i;
                                // m_RDVal is written only in this m_RDN half, so the alternate
                                // entry's flag decides it when it is chosen.
                                m_RDVal[i] = (short)((m_WordDpatrd[dpat] + m_WordXpatrd[xpat + 1]) & 0x1);
                            }
                            else
                            {
                                m_RDN[i] = (m_WordDpatP[dpat] << 4) + m_WordXpatn[xpat];
                                m_AllDWords[(int)((m_WordDpatP[dpat]) << 4) + (int)m_WordXpatn[xpat]] = i;
                                m_RDVal[i] = (short)((m_WordDpatrd[dpat] + m_WordXpatrd[xpat]) & 0x1);
                            }

                            // This is the mirror check for the other side. A six-bit pattern
                            // ending in 00 followed by four-bit bits 3..1 of 000 would make five
                            // zeros in a row, so entry 8 is used.
                            if ((m_WordDpatN[dpat] & 0x3) == 0x0 && (((m_WordXpatp[xpat] >> 1) & 0x7) == 0x0))
                            {
                                m_RDP[i] = (m_WordDpatN[dpat] << 4) + m_WordXpatp[xpat + 1];
                                m_AllDWords[(int)((m_WordDpatN[dpat]) << 4) + (int)m_WordXpatp[xpat + 1]] = i;
                            }
                            else
                            {
                                m_RDP[i] = (m_WordDpatN[dpat] << 4) + m_WordXpatp[xpat];
                                m_AllDWords[(int)((m_WordDpatN[dpat]) << 4) + (int)m_WordXpatp[xpat]] = i;
                            }
                        }
                    }
                    else
                    {
                        // Same-side pairing for this flag value. Otherwise it follows the same
                        // steps as the branch above, including the run checks when xpat is 7.
                        if (xpat != 7)
                        {
                            m_RDN[i] = (m_WordDpatP[dpat] << 4) + m_WordXpatp[xpat];
                            m_RDP[i] = (m_WordDpatN[dpat] << 4) + m_WordXpatn[xpat];

                            m_AllDWords[(int)(m_WordDpatP[dpat] << 4) + (int)m_WordXpatp[xpat]] = i;
                            m_AllDWords[(int)(m_WordDpatN[dpat] << 4) + (int)m_WordXpatn[xpat]] = i;

                            m_RDVal[i] = (short)((m_WordDpatrd[dpat] + m_WordXpatrd[xpat]) & 0x1);
                        }
                        else
                        {
                            // This is the run-of-ones check from above, applied to the four-bit
                            // table this branch pairs with m_WordDpatP.
                            if ((m_WordDpatP[dpat] & 0x3) == 0x3 && (((m_WordXpatp[xpat] >> 1) & 0x7) == 0x7))
                            {
                                m_RDN[i] = (m_WordDpatP[dpat] << 4) + m_WordXpatp[xpat + 1];
                                m_AllDWords[(int)((m_WordDpatP[dpat]) << 4) + (int)m_WordXpatp[xpat + 1]] = i;
                                m_RDVal[i] = (short)((m_WordDpatrd[dpat] + m_WordXpatrd[xpat + 1]) & 0x1);
                            }
                            else
                            {
                                m_RDN[i] = (m_WordDpatP[dpat] << 4) + m_WordXpatp[xpat];
                                m_AllDWords[(int)((m_WordDpatP[dpat]) << 4) + (int)m_WordXpatp[xpat]] = i;
                                m_RDVal[i] = (short)((m_WordDpatrd[dpat] + m_WordXpatrd[xpat]) & 0x1);
                            }

                            // This is the run-of-zeros check, applied to the four-bit table paired
                            // with m_WordDpatN here.
                            if ((m_WordDpatN[dpat] & 0x3) == 0x0 && (((m_WordXpatn[xpat] >> 1) & 0x7) == 0x0))
                            {
                                m_RDP[i] = (m_WordDpatN[dpat] << 4) + m_WordXpatn[xpat + 1];
                                m_AllDWords[(int)((m_WordDpatN[dpat]) << 4) + (int)m_WordXpatn[xpat + 1]] = i;
                            }
                            else
                            {
                                m_RDP[i] = (m_WordDpatN[dpat] << 4) + m_WordXpatn[xpat];
                                m_AllDWords[(int)((m_WordDpatN[dpat]) << 4) + (int)m_WordXpatn[xpat]] = i;
                            }
                        }
                    }
                }
                for (int i = 0; i < 256; i++)
                {
                    // The name is "D" plus the low five bits, then "." plus the high three bits.
                    // For example, 188 becomes "D28.5".
                    m_WordDNames[i] = "D" + ((i & 0x1f)).ToString() + "." + ((i & 0xe0) >> 5).ToString();
                }
            }
            catch (Exception ex) { }
        }

        bool IsAvailable(uint checkVal)
        {
            bool found = false;
            for (int Index = 0; Index < m_AllWordCount && found == false; Index++)
            {
                if (m_AllDWords[Index] == checkVal)
                {
                    found = true;
                }
            }
            return found;
        }


        /// <summary>
        /// Reports which disparity side a 10-bit data code belongs to. The value must be 0..1199 or
        /// the array index throws. Codes not in m_AllDWords give ERROR, and a byte whose two codes
        /// are equal gives NEUTRAL before the sides are compared.
        /// </summary>
        public RD GetDataRD(int i10BitVal)
        {
            RD value = RD.ERROR;

            if (m_AllDWords[i10BitVal] >= 0 && m_AllDWords[i10BitVal] <= 255)
            {
                if (m_RDP[m_AllDWords[i10BitVal]] == m_RDN[m_AllDWords[i10BitVal]])
                {
                    value = RD.NEUTRAL;
                }
                else if (m_RDP[m_AllDWords[i10BitVal]] == (uint)i10BitVal)
                {
                    value = RD.RDP;
                }
                else if (m_RDN[m_AllDWords[i10BitVal]] == (uint)i10BitVal)
                {
                    value = RD.RDN;
                }
            }
            return value;
        }

        /// <summary>
        /// Decodes a 10-bit value, checking control words first so that a code present in both maps
        /// is reported as control. It returns the byte, or -1 if neither map holds the code.
        /// isControl is true only on the control path.
        /// </summary>
        public int Get8BitData(int i10BitVal, out bool isControl)
        {
            int result = -1;
            isControl = false;
            if (m_AllKWords[i10BitVal] >= 0 && m_AllKWords[i10BitVal] <= 255)
            {
                result = m_AllKWords[i10BitVal];
                // These twelve values are exactly the indices GenerateKTable fills: K28.0 to K28.7
                // at 28 + 32*y, and 247, 251, 253 and 254 for K23.7, K27.7, K29.7 and K30.7.
                if (result == 28 || result == 60 || result == 92 || result == 124 || result == 156 || result == 188 || result == 220 || result == 252 || result == 247 || result == 251 || result == 253 || result == 254)
                {
                    isControl = true; return result;
                }
            }
            // This is reached only when the value is not a listed control code. The data lookup
            // then sets the result, which stays -1 when the map holds -1.
            if (m_AllDWords[i10BitVal] >= 0 && m_AllDWords[i10BitVal] <= 255)
            {
                result = m_AllDWords[i10BitVal];
            }
            return result;
        }

        /// <summary>
        /// Encodes a data byte for the disparity given by the caller and ignores the current
        /// m_LastParity. Any value other than RDP, including NEUTRAL and ERROR, selects m_RDN. The
        /// input is masked to its low eight bits, so 0x1BC encodes as 0xBC.
        /// </summary>
        public int Get10BitData(int i8BitVal, RD disparity)
        {
            int result = -1;

            i8BitVal &= 0xff;
            if (disparity == RD.RDP)
            {
                result = (int)m_RDP[i8BitVal];
                // The disparity after this word is the starting side when m_RDVal is 0 and the
                // opposite side when it is 1. This is what the overloads without a disparity
                // argument read next.
                m_LastParity = m_RDVal[i8BitVal] == 0 ? 1 : -1;
            }
            else
            {
                result = (int)m_RDN[i8BitVal];
                m_LastParity = m_RDVal[i8BitVal] == 0 ? -1 : 1;
            }
            return result;
        }

        /// <summary>
        /// Encodes a control byte from the running disparity in m_LastParity and updates it for the
        /// next word. A byte with no control word has m_KRDVal of -1, so it takes the toggling
        /// branch, returns 0 and still flips m_LastParity.
        /// </summary>
        public int Get10BitKVal(int i8Bit)
        {
            int result = -1;

            i8Bit &= 0xff;
            int temp = m_KRDVal[i8Bit];
            // With a 0 flag the chosen code keeps the disparity. For example, K28.0 sent while
            // m_LastParity is -1 returns the m_KRDN code and leaves m_LastParity at -1.
            if (temp == 0)
            {
                if (m_LastParity == -1)
                {
                    result = (int)m_KRDN[i8Bit];
                    m_LastParity = -1;
                }
                else
                {
                    result = (int)m_KRDP[i8Bit];
                    m_LastParity = 1;
                }
            }
            else
            {
                if (m_LastParity == -1)
                {
                    result = (int)m_KRDN[i8Bit];
                    m_LastParity = 1;
                }
                else
                {
                    result = (int)m_KRDP[i8Bit];
                    m_LastParity = -1;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the data name for an index 0..257. Indices 256 and 257 give "Bad Word", and
        /// anything else throws.
        /// </summary>
        public string GetDValue(int word)
        {
            return m_WordDNames[word];
        }
        /// <summary>
        /// Returns the control name for 0..255. It gives "Bad Word" for indices without a control
        /// word.
        /// </summary>
        public string GetKValue(int word)
        {
            return m_WordKNames[word];
        }


        /// <summary>
        /// Encodes a data byte using an explicit parity of -1 or 1 and sets m_LastParity the way
        /// Get10BitData does. Any other parity value returns -1 and leaves m_LastParity unchanged.
        /// </summary>
        public int Get10BitDVal(int i8Bit, int parity)
        {
            int result = -1;

            i8Bit &= 0xff;
            if (parity == -1)
            {
                result = (int)m_RDN[i8Bit];
                m_LastParity = m_RDVal[i8Bit] == 0 ? -1 : 1;
            }
            else if (parity == 1)
            {
                result = (int)m_RDP[i8Bit];
                m_LastParity = m_RDVal[i8Bit] == 0 ? 1 : -1;
            }
            return result;
        }

        /// <summary>
        /// Encodes a data byte using the shared m_LastParity as the starting disparity and leaves
        /// the resulting disparity there. Consecutive calls therefore produce a continuous stream
        /// only if no other encode call runs between them.
        /// </summary>
        public int Get10BitDVal(int i8Bit)
        {
            int result = -1;

            i8Bit &= 0xff;
            int temp = m_RDVal[i8Bit];
            // A 0 flag keeps the side, and any other value flips it. For example, with
            // m_LastParity 1 and a byte whose m_RDVal is 1, the m_RDP code is returned and
            // m_LastParity becomes -1.
            if (temp == 0)
            {
                if (m_LastParity == -1)
                {
                    result = (int)m_RDN[i8Bit];
                    m_LastParity = -1;
                }
                else
                {
                    result = (int)m_RDP[i8Bit];
                    m_LastParity = 1;
                }
            }
            else
            {
                if (m_LastParity == -1)
                {
                    result = (int)m_RDN[i8Bit];
                    m_LastParity = 1;
                }
                else
                {
                    result = (int)m_RDP[i8Bit];
                    m_LastParity = -1;
                }
            }

            return result;
        }
    }
}
