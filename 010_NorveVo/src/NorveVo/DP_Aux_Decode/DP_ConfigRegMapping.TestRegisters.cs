/*
 * Decodes DisplayPort test-related configuration register values into readable bit-field rows for
 * display. Each method reads shared static state of the partial class: either the single register
 * value in m_RegValues or the raw bytes in m_PayloadList. It splits that value into bit fields
 * with masks and shifts and appends one label/description pair per field to m_PayloadDetailsList,
 * in bit order. The caller must load m_RegValues or m_PayloadList before calling, because no
 * method takes parameters or returns a value. The two multi-byte decoders also advance
 * m_RegisterStartCount by the number of registers they consume, and any exception is logged
 * through m_Host rather than thrown.
 */
using System;
using System.Collections.Generic;
using PelvoTec;
using SelvaDex;
using NorveVo.DP_Aux_Decode;


namespace NorveVo.DP_Aux_Decode
{
    public static partial class DP_ConfigRegMapping
    {
        
        #region "TEST_AUDIO_PERIOD_CH_3 Register"
        /// <summary>
        /// Decodes the channel 3 audio period register: the low nibble is a period code and the
        /// high nibble is reported only as reserved. Codes 1 to 10 double each step from 3 samples,
        /// giving 3 × 2^(code−1), so code 4 gives 24 and code 10 gives 1536. Code 0 is shown as
        /// unused and codes 11 to 15 as reserved.
        /// </summary>
        public static void GET_TEST_AUDIO_PERIOD_CH_3_REG_DETAILS()
        {
            try
            {
                // Masking with 0xF keeps bits 3:0, so the switch below sees only 0 to 15 whatever
                // the upper bits hold.
                UInt32 l_BITS_3_0 = m_RegValues & 0xFu;

                switch (l_BITS_3_0)
                {
                    case 0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0000 (TEST_AUDIO_PERIOD_CH3(Unused))"));
                        break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0001 (TEST_AUDIO_PERIOD_CH3(3 Samples))"));
                        break;
                    case 2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0010 (TEST_AUDIO_PERIOD_CH3(6 Samples))"));
                        break;
                    case 3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0011 (TEST_AUDIO_PERIOD_CH3(12 Samples))"));
                        break;
                    case 4:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0100 (TEST_AUDIO_PERIOD_CH3(24 Samples))"));
                        break;
                    case 5:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0101 (TEST_AUDIO_PERIOD_CH3(48 Samples))"));
                        break;
                    case 6:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0110 (TEST_AUDIO_PERIOD_CH3(96 Samples))"));
                        break;
                    case 7:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0111 (TEST_AUDIO_PERIOD_CH3(192 Samples))"));
                        break;
                    case 8:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1000 (TEST_AUDIO_PERIOD_CH3(384 Samples))"));
                        break;
                    case 9:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1001 (TEST_AUDIO_PERIOD_CH3(768 Samples))"));
                        break;
                    case 10:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1010 (TEST_AUDIO_PERIOD_CH3(1536 Samples))"));
                        break;
                    // Codes 11 to 15 land here, and the row text is built from the value itself
                    // rather than fixed text. For example, 11 becomes "1011" after
                    // Convert.ToString base 2 and PadLeft(4) restores any leading zeros.
                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(l_BITS_3_0, 2).PadLeft(4, '0') + " (TEST_AUDIO_PERIOD_CH3(RESERVED))"));
                        break;
                }

