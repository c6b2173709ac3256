/*
 * Turns the raw value of a test-related register into readable bit-field rows, each appended to
 * the shared m_PayloadDetailsList as a BitsDiscription label/text pair. Single-byte decoders read
 * the shared m_RegValues, and some of them choose a bit layout from m_DPCDVersion. Two-byte
 * decoders read m_PayloadList[0] and [1] as low and high byte, then advance the shared
 * m_RegisterStartCount by two. All of this state must be set before a decoder is called, and
 * decoders only append, so rows pile up across calls. Every method catches any exception, logs it
 * through m_Host and returns normally, keeping the rows it had already added.
 */
using AppFrameWork;
using SelvaDex;
using System;
using System.Collections.Generic;

namespace NorveVo.DP_Aux_Decode
{
    public static partial class DP_ConfigRegMapping
    {




        /// <summary>
        /// 2.11.3.1  FAUX_DETAILS_AND_CTRL
        /// </summary>
        public static void GET_TEST_FAUX_REG_DETAILS()
        {
            // Exceptions are logged in the catch below and not rethrown, so the caller can only
            // tell a failed decode from a good one by which rows are present.
            try
            {
                // The version check is an exact equality test. 1.0 and 1.1 show the whole byte as
                // reserved; any other value takes the field-by-field layout below.
                if (m_DPCDVersion == 1.0 || m_DPCDVersion == 1.1)
                {
                    // The whole byte is printed as eight zero-padded binary digits, e.g. 0x05
                    // gives "00000101".
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (RESERVED)"));
                }
                else
                {
                    // Masking with 0x7 keeps bits 2:0, giving 0 to 7. Only 0 to 3 have named
                    // cases.
                    uint res = (uint)(m_RegValues & 0x7);//0000 0111

                    // Values 4 to 7 reach the default branch, which prints the raw three digits as
                    // reserved, e.g. 6 gives "110".
                    switch (res)
                    {
                        case (uint)0:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 000 (FAUX_FORWARD_CHANNEL_TEST_PATTERN_SEL(No test pattern selected))"));
                            break;
                        case (uint)1:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 001 (FAUX_FORWARD_CHANNEL_TEST_PATTERN_SEL(D10.2 without scrambling))"));
                            break;
                        case 2:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 010 (FAUX_FORWARD_CHANNEL_TEST_PATTERN_SEL(Symbol_Error_Measurement_Count))"));
                            break;
                        case (uint)3:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 011 (FAUX_FORWARD_CHANNEL_TEST_PATTERN_SEL(PRBS7))"));
                            break;
                        default:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(res, 2).PadLeft(3, '0') + " (FAUX_FORWARD_CHANNEL_TEST_PATTERN_SEL(RESERVED))"));
                            break;
                    }//switch

                    // Mask 0x08 then shift by 3 leaves only 0 or 1. For example, 0x0B gives 0x08
                    // >> 3 = 1, which selects the request text.
                    uint res_3 = (uint)((m_RegValues & 0x08) >> 3);

                    if (res_3 == 0)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 0 (FAUX_BACK_CHANNEL_ERROR_COUNT REQUEST(The upstream device does not write its FAUX error count register to FAUX_BACK_CHANNEL_SYMBOL_ERROR_COUNT))"));
                    else
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 1 (FAUX_BACK_CHANNEL_ERROR_COUNT REQUEST(Requests the upstream device to write its FAUX error count register to FAUX_BACK_CHANNEL_SYMBOL_ERROR_COUNT and then to clear its FAUX error count register ))"));

                    // Takes the upper nibble: 0xA3 masked to 0xA0, shifted by 4, gives 10, printed
                    // as "1010" after zero padding to four digits.
                    uint res_7 = (uint)((m_RegValues & 0xF0) >> 4);
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(res_7, 2).PadLeft(4, '0') + " (RESERVED)"));
                }
            }
            catch (System.Exception ex)
            {
                // The log text carries the method name so the entry can be traced; control then
                // returns to the caller as if decoding had finished.
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_FAUX_REG_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

        /// <summary>
        /// 2.11.3.2  PHY_TEST_PATTERN
        /// </summary>
        public static void GET_PHY_TEST_PATTERN_REG_DETAILS()
        {
            // As above, a failure is only logged, and rows added before it stay in the list.
            try
            {
                // There are three layouts by version: 1.0 treats all eight bits as reserved, 1.1
                // uses a two-bit selector, and any other value uses a three-bit selector.
                if (m_DPCDVersion == 1.0)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (RESERVED)"));
                }
                else if (m_DPCDVersion == 1.1)
                {
                    // Mask 0x3 keeps bits 1:0, giving 0 to 3, so each possible value matches one
                    // named case.
                    uint res = (uint)(m_RegValues & 0x3);//0000 0011

                    switch (res)
                    {
                        case (uint)0:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 00 (PHY_TEST_PATTERN_SEL(No test pattern selected))"));
                            break;
                        case (uint)1:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 01 (PHY_TEST_PATTERN_SEL(D10.2 without scrambling))"));
                            break;
                        case 2:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 10 (PHY_TEST_PATTERN_SEL(Symbol_Error_Measurement_Count))"));
                            break;
                        case (uint)3:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 11 (PHY_TEST_PATTERN_SEL(PRBS7))"));
                            break;
                        default:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(res, 2).PadLeft(2, '0') + " (PHY_TEST_PATTERN_SEL(RESERVED))"));
                            break;
                    }//switch

                    // These are the six bits above the two-bit selector. For example, 0xF6 masked
                    // to 0xF4 and shifted by 2 gives 61, shown as "111101".
                    uint res_7 = (uint)((m_RegValues & 0xFC) >> 2);
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 : ", Convert.ToString(res_7, 2).PadLeft(6, '0') + " (RESERVED)"));
                }
                else
                {
                    // The wider selector: mask 0x07 gives 0 to 7. Values 0 to 5 are named; 6 and 7
                    // print as reserved.
                    uint res = (uint)(m_RegValues & 0x07);//0000 0111

                    switch (res)
                    {
                        case (uint)0:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 000 (PHY_TEST_PATTERN_SEL(No test pattern selected))"));
                            break;
                        case (uint)1:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 001 (PHY_TEST_PATTERN_SEL(D10.2 without scrambling))"));
                            break;
                        case 2:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 010 (PHY_TEST_PATTERN_SEL(Symbol_Error_Measurement_Count))"));
                            break;
                        case (uint)3:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 011 (PHY_TEST_PATTERN_SEL(PRBS7))"));
                            break;
                        case (uint)4:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 100 (PHY_TEST_PATTERN_SEL(80 bit custom pattern transmitted))"));
                            break;
                        // For example, 0x2D & 0x07 = 5 reaches this case.
                        case 5:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 101 (PHY_TEST_PATTERN_SEL(HBR2 Compliance EYE pattern))"));
                            break;
                        default:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(res, 2).PadLeft(3, '0') + " (PHY_TEST_PATTERN_SEL(RESERVED))"));
                            break;
                    }//switch

                    // These are the five bits above the three-bit selector. With 0x2D, 0x28 >> 3 =
                    // 5, shown as "00101".
                    uint res_7 = (uint)((m_RegValues & 0xF8) >> 3);
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:3 : ", Convert.ToString(res_7, 2).PadLeft(5, '0') + " (RESERVED)"));
                }
            }
            catch (System.Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_PHY_TEST_PATTERN_REG_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

        /// <summary>
        /// 2.11.3.3  TEST_SINK_MISC
        /// </summary>
        public static void GET_TEST_SINK_MISC_REG_DETAILS()
        {
            // This decoder does not depend on m_DPCDVersion; one layout is used for every version.
            try
            {
                // The low nibble is a counter, shown in binary rather than mapped to text; it
                // ranges from 0 to 15.
                uint res = (uint)(m_RegValues & 0x0F);//1111

                // PadLeft(4) with no pad character pads with spaces, so a count of 5 appears as "
                // 101".
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(res, 2).PadLeft(4) + " (TEST_CRC_COUNT(counter which increments each time the TEST_CRC_x_x are updated))"));

                uint res_4 = (uint)((m_RegValues & 0x10) >> 4);

                // Bit 4 is printed as a single digit, 0 or 1, with no padding.
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", Convert.ToString(res_4, 2) + " (RESERVED)"));

                // Bit 5 flags CRC support. For example, 0x25 gives 0x20 >> 5 = 1, the supported
                // text.
                uint res_5 = (uint)((m_RegValues & 0x20) >> 5);

                if (res_5==0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 0 (TEST_CRC_SUPPORTED(CRC not supported by Sink device))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 1 (TEST_CRC_SUPPORTED(CRC supported by Sink device))"));

                // Mask 0xC0 and shift by 6 leave the top two bits, 0 to 3, printed as two digits.
                uint res_7 = (uint)((m_RegValues & 0xC0) >> 6);
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 : ", Convert.ToString(res_7, 2).PadLeft(2, '0') + " (RESERVED)"));
            }
            catch (System.Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_SINK_MISC_REG_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

        /// <summary>
        /// 2.11.3.4  TEST_CRC_B_Cb
        /// </summary>
        public static void GET_TEST_CRC_B_CB_REG_DETAILS()
        {
            try
            {
                // The two bytes are taken as low byte then high byte, matching the "Bits 7:0" and
                // "Bits 15:8" rows. If reading them throws, the catch logs it, and because the
                // reads come before the increment, m_RegisterStartCount stays unchanged.
                byte firstByte = m_PayloadList[0];
                byte secondByte = m_PayloadList[1];

                // Moves the shared counter past both bytes just read. The single-byte decoders in
                // this class never change it.
                m_RegisterStartCount += 2;

                // Each byte is printed as eight digits. For example, bytes 0x34 and 0x12 give
                // "00110100" then "00010010", together the 16-bit value 0x1234.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(firstByte, 2).PadLeft(8, '0') + " (TEST_CRC_B_CB(Bits 7:0))"));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 15:8 : ", Convert.ToString(secondByte, 2).PadLeft(8, '0') + " (TEST_CRC_B_CB(Bits 15:8))"));

            }
            catch (System.Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_CRC_B_CB_REG_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

        /// <summary>
        /// 2.11.3.6  TEST_CRC_G_Y
        /// </summary>
        public static void GET_TEST_CRC_G_Y_REG_DETAILS()
        {
            try
            {
                // Same low-then-high pair from the start of m_PayloadList; the shared state is
                // read the same way as in the other two-byte decoders.
                byte firstByte = m_PayloadList[0];
                byte secondByte = m_PayloadList[1];

                // Advanced only after both reads succeed, so a short payload leaves the counter
                // where it was.
                m_RegisterStartCount += 2;

                // Bytes are shown unchanged, with no arithmetic, so the low byte's row always
                // comes first.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(firstByte, 2).PadLeft(8, '0') + " (CRC_G_Y(Bits 7:0))"));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 15:8 : ", Convert.ToString(secondByte, 2).PadLeft(8, '0') + " (CRC_G_Y(Bits 15:8))"));

            }
            catch (System.Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_CRC_G_Y_REG_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }


        /// <summary>
        /// 2.11.3.5  TEST_CRC_R_Cr
        /// </summary>
        public static void GET_TEST_CRC_R_CR_REG_DETAILS()
        {
            try
            {
                // This decoder is ordered after the G/Y one in the class but reads its bytes the
                // same way.
                byte firstByte = m_PayloadList[0];
                byte secondByte = m_PayloadList[1];

                // The counter moves by exactly two, even though only the first two payload
                // elements are looked at.
                m_RegisterStartCount += 2;

                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(firstByte, 2).PadLeft(8, '0') + " (CRC(Bits 7:0))"));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 15:8 : ", Convert.ToString(secondByte, 2).PadLeft(8, '0') + " (CRC(Bits 15:8))"));

            }
            catch (System.Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_CRC_R_CR_REG_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }


        /// <summary>
        /// 2.11.3.7  TEST_REFRESH_RATE_NUMERATOR
        /// </summary>
        public static void GET_TEST_REFRESH_RATE_NUMERATOR_REG_DETAILS()
        {
            try
            {
                // This register is a single byte from m_RegValues, printed whole in binary without
                // field decoding, and m_RegisterStartCount is left alone.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TEST_REFRESH_RATE_NUMERATOR_REG)"));
            }
            catch (System.Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_REFRESH_RATE_NUMERATOR_REG_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

        /// <summary>
        /// 2.11.3.8  TEST_MISC
        /// </summary>
        public static void GET_TEST_MISC_REG_DETAILS()
        {
            try
            {
                // Two bytes are read here but, unlike the other two-byte decoders, each is split
                // into named fields.
                byte firstByte = m_PayloadList[0];
                byte secondByte = m_PayloadList[1];

                // Advanced before any field decoding, so an exception during decoding still leaves
                // the counter moved by two.
                m_RegisterStartCount += 2;

                // res is reused later for bit 0 of the second byte.
                uint res = (uint)(firstByte & 0x01);

                if (res == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (TEST_SYNCHRONOUS_CLOCK(Link clock and stream clock asynchronous))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (TEST_SYNCHRONOUS_CLOCK(Link clock and stream clock synchronous))"));

                // Worked example with first byte 0x2A: 0x2A & 0x06 = 0x02, shifted by 1 gives 1,
                // i.e. YCbCr 4:2:2.
                uint res_2_1 = (uint)((firstByte & 0x06) >> 1);

                // Two bits give 0 to 3; value 3 still gets its own row, marked reserved.
                switch (res_2_1)
                {
                    case (uint)0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 00 (TEST_COLOR_FORMAT(RGB))"));
                        break;
                    case (uint)1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 01 (TEST_COLOR_FORMAT(YCbCr 4:2:2))"));
                        break;
                    case (uint)2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 10 (TEST_COLOR_FORMAT(YCbCr 4:4:4))"));
                        break;
                    case (uint)3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 11 (TEST_COLOR_FORMAT(RESERVED))"));
                        break;
                    default:
                        break;
                }//switch

                // With 0x2A, 0x2A & 0x08 = 0x08, so res_3 is 1 and the CEA text is chosen.
                uint res_3 = (uint)((firstByte & 0x08) >> 3);

                if (res_3 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 :", " 0 (TEST_DYNAMIC_RANGE(VESA range))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 :", " 1 (TEST_DYNAMIC_RANGE(CEA range))"));

                // With 0x2A, 0x2A & 0x10 = 0, so ITU601 is chosen.
                uint res_4 = (uint)((firstByte & 0x10) >> 4);

                if (res_4 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", " 0 (TEST_YCBCR_COEFFICIENTS(ITU601))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", " 1 (TEST_YCBCR_COEFFICIENTS(ITU709))"));

                // With 0x2A, 0x2A & 0xE0 = 0x20, shifted by 5 gives 1, i.e. 8 bits.
                uint res_7_5 = (uint)((firstByte & 0xE0) >> 5);

                // Values 5 to 7 go to the default branch, which prints the raw three digits as
                // reserved.
                switch (res_7_5)
                {
                    case (uint)0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 :", " 000 (TEST_BIT_DEPTH(6 bits))"));
                        break;
                    case (uint)1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 :", " 001 (TEST_BIT_DEPTH(8 bits))"));
                        break;
                    case (uint)2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 :", " 010 (TEST_BIT_DEPTH(10 bits))"));
                        break;
                    case (uint)3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 :", " 011 (TEST_BIT_DEPTH(12 bits))"));
                        break;
                    case (uint)4:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 :", " 100 (TEST_BIT_DEPTH(16 bits))"));
                        break;
                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 : ", Convert.ToString(res_7_5, 2).PadLeft(3, '0') + " (TEST_BIT_DEPTH(RESERVED))"));
                        break;
                }//switch

                // A header row with empty text separates the first byte's rows from the second
                // byte's; the first byte's rows have no header of their own.
                m_PayloadDetailsList.Add(new BitsDiscription("Byte 2", ""));

                // Example with second byte 0x03: bit 0 is 1, so the 1.001 denominator row is
                // added.
                res = (uint)(secondByte & 0x01);

                if (res == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (TEST_REFRESH_DENOMINATOR(1))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (TEST_REFRESH_DENOMINATOR(1.001))"));

                // With 0x03, 0x02 >> 1 = 1, so the row reads interlaced.
                uint res_1 = (uint)((secondByte & 0x02) >> 1);
                if (res_1 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 (TEST_INTERLACED(Non interlaced))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 (TEST_INTERLACED(Interlaced))"));

                // The top six bits are reserved. With 0x03 they are all zero and print as
                // "000000".
                uint res_7_2 = (uint)((secondByte & 0xFC) >> 2);
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 : ", Convert.ToString(res_7_2, 2).PadLeft(6, '0') + " (RESERVED)"));
            }
            catch (System.Exception ex)
            {
                // The logged name matches the method, and rows added before a fault stay in the
                // list.
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_MISC_REG_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

        /// <summary>
        /// 2.11.3.9  TEST_V_HEIGHT
        /// </summary>
        public static void GET_TEST_V_HEIGHT_REG_DETAILS()
        {
            try
            {
                byte firstByte = m_PayloadList[0];
                byte secondByte = m_PayloadList[1];

                m_RegisterStartCount += 2;

                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(firstByte, 2).PadLeft(8, '0') + " (TEST_V_HEIGHT(Bits 7:0))"));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 15:8 : ", Convert.ToString(secondByte, 2).PadLeft(8, '0') + " (TEST_V_HEIGHT(Bits 15:8))"));
            }
            catch (System.Exception ex)
            {
                // The log label differs slightly from the method name, so search logs by this
                // text.
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_V_HEIGHT_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

        /// <summary>
        /// 2.11.3.10  TEST_H_WIDTH
        /// </summary>
        public static void GET_TEST_H_WIDTH_REG_DETAILS()
        {
            try
            {
                byte firstByte = m_PayloadList[0];
                byte secondByte = m_PayloadList[1];

                // The counter moves by two here, as in every two-byte decoder in this class.
                m_RegisterStartCount += 2;

                // Low byte first, e.g. 0x80, 0x07 shows "10000000" then "00000111", together
                // 0x0780.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(firstByte, 2).PadLeft(8, '0') + " (TEST_H_WIDTH(Bits 7:0))"));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 15:8 : ", Convert.ToString(secondByte, 2).PadLeft(8, '0') + " (TEST_H_WIDTH(Bits 15:8))"));
            }
            catch (System.Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_H_WIDTH_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

        /// <summary>
        /// 2.11.3.11  TEST_VSYNC
        /// </summary>
        public static void GET_TEST_VSYNC_REG_DETAILS()
        {
            try
            {
                byte firstByte = m_PayloadList[0];
                byte secondByte = m_PayloadList[1];

                // Advanced once per call, so calling this twice for the same bytes moves the
                // counter by four.
                m_RegisterStartCount += 2;

                // Neither byte is range-checked; any value is printed as eight digits.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(firstByte, 2).PadLeft(8, '0') + " (TEST_VSYNC(Bits 7:0))"));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 15:8 : ", Convert.ToString(secondByte, 2).PadLeft(8, '0') + " (TEST_VSYNC(Bits 15:8))"));
            }
            catch (System.Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_VSYNC_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

        /// <summary>
        /// 2.11.3.12  TEST_HSYNC
        /// </summary>
        public static void GET_TEST_HSYNC_REG_DETAILS()
        {
            try
            {
                byte firstByte = m_PayloadList[0];
                byte secondByte = m_PayloadList[1];

                // Like the other two-byte decoders, it always consumes the first two payload
                // elements regardless of m_RegisterStartCount.
                m_RegisterStartCount += 2;

                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(firstByte, 2).PadLeft(8, '0') + " (TEST_HSYNC(Bits 7:0))"));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 15:8 : ", Convert.ToString(secondByte, 2).PadLeft(8, '0') + " (TEST_HSYNC(Bits 15:8))"));
            }
            catch (System.Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_HSYNC_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

        /// <summary>
        /// 2.11.3.13  TEST_V_START
        /// </summary>
        public static void GET_TEST_V_START_REG_DETAILS()
        {
            try
            {
                byte firstByte = m_PayloadList[0];
                byte secondByte = m_PayloadList[1];

                // Counter moves by two after both reads succeed.
                m_RegisterStartCount += 2;

                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(firstByte, 2).PadLeft(8, '0') + " (TEST_V_START(Bits 7:0))"));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 15:8 : ", Convert.ToString(secondByte, 2).PadLeft(8, '0') + " (TEST_V_START(Bits 15:8))"));
            }
            catch (System.Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_V_START_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

        /// <summary>
        /// 2.11.3.14  TEST_H_START
        /// </summary>
        public static void GET_TEST_H_START_REG_DETAILS()
        {
            try
            {
                byte firstByte = m_PayloadList[0];
                byte secondByte = m_PayloadList[1];

                // Advanced before the rows are added, matching the other two-byte decoders.
                m_RegisterStartCount += 2;

                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(firstByte, 2).PadLeft(8, '0') + " (TEST_H_START(Bits 7:0))"));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 15:8 : ", Convert.ToString(secondByte, 2).PadLeft(8, '0') + " (TEST_H_START(Bits 15:8))"));
            }
            catch (System.Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_H_START_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

        /// <summary>
        /// 2.11.3.19  TEST_V_TOTAL
        /// </summary>
        public static void GET_TEST_V_TOTAL_REG_DETAILS()
        {
            try
            {
                byte firstByte = m_PayloadList[0];
                byte secondByte = m_PayloadList[1];

                // Counter moves by two after both reads succeed.
                m_RegisterStartCount += 2;

                // For example, bytes 0x65, 0x04 give rows "01100101" and "00000100", the 16-bit
                // value 0x0465.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(firstByte, 2).PadLeft(8, '0') + " (TEST_V_TOTAL(Bits 7:0))"));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 15:8 : ", Convert.ToString(secondByte, 2).PadLeft(8, '0') + " (TEST_V_TOTAL(Bits 15:8))"));
            }
            catch (System.Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_V_TOTAL_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

        /// <summary>
        /// 2.11.3.20  TEST_H_TOTAL
        /// </summary>
        public static void GET_TEST_H_TOTAL_REG_DETAILS()
        {
            try
            {
                byte firstByte = m_PayloadList[0];
                byte secondByte = m_PayloadList[1];

                // Same two-byte pattern; the counter moves by two and two rows are added.
                m_RegisterStartCount += 2;

                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(firstByte, 2).PadLeft(8, '0') + " (TEST_H_TOTAL(Bits 7:0))"));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 15:8 : ", Convert.ToString(secondByte, 2).PadLeft(8, '0') + " (TEST_H_TOTAL(Bits 15:8))"));
            }
            catch (System.Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_H_TOTAL_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

        /// <summary>
        /// 2.11.4.1  TEST_PATTERN
        /// </summary>
        public static void GET_TEST_PATTERN_REG_DETAILS()
        {
            try
            {
                // The switch uses the whole register value, not a masked field, so any value above
                // 3 prints as Invalid, including one with only high bits set such as 0x80.
                switch (m_RegValues)
                {
                    case 0:
                        // Each case prints the full byte with eight-digit zero padding before its
                        // text.
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TEST_PATTERN(No test pattern transmitted)"));
                        break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TEST_PATTERN(Color Ramps)"));
                        break;
                    case 2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TEST_PATTERN(Black and white vertical lines)"));
                        break;
                    case 3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TEST_PATTERN(Color squares)"));
                        break;
                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TEST_PATTERN(Invalid)"));
                        break;
                }
               
            }
            catch (System.Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_PATTERN_REG_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

        /// <summary>
        /// 2.11.4.2  TEST_LANE_COUNT
        /// </summary>
        public static void GET_TEST_LANE_COUNT_REG_DETAILS()
        {
            try
            {
                // Mask 0x1F keeps bits 4:0, giving 0 to 31. Only 1, 2 and 4 are named; 0, 3 and
                // anything above 4 print as reserved.
                uint res = (uint)(m_RegValues & 0x1F);

                switch (res)
                {
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(res, 2).PadLeft(5, '0') + " (TEST_LANE_COUNT(1 Lane)"));
                        break;
                    case 2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(res, 2).PadLeft(5, '0') + " (TEST_LANE_COUNT(2 Lanes)"));
                        break;
                    case 4:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(res, 2).PadLeft(5, '0') + " (TEST_LANE_COUNT(4 Lanes)"));
                        break;
                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(res, 2).PadLeft(5, '0') + " (TEST_LANE_COUNT(RESERVED))"));
                        break;
                }

                // Example with 0x84: bits 4:0 give 4 (four lanes), and 0x80 >> 5 = 4 here prints
                // as "100".
                uint res_7_5 = (uint)((m_RegValues & 0xE0) >> 5);
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 : ", Convert.ToString(res_7_5, 2).PadLeft(3, '0') + " (RESERVED)"));


            }
            catch (System.Exception ex)
            {
                // As in every decoder here, the failure is only logged, and rows added before it
                // remain.
                m_Host.WriteToDebugLogger(DebugModeType.Normal, "DP_ConfigRegMapping : GET_TEST_LANE_COUNT_REG_DETAILS() - " + ex, DebLogIdentifierHost.Error);
            }
        }

    }
}