                // Bits 7:4 are masked and then shifted down so they print as a 4-digit field. For
                // example, a register value of 0x2B gives (0x2B & 0xF0) >> 4 = 2, printed as
                // "0010".
                UInt32 l_BITS_7_4 = (m_RegValues & 0xF0u) >> 4;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(l_BITS_7_4, 2).PadLeft(4, '0') + " (RESERVED)"));
            }
            catch (Exception ex)
            {
                // The exception is swallowed after logging, so rows appended before the failure
                // stay in m_PayloadDetailsList and the caller sees no error.
                m_Host.WriteToDebugLogger(AppFrameWork.DebugModeType.ERROR, "DP_ConfigRegMapping : GET_TEST_AUDIO_PERIOD_CH_3_REG_DETAILS() - " + ex, AppFrameWork.DebLogIdentifierHost.ExceptionHandling);
            }
        }

        #endregion
        #region "TEST_AUDIO_PERIOD_CH_2 Register"

        /// <summary>
        /// Same decoding as the channel 3 method, with CH2 in the row text: code n from 1 to 10
        /// means 3 × 2^(n−1) samples, code 0 is unused, codes 11 to 15 are reserved, and the upper
        /// nibble is reported as reserved.
        /// </summary>
        public static void GET_TEST_AUDIO_PERIOD_CH_2_REG_DETAILS()
        {
            try
            {
                UInt32 l_BITS_3_0 = m_RegValues & 0xFu;

                switch (l_BITS_3_0)
                {
                    case 0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0000 (TEST_AUDIO_PERIOD_CH2(Unused))"));
                        break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0001 (TEST_AUDIO_PERIOD_CH2(3 Samples))"));
                        break;
                    case 2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0010 (TEST_AUDIO_PERIOD_CH2(6 Samples))"));
                        break;
                    case 3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0011 (TEST_AUDIO_PERIOD_CH2(12 Samples))"));
                        break;
                    case 4:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0100 (TEST_AUDIO_PERIOD_CH2(24 Samples))"));
                        break;
                    case 5:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0101 (TEST_AUDIO_PERIOD_CH2(48 Samples))"));
                        break;
                    case 6:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0110 (TEST_AUDIO_PERIOD_CH2(96 Samples))"));
                        break;
                    case 7:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0111 (TEST_AUDIO_PERIOD_CH2(192 Samples))"));
                        break;
                    case 8:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1000 (TEST_AUDIO_PERIOD_CH2(384 Samples))"));
                        break;
                    case 9:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1001 (TEST_AUDIO_PERIOD_CH2(768 Samples))"));
                        break;
                    case 10:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1010 (TEST_AUDIO_PERIOD_CH2(1536 Samples))"));
                        break;
                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(l_BITS_3_0, 2).PadLeft(4, '0') + " (TEST_AUDIO_PERIOD_CH2(RESERVED))"));
                        break;
                }

                UInt32 l_BITS_7_4 = (m_RegValues & 0xF0u) >> 4;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(l_BITS_7_4, 2).PadLeft(4, '0') + " (RESERVED)"));
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(AppFrameWork.DebugModeType.ERROR, "DP_ConfigRegMapping : GET_TEST_AUDIO_PERIOD_CH_2_REG_DETAILS() - " + ex, AppFrameWork.DebLogIdentifierHost.ExceptionHandling);
            }
        }

        #endregion
        #region "TEST_AUDIO_PERIOD_CH_1 Register"

        /// <summary>
        /// Same decoding as the other period methods, with CH1 in the row text. If the sample table
        /// changes, all three channel methods must be edited together, because each holds its own
        /// copy of the switch.
        /// </summary>
        public static void GET_TEST_AUDIO_PERIOD_CH_1_REG_DETAILS()
        {
            try
            {
                UInt32 l_BITS_3_0 = m_RegValues & 0xFu;

                switch (l_BITS_3_0)
                {
                    case 0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0000 (TEST_AUDIO_PERIOD_CH1(Unused))"));
                        break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0001 (TEST_AUDIO_PERIOD_CH1(3 Samples))"));
                        break;
                    case 2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0010 (TEST_AUDIO_PERIOD_CH1(6 Samples))"));
                        break;
                    case 3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0011 (TEST_AUDIO_PERIOD_CH1(12 Samples))"));
                        break;
                    case 4:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0100 (TEST_AUDIO_PERIOD_CH1(24 Samples))"));
                        break;
                    case 5:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0101 (TEST_AUDIO_PERIOD_CH1(48 Samples))"));
                        break;
                    case 6:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0110 (TEST_AUDIO_PERIOD_CH1(96 Samples))"));
                        break;
                    case 7:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0111 (TEST_AUDIO_PERIOD_CH1(192 Samples))"));
                        break;
                    case 8:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1000 (TEST_AUDIO_PERIOD_CH1(384 Samples))"));
                        break;
                    case 9:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1001 (TEST_AUDIO_PERIOD_CH1(768 Samples))"));
                        break;
                    case 10:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1010 (TEST_AUDIO_PERIOD_CH1(1536 Samples))"));
                        break;
                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(l_BITS_3_0, 2).PadLeft(4, '0') + " (TEST_AUDIO_PERIOD_CH1(RESERVED))"));
                        break;
                }

                UInt32 l_BITS_7_4 = (m_RegValues & 0xF0u) >> 4;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(l_BITS_7_4, 2).PadLeft(4, '0') + " (RESERVED)"));
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(AppFrameWork.DebugModeType.ERROR, "DP_ConfigRegMapping : GET_TEST_AUDIO_PERIOD_CH_1_REG_DETAILS() - " + ex, AppFrameWork.DebLogIdentifierHost.ExceptionHandling);
            }
        }

        #endregion
        #region "TEST_AUDIO_PATTERN_TYPE Register"

        /// <summary>
        /// The whole register value is the pattern type: 0 means operator defined, 1 means
        /// sawtooth, and every other value is reserved. No mask is applied, so the full m_RegValues
        /// is both switched on and printed.
        /// </summary>
        public static void GET_TEST_AUDIO_PATTERN_TYPE_REG_DETAILS()
        {
            try
            {

                // All three branches print the same 8-digit binary value and differ only in the
                // meaning text. For example, a value of 1 prints "00000001
                // (TEST_AUDIO_PATTERN(Sawtooth Pattern))".
                switch (m_RegValues)
                {
                    case 0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TEST_AUDIO_PATTERN(Operator Defined))"));
                        break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TEST_AUDIO_PATTERN(Sawtooth Pattern))"));
                        break;
                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TEST_AUDIO_PATTERN(RESERVED))"));
                        break;
                }

               
                }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(AppFrameWork.DebugModeType.ERROR, "DP_ConfigRegMapping : GET_TEST_AUDIO_MODE_REG_DETAILS() - " + ex, AppFrameWork.DebLogIdentifierHost.ExceptionHandling);
            }
        }
        #endregion
        #region "TEST_AUDIO_MODE Register"

        /// <summary>
        /// Decodes two independent nibbles: bits 3:0 select the test audio sampling rate and bits
        /// 7:4 the channel count. Each nibble gets its own row, with unknown codes reported as
        /// reserved. For example, a value of 0x52 yields 48 KHz from low code 2 and 6 channels from
        /// high code 5.
        /// </summary>
        public static void GET_TEST_AUDIO_MODE_REG_DETAILS()
        {
            try
            {
                // Codes 0 to 6 are listed in increasing rate order from 32 KHz to 192 KHz, and
                // codes 7 to 15 fall to the reserved branch.
                UInt32 l_BITS_3_0 = m_RegValues & 0xFu;

                switch (l_BITS_3_0)
                {
                    case 0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0000 (TEST_AUDIO_SAMPLING_RATE(32 KHz))"));
                        break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0001 (TEST_AUDIO_SAMPLING_RATE(44.1 KHz))"));
                        break;
                    case 2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0010 (TEST_AUDIO_SAMPLING_RATE(48 KHz))"));
                        break;
                    case 3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0011 (TEST_AUDIO_SAMPLING_RATE(88.2 KHz))"));
                        break;
                    case 4:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0100 (TEST_AUDIO_SAMPLING_RATE(96 KHz))"));
                        break;
                    case 5:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0101 (TEST_AUDIO_SAMPLING_RATE(176.4 KHz))"));
                        break;
                    case 6:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0110 (TEST_AUDIO_SAMPLING_RATE(192 KHz))"));
                        break;
                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(l_BITS_3_0, 2).PadLeft(4, '0') + " (TEST_AUDIO_SAMPLING_RATE(RESERVED))"));
                        break;
                }

                UInt32 l_BITS_7_4 = (m_RegValues & 0xF0u) >> 4;

                // The channel count is the code plus one for codes 0 to 7, so code 0 means 1
                // channel and code 7 means 8 channels.
                switch (l_BITS_7_4)
                {
                    case 0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 :", " 0000 (TEST_AUDIO_CHANNEL_COUNT(1 Channel))"));
                        break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 :", " 0001 (TEST_AUDIO_CHANNEL_COUNT(2 Channel))"));
                        break;
                    case 2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 :", " 0010 (TEST_AUDIO_CHANNEL_COUNT(3 Channel))"));
                        break;
                    case 3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 :", " 0011 (TEST_AUDIO_CHANNEL_COUNT(4 Channel))"));
                        break;
                    case 4:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 :", " 0100 (TEST_AUDIO_CHANNEL_COUNT(5 Channel))"));
                        break;
                    case 5:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 :", " 0101 (TEST_AUDIO_CHANNEL_COUNT(6 Channel))"));
                        break;
                    case 6:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 :", " 0110 (TEST_AUDIO_CHANNEL_COUNT(7 Channel))"));
                        break;
                    case 7:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 :", " 0111 (TEST_AUDIO_CHANNEL_COUNT(8 Channel))"));
                        break;
                    // Codes 8 to 15 print their own 4-digit binary value, for example 9 as "1001",
                    // tagged as reserved.
                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(l_BITS_7_4, 2).PadLeft(4, '0') + " (TEST_AUDIO_CHANNEL_COUNT(RESERVED))"));
                        break;
                }
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(AppFrameWork.DebugModeType.ERROR, "DP_ConfigRegMapping : GET_TEST_AUDIO_MODE_REG_DETAILS() - " + ex, AppFrameWork.DebLogIdentifierHost.ExceptionHandling);
            }
        }

        #endregion
        #region "TEST_SINK Register"

        /// <summary>
        /// Splits the test sink register into five fields, each always emitted as a row: a CRC
        /// start/stop bit, three reserved bits, a 2-bit lane select, one reserved bit and a
        /// lane-test enable bit. For example, 0xA1 gives start = 1, reserved "000", lane 2 (from
        /// (0xA1 &amp; 0x30) &gt;&gt; 4 = 2), bit 6 = 0 and bit 7 = 1.
        /// </summary>
        public static void GET_TEST_SINK_REG_DETAILS()
        {
            try
            {
                // Each field is extracted with a mask and then shifted down to bit 0, so the
                // comparisons and binary printing below work on small field values rather than on
                // their in-register positions.
                UInt32 l_BITS_0     = m_RegValues & 0x1u;
                UInt32 l_BITS_3_1   = (m_RegValues & 0xEu)  >> 1;
                UInt32 l_BITS_5_4   = (m_RegValues & 0x30u) >> 4;
                UInt32 l_BITS_6     = (m_RegValues & 0x40u) >> 6;
                UInt32 l_BITS_7     = (m_RegValues & 0x80u) >> 7;


                // Bit 0 chooses between the stop and start wording for CRC calculation on the next
                // frame.
                if (l_BITS_0 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (TEST_SINK_START(Stop calculating CRC on the next frame))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (TEST_SINK_START(Start calculating CRC on the next frame))"));

                m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:1 : ", Convert.ToString(l_BITS_3_1, 2).PadLeft(3, '0') + " (RESERVED)"));

                // There is no default case because the two-bit mask limits the value to 0 to 3,
                // and every one of those values has a case.
                switch (l_BITS_5_4)
                {
                    case 0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 00 (PHY_SINK_TEST_LANE_SE(Lane 0))"));
                        break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 01 (PHY_SINK_TEST_LANE_SE(Lane 1))"));
                        break;
                    case 2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 10 (PHY_SINK_TEST_LANE_SE(Lane 2))"));
                        break;
                    case 3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 11 (PHY_SINK_TEST_LANE_SE(Lane 3))"));
                        break;
                }

                // A single bit needs no padding, since Convert.ToString base 2 prints "0" or "1".
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 : ", Convert.ToString(l_BITS_6, 2) + " (RESERVED)"));

                // Only a set bit 7 gets the crosstalk-test description; a clear bit shows just the
                // field name.
                if (l_BITS_7 == 0x01)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", Convert.ToString(l_BITS_7, 2) + " (PHY_SINK_TEST_LANE_EN(A specific lane on the Sink is tested for crosstalk))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", Convert.ToString(l_BITS_7, 2) + " (PHY_SINK_TEST_LANE_EN)"));

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(AppFrameWork.DebugModeType.ERROR, "DP_ConfigRegMapping : GET_TEST_SINK_REG_DETAILS() - " + ex, AppFrameWork.DebLogIdentifierHost.ExceptionHandling);
            }
        }

        #endregion
        #region "TEST_FAUX_BACK_CHANNEL_TEST_PATTERN Register"
        /// <summary>
        /// Only bits 2:0 are decoded, as a back-channel test pattern selector: 0 means none, 1
        /// means D10.2 unscrambled, 2 means symbol error measurement count, 3 means PRBS7, and 4 to
        /// 7 are reserved. Bits 7:3 produce no row.
        /// </summary>
        public static void GET_TEST_FAUX_BACK_CHANNEL_TEST_PATTERN_REG_DETAILS()
        {
            try
            {
                // The mask 0x7 limits the selector to 0 to 7. For example, 0x0C gives 4, which the
                // default branch prints as "100" reserved.
                UInt32 l_BITS_2_0 = m_RegValues & 0x7u;

                switch (l_BITS_2_0)
                {
                    case 0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 000 (FAUX_BACK_CHANNEL_TEST_PATTERN_SEL(No test pattern selected))"));
                        break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 001 (FAUX_BACK_CHANNEL_TEST_PATTERN_SEL(D10.2 without scrambling))"));
                        break;
                    case 2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 010 (FAUX_BACK_CHANNEL_TEST_PATTERN_SEL(Symbol_Error_Measurement_Count))"));
                        break;
                    case 3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 011 (FAUX_BACK_CHANNEL_TEST_PATTERN_SEL(PRBS7))"));
                        break;
                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(l_BITS_2_0, 2).PadLeft(3, '0') + " (FAUX_BACK_CHANNEL_TEST_PATTERN_SEL(RESERVED))"));
                        break;
                }
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(AppFrameWork.DebugModeType.ERROR, "DP_ConfigRegMapping : GET_TEST_EDID_CHECKSUM_REG_DETAILS() - " + ex, AppFrameWork.DebLogIdentifierHost.ExceptionHandling);
            }
        }

        #endregion
        #region "TEST_EDID_CHECKSUM Register"

        /// <summary>
        /// Emits the whole register as one 8-digit binary row describing the last EDID block
        /// checksum. For example, 0x3C prints as "00111100".
        /// </summary>
        public static void GET_TEST_EDID_CHECKSUM_REG_DETAILS()
        {
            try
            {
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (If in TEST_EDID mode, the checksum of the last EDID block)"));
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(AppFrameWork.DebugModeType.ERROR, "DP_ConfigRegMapping : GET_TEST_EDID_CHECKSUM_REG_DETAILS() - " + ex, AppFrameWork.DebLogIdentifierHost.ExceptionHandling);
            }
        }
        #endregion
        #region "TEST_RESPONSE Register"

        /// <summary>
        /// Decodes the test response register into ACK, NAK and EDID-checksum-write flags, plus a
        /// reserved 5-bit field. Each flag gets its own row even when it is zero. For example, 0x0D
        /// gives ACK = 1, NAK = 0, checksum write = 1 and reserved bits "00001".
        /// </summary>
        public static void GET_TEST_RESPONSE_REG_DETAILS()
        {
            try
            {
                UInt32 l_BITS_0 = m_RegValues & 0x1u;
                UInt32 l_BITS_1 = (m_RegValues & 0x2u) >> 1;
                UInt32 l_BITS_2 = (m_RegValues & 0x4u) >> 2;
                // Masking with 0xF8 and shifting by 3 collects the top five bits into a value from
                // 0 to 31. That is why the print below pads to 5 digits.
                UInt32 l_BITS_7_3 = (m_RegValues & 0xF8u) >> 3;

                if (l_BITS_0 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (TEST_ACK(writing zero has no effect on TEST_REQ state))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (TEST_ACK(Positive acknowledgement of TEST_REQ))"));

                if (l_BITS_1 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 ( TEST_NAK(Writing zero has no effect on TEST_REQ state))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 ( TEST_NAK(Negative acknowledgement of TEST_REQ))"));

                // Bit 2 reports whether the checksum was written, which ties this register to the
                // TEST_EDID_CHECKSUM register decoded above.
                if (l_BITS_2 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("BiT 2 :", " 0 (TEST_EDID_CHECKSUM_WRITE(No write to TEST_EDID_CHECKSUM))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 1 (TEST_EDID_CHECKSUM_WRITE(EDID checksum has been written to TEST_EDID_CHECKSUM))"));

                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:3 : ", Convert.ToString(l_BITS_7_3, 2).PadLeft(5, '0') + " (RESERVED)"));

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(AppFrameWork.DebugModeType.ERROR, "DP_ConfigRegMapping : GET_TEST_RESPONSE_REG_DETAILS() - " + ex, AppFrameWork.DebLogIdentifierHost.ExceptionHandling);
            }
        }

        #endregion
        #region "TEST_80BIT_CUSTOM_PATTERN Register"

        /// <summary>
        /// Decodes a 10-byte custom pattern, taking the raw bytes m_PayloadList[0] through [9]
        /// rather than m_RegValues. Byte k supplies pattern bits 8k+7 down to 8k, so the first byte
        /// holds bits 7:0 and the tenth holds bits 79:72. "Byte n" header rows separate the bytes
        /// in the output list.
        /// </summary>
        public static void GET_TEST_80BIT_CUSTOM_PATTERN_REG_DETAILS()
        {
            try
            {

                 // An empty header row is added before each following byte, so the display groups
                 // the rows as bytes 1 to 10, with the first byte's rows following whatever header
                 // the caller already added.
                 m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[0], 2).PadLeft(8, '0') + " (TEST_80BIT_CUSTOM_PATTERN(Bits 7:0))"));
                 m_PayloadDetailsList.Add(new BitsDiscription("Byte 2", ""));
                 m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[1], 2).PadLeft(8, '0') + " (TEST_80BIT_CUSTOM_PATTERN(Bits 15:8))"));
                 m_PayloadDetailsList.Add(new BitsDiscription("Byte 3", ""));
                 m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[2], 2).PadLeft(8, '0') + " (TEST_80BIT_CUSTOM_PATTERN(Bits 23:16))"));
                 m_PayloadDetailsList.Add(new BitsDiscription("Byte 4", ""));
                 m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[3], 2).PadLeft(8, '0') + " (TEST_80BIT_CUSTOM_PATTERN(Bits 31:24))"));
                 m_PayloadDetailsList.Add(new BitsDiscription("Byte 5", ""));
                 m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[4], 2).PadLeft(8, '0') + " (TEST_80BIT_CUSTOM_PATTERN(Bits 39:32))"));
                 m_PayloadDetailsList.Add(new BitsDiscription("Byte 6", ""));
                 m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[5], 2).PadLeft(8, '0') + " (TEST_80BIT_CUSTOM_PATTERN(Bits 47:40))"));
                 m_PayloadDetailsList.Add(new BitsDiscription("Byte 7", ""));
                 m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[6], 2).PadLeft(8, '0') + " (TEST_80BIT_CUSTOM_PATTERN(Bits 55:48))"));
                 m_PayloadDetailsList.Add(new BitsDiscription("Byte 8", ""));
                 m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[7], 2).PadLeft(8, '0') + " (TEST_80BIT_CUSTOM_PATTERN(Bits 63:56))"));
                 m_PayloadDetailsList.Add(new BitsDiscription("Byte 9", ""));
                 m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[8], 2).PadLeft(8, '0') + " (TEST_80BIT_CUSTOM_PATTERN(Bits 71:64))"));
                 m_PayloadDetailsList.Add(new BitsDiscription("Byte 10", ""));
                 // If m_PayloadList holds fewer than 10 bytes, the indexing throws partway through
                 // this sequence. Rows for the bytes already read stay in the list, and the
                 // counter below is not advanced.
                 m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[9], 2).PadLeft(8, '0') + " (TEST_80BIT_CUSTOM_PATTERN(Bits 79:72))"));


                 // Advancing by 10 tells the caller that the ten registers covered by this pattern
                 // have been consumed, so decoding resumes after them rather than re-reading
                 // pattern bytes as separate registers.
                 m_RegisterStartCount = m_RegisterStartCount + 10;

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(AppFrameWork.DebugModeType.ERROR, "DP_ConfigRegMapping : GET_TEST_80BIT_CUSTOM_PATTERN_REG_DETAILS() - " + ex, AppFrameWork.DebLogIdentifierHost.ExceptionHandling);
            }
        }

        #endregion
        #region "HBR2_COMPLIANCE_SCRAMBLER_RESET Register"

        /// <summary>
        /// Decodes a two-byte field from m_PayloadList[0] and [1]. How it is labelled depends on
        /// m_DPCDVersion: exactly 1.0 or 1.1 labels both bytes as reserved, and any other version
        /// labels them as the scrambler reset value's bits 7:0 and 15:8.
        /// </summary>
        public static void GET_HBR2_COMPLIANCE_SCRAMBLER_RESET_REG_DETAILS()
        {
            try
            {
                // Both bytes are read before the counter update, so a payload shorter than two
                // bytes throws here and leaves m_RegisterStartCount and the details list
                // unchanged.
                byte l_temp_Var1 = m_PayloadList[0];
                byte l_temp_Var2 = m_PayloadList[1];

                // The counter moves by 2 before the version check, so both labelling branches
                // consume the same two registers.
                m_RegisterStartCount = m_RegisterStartCount + 2;
                // Only these two exact version values take the reserved labelling. Versions such
                // as 1.2 or higher, and any other value, fall to the else branch.
                if(m_DPCDVersion == 1.0 || m_DPCDVersion == 1.1)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(l_temp_Var1, 2).PadLeft(8, '0') + " (RESERVED)"));
                    m_PayloadDetailsList.Add(new BitsDiscription("Byte 2", ""));
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(l_temp_Var2, 2).PadLeft(8, '0') + " (RESERVED))"));
                }
                else
                {
                    // The first payload byte is the low half (bits 7:0) and the second byte the
                    // high half (bits 15:8), so the bytes are in low-to-high order.
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(l_temp_Var1, 2).PadLeft(8, '0') + " (HBR2_COMPLIANCE_SCRAMBLER_RESET(Bits 7:0))"));
                    m_PayloadDetailsList.Add(new BitsDiscription("Byte 2", ""));
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(l_temp_Var2, 2).PadLeft(8, '0') + " (HBR2_COMPLIANCE_SCRAMBLER_RESET(Bits 15:8))"));
                    
                }


            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(AppFrameWork.DebugModeType.ERROR, "DP_ConfigRegMapping : GET_HBR2_COMPLIANCE_SCRAMBLER_RESET_REG_DETAILS() - " + ex, AppFrameWork.DebLogIdentifierHost.ExceptionHandling);
            }
        }

        #endregion

    }
}
