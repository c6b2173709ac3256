/*
 * Turns the current byte of a DP configuration register into readable per-bit descriptions for
 * display. Each static method reads the class-level m_RegValues, masks and shifts out its bit
 * fields, and appends one BitsDiscription entry per field to m_PayloadDetailsList, working from
 * the low bits upward; a few also read m_eDPFlag or m_RegisterAddress. None of them returns a
 * value or clears the list, so the caller must load m_RegValues (and those other fields where
 * used) before the call and read or reset the list afterwards. Any exception is caught and written
 * to the host's debug logger as an error, so a failed decode keeps the entries already added and
 * the caller carries on.
 */
using AppFrameWork;
using SelvaDex;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NorveVo.DP_Aux_Decode
{
    public static partial class DP_ConfigRegMapping
    {
       
        #region DP Config Set 3 - Training and VSC Set 2

        /// <summary>
        /// Splits one byte into two identical lane groups: bits 1:0 and 5:4 hold a post cursor2
        /// level, bits 2 and 6 hold a max-reached flag, and bits 3 and 7 are reserved. It appends
        /// six entries in bit order. For example, 0xB6 (1011 0110) gives level 10 for lane 0, bit 2
        /// = 1, bit 3 = 0, level 11 for lane 1, bit 6 = 0 and bit 7 = 1.
        /// </summary>
        public static void GET_TRAINING_LANE0_1_SET2_REG_DETAILS()
        {
            try
            {
                // Mask 3 keeps only bits 1 and 0, so the value is 0 to 3 and one of the four cases
                // below always matches.
                uint nLane01PostCursor2 = (uint)(m_RegValues & 3);
                switch (nLane01PostCursor2)
                {
                    // PadLeft(2, '0') keeps the two-bit field two characters wide, so level 1
                    // shows as "01" rather than "1".
                    case 0:
                         m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(nLane01PostCursor2, 2).PadLeft(2, '0')+" (LANE0 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 0))"));
                         break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(nLane01PostCursor2, 2).PadLeft(2, '0') + " (LANE0 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 1))"));
                        break;
                    case 2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(nLane01PostCursor2, 2).PadLeft(2, '0') + " (LANE0 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 2))"));
                        break;

                    case 3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(nLane01PostCursor2, 2).PadLeft(2, '0') + " (LANE0 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 3))"));
                        break;
                    default: break;
                }

                // The bit is isolated with the mask and then shifted down to bit 0, so the test
                // compares against 0 or 1 and not against 4.
                uint nLane0MaxPostCursor2Reached = (uint)(m_RegValues & (1 << 2)) >> 2;
                if (nLane0MaxPostCursor2Reached == 0)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 0 (Lane0 MAX_POST CURSOR2_REACHED(maximum post cursor2 setting is yet to be reached))"));
                }
                else
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 1 (Lane0 MAX_POST CURSOR2_REACHED(maximum post cursor2 setting is reached))"));
                }

                // The reserved bit is still shown so that every bit of the byte appears in the
                // output; without padding, Convert.ToString gives "0" or "1".
                uint nLane0RESERVED = (uint)(m_RegValues & (1 << 3)) >> 3;
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", Convert.ToString(nLane0RESERVED, 2) + " (RESERVED)"));

                // Mask 48 is binary 0011 0000, which keeps bits 5 and 4; shifting right by 4
                // brings the field to 0 to 3, the same range as lane 0's field, so the case labels
                // match.
                uint nLane11PostCursor2 = (uint)(m_RegValues & 48) >> 4;
                switch (nLane11PostCursor2)
                {
                    case 0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 : ", Convert.ToString(nLane11PostCursor2, 2).PadLeft(2, '0')+ "  (LANE1 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 0))"));
                        break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 : ", Convert.ToString(nLane11PostCursor2, 2).PadLeft(2, '0') + " (LANE1 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 1))"));
                        break;
                    case 2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 : ", Convert.ToString(nLane11PostCursor2, 2).PadLeft(2, '0') + " (LANE1 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 2))"));
                        break;

                    case 3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 : ", Convert.ToString(nLane11PostCursor2, 2).PadLeft(2, '0') + " (LANE1 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 3))"));
                        break;
                    default: break;
                }


                // Mask 64 is bit 6 alone; after the shift the value is 0 or 1, and the two
                // branches cover both.
                uint nLane1MaxPostCursor2Reached = (uint)(m_RegValues & 64) >> 6;
                if (nLane1MaxPostCursor2Reached == 0)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 0 (Lane1 MAX_POST CURSOR2_REACHED(maximum post cursor2 setting is yet to be reached))"));
                }
                else
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 1 (Lane1 MAX_POST CURSOR2_REACHED(maximum post cursor2 setting is reached))"));
                }

                // Mask 128 is bit 7, shifted down to 0 or 1; it is written inline and not stored
                // because only the text is needed.
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", Convert.ToString(((m_RegValues & (128)) >> 7), 2) + " (RESERVED)"));
            }
            catch (Exception err)
            {
                // The exception text and the method name go to the host's debug log under the DAC
                // identifier; the exception is not rethrown, so entries added before the failure
                // stay in the list.
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_TRAINING_LANE0_1_SET2_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        #endregion DP Config Set 3 - Training and VSC Set 2

        #region DP Config Set 4 - Link Quality Test Pattern

        /// <summary>
        /// Lanes 1 to 3 use the same bit layout as lane 0, so each one hands off to the lane 0
        /// decoder, which reads whatever byte is in m_RegValues. The labels contain no lane number,
        /// so output for every lane looks the same and only the loaded byte tells them apart.
        /// </summary>
        public static void GET_LINK_QUAL_LANE1_SET_REG_DETAILS()
        {
            GET_LINK_QUAL_LANE0_SET_REG_DETAILS();
        }

        /// <summary>
        /// Same delegation as lane 1; the caller must already have loaded lane 2's byte into
        /// m_RegValues.
        /// </summary>
        public static void GET_LINK_QUAL_LANE2_SET_REG_DETAILS()
        {
            GET_LINK_QUAL_LANE0_SET_REG_DETAILS();
        }

        /// <summary>
        /// Same delegation as lane 1; the caller must already have loaded lane 3's byte into
        /// m_RegValues.
        /// </summary>
        public static void GET_LINK_QUAL_LANE3_SET_REG_DETAILS()
        {
            GET_LINK_QUAL_LANE0_SET_REG_DETAILS();
        }

        /// <summary>
        /// Decodes a byte whose bits 2:0 pick a link quality test pattern and whose bits 7:3 are
        /// reserved, adding two entries. For example, 0x1B (0001 1011) gives pattern 011 (PRBS7)
        /// and reserved bits 00011.
        /// </summary>
        public static void GET_LINK_QUAL_LANE0_SET_REG_DETAILS()
        {
            try
            {
                // Mask 7 keeps bits 2:0, so the value is 0 to 7; cases 0 to 5 have names and 6 and
                // 7 fall to the reserved default.
                uint nLaneLinkQual = (uint)(m_RegValues & 7);
                switch (nLaneLinkQual)
                {
                    case 0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(nLaneLinkQual, 2).PadLeft(3, '0') + " (LINK_QUAL_PATTERN_SET(Link quality test pattern not transmitted))"));
                        break;

                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(nLaneLinkQual, 2).PadLeft(3, '0') + " (LINK_QUAL_PATTERN_SET(D10.2 test pattern (unscrambled) transmitted))"));
                        break;

                    case 2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(nLaneLinkQual, 2).PadLeft(3, '0') + " (LINK_QUAL_PATTERN_SET( Symbol Error Rate Measurement Pattern transmitted))"));
                        break;

                    case 3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(nLaneLinkQual, 2).PadLeft(3, '0') + " (LINK_QUAL_PATTERN_SET(PRBS7 transmitted))"));
                        break;

                    case 4:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(nLaneLinkQual, 2).PadLeft(3, '0') + " (LINK_QUAL_PATTERN_SET(80 bit custom pattern transmitted))"));
                        break;

                    case 5:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(nLaneLinkQual, 2).PadLeft(3, '0') + " (LINK_QUAL_PATTERN_SET(HBR2 Compliance EYE pattern transmitted))"));
                        break;
                    
                    // Only values 6 and 7 can reach here, because the mask caps the field at 7;
                    // they are printed as three padded bits with a reserved note.
                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(nLaneLinkQual, 2).PadLeft(3, '0') + " (LINK_QUAL_PATTERN_SET(RESERVED))"));
                        break;

                }

                // Mask 248 is binary 1111 1000, which keeps bits 7:3; shifting by 3 gives 0 to 31,
                // and padding to 5 keeps all five reserved bits visible.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:3 : ", Convert.ToString(((m_RegValues & (248)) >> 3), 2).PadLeft(5, '0') + " (RESERVED)"));
            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_LINK_QUAL_LANE0_SET_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        #endregion DP Config Set 4 - Link Quality Test Pattern

        #region DP Config Set 5 - eDP Alpm related

        /// <summary>
        /// The meaning of the byte depends on m_eDPFlag, which the caller must set before calling.
        /// With the flag set, bits 0, 1 and 7 are decoded as single flags and bits 6:2 as one
        /// reserved group, giving four entries; with it clear, the whole byte is reported as one
        /// reserved entry.
        /// </summary>
        public static void GET_EDP_CONFIGURATION_SET_REG_DETAILS()
        {
            try
            {
                if (m_eDPFlag)
                {
                    // Bit 0 needs no shift because masking with 1 already leaves 0 or 1.
                    uint nScramblerReset = (uint)(m_RegValues & 1);

                    uint nFramingChangeEnable = (uint)(m_RegValues & 2) >> 1;

                    // Mask 124 is binary 0111 1100, which keeps bits 6:2; the shift by 2 gives a
                    // five-bit value from 0 to 31.
                    uint nReserved = (uint)(m_RegValues & 124) >> 2;
                    uint nSelfTest = (uint)(m_RegValues & 128) >> 7;


                    // Both branches print the same bit value and differ only in the meaning text;
                    // the fields are split out first so that each test is a plain comparison with
                    // 0.
                    if (nScramblerReset == 0)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", Convert.ToString(nScramblerReset, 2) + " ALTERNATE_SCRAMBER_RESET_ENABLE(Write ignored)"));
                    else
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", Convert.ToString(nScramblerReset, 2) + " ALTERNATE_SCRAMBER_RESET_ENABLE(Alternate scrambler reset selected by source)"));

                    if (nFramingChangeEnable == 0)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", Convert.ToString(nFramingChangeEnable, 2) + " FRAMING_CHANGE_CAPABLE(Write ignored)"));
                    else
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", Convert.ToString(nFramingChangeEnable, 2) + " FRAMING_CHANGE_CAPABLE(framing change selected by source)"));

                    // Padding to 5 matches the width of bits 6:2, so a reserved value of 3 shows
                    // as "00011".
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 6:2 : ", Convert.ToString(nReserved, 2).PadLeft(5, '0') + "(RESERVED)"));

                    // Bit 7 is the last entry added, so the output keeps the low-to-high order
                    // used by the other fields.
                    if (nSelfTest == 0)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", Convert.ToString(nSelfTest, 2) + " PANEL_SELF_TEST_ENABLE(Power on Default value)"));
                    else
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", Convert.ToString(nSelfTest, 2) + " PANEL_SELF_TEST_ENABLE(Optional LCD panel self test enabled)"));
                }
                else
                {
                    // In the non-eDP case the byte is printed unpadded, so a value of 5 shows as
                    // "101" and not "00000101".
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2) + " eDP_CONFIGURATION_SET_REG (RESERVED for non eDP Sinks)"));
                }

            }
            catch (Exception err)
            {
                // Logged and swallowed like the other decoders, so a failure here does not stop
                // the caller.
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_EDP_CONFIGURATION_SET_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        #endregion DP Config Set 5 - eDP Alpm related

        #region DP Config Set 7(0x04c) - uPacket GTC Support

        /// <summary>
        /// Reports bit 0 as a lock-done flag and bits 7:1 as one reserved group, in two entries.
        /// </summary>
        public static void GET_RX_GTC_FREQ_LOCK_DONE_REG_DETAILS()
        {
            try
            {

                // Only bit 0 is tested; 0 and 1 each pick their own fixed text, and the bit value
                // is written into that text instead of being converted.
                uint RxGTCFreqLockDone = (uint)(m_RegValues & 1);

                if (RxGTCFreqLockDone == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 ( RX_GTC_FREQ_LOCK_DONE(uPacket RX has not realized the GTC_FREQ_LOCK_DONE)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 ( RX_GTC_FREQ_LOCK_DONE(uPacket RX has realized the GTC_FREQ_LOCK_DONE))"));


                // Mask 254 is binary 1111 1110, which keeps bits 7:1; shifting by 1 gives 0 to
                // 127, padded to seven digits.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 :", Convert.ToString(((m_RegValues & (254)) >> 1), 2).PadLeft(7, '0') + " (RESERVED)"));

            }
            catch (Exception err)
            {
                // The log text names this method so that a failure can be traced to this register.
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_RX_GTC_FREQ_LOCK_DONE_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        #endregion DP Config Set 7(0x04c) - uPacket GTC Support

        #region DP Config Set 8(0x04d) - uPacket GTC Support RX GTC MSTR Request & TX GTC value phase skew enable

        /// <summary>
        /// Decodes two single-bit flags, bit 0 for the RX master request and bit 1 for TX phase
        /// skew, and then bits 7:2 as reserved, adding three entries.
        /// </summary>
        public static void GET_RX_GTC_MSTR_REQ_REG_DETAILS()
        {
            try
            {

                // Bit 0 is read without a shift; the value is 0 or 1, so the if/else covers every
                // case.
                uint RxGTCMstrRequest = (uint)(m_RegValues & 1);
                if (RxGTCMstrRequest == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", " 0 (RX_GTC_MSTR_REQ(RX does not request to be a GTC Master)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", " 1 (RX_GTC_MSTR_REQ( RX requests to be a GTC Master))"));


                // Masking with 1 << 1 and shifting right by 1 turns bit 1 into 0 or 1 before the
                // comparison.
                uint TxGTCValuePhaseSkew = (uint)(m_RegValues & (1 << 1)) >> 1;
                if (TxGTCValuePhaseSkew == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", " 0 ( TX_GTC_VALUE_PHASE_SKEW_EN(uPacket TX resets its GTC value to the received RX_GTC_VALUE and uses delta value between its GTC and Received value)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", " 1 ( TX_GTC_VALUE_PHASE_SKEW_EN(RX_GTC_VALUE is used for phase adjust only))"));


                // Mask 252 is binary 1111 1100, which keeps bits 7:2; shifting by 2 gives 0 to 63,
                // padded to six digits.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 :", Convert.ToString(((m_RegValues & (252)) >> 2), 2).PadLeft(6, '0') + " (RESERVED)"));

            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_RX_GTC_MSTR_REQ_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        #endregion DP Config Set 8(0x04d) - uPacket GTC Support RX GTC MSTR Request & TX GTC value phase skew enable

        #region DP Config Set 9(0x4e-0x51) - uPacket GTC Support GUID Octets

        /// <summary>
        /// Shows one GUID octet per call. The whole byte is printed as eight binary digits, and the
        /// octet number comes from m_RegisterAddress, so the caller must set the address as well as
        /// the value before calling.
        /// </summary>
        public static void GET_GUID_REG_DETAILS()
        {
            try
            {
                uint nGUIDOctet = (uint)m_RegValues;
                // The octet number is m_RegisterAddress minus 29, with no range check; an address
                // of 31, for example, would be labelled octet 2.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(nGUIDOctet, 2).PadLeft(8, '0') + " (GUID [Octet number :"+ (m_RegisterAddress - 29).ToString()+"])"));
            }
            catch (Exception err)
            {
                // Errors are logged with the method name and not rethrown.
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_GUID_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        #endregion DP Config Set 9(0x4e-0x51) - uPacket GTC Support


        #region DP Config Set 10(0x052) - uPacket GTC Support AV Sync Data Block AV Granularity

        /// <summary>
        /// Reads two four-bit fields from one byte and adds two entries, audio from the low nibble
        /// and then video from the high nibble. For example, 0x35 (0011 0101) gives audio 0101
        /// (100us) and video 0011 (500us).
        /// </summary>
        public static void GET_AV_SYNC_DATA_BLOCK_AV_GRANULARITY_REG_DETAILS()
        {
            try
            {
                // Mask 15 keeps the low nibble (0 to 15) and mask 240 with a shift by 4 brings the
                // high nibble down to 0 to 15.
                uint nAud_Granularity = (uint)(m_RegValues & 15);
                uint nVid_Granularity = (uint)(m_RegValues & 240) >> 4;

                // Audio values 0 to 7 have fixed text with the bits written in by hand; 8 to 15 go
                // to the reserved default.
                switch (nAud_Granularity)
                {
                    case 0: 
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0000 (Audio Granularity factor(3ms))"));
                        break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0001 (Audio Granularity factor(2ms))"));
                        break;
                    case 2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0010 (Audio Granularity factor(1ms))"));
                        break;
                    case 3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0011 (Audio Granularity factor(500us))"));
                        break;
                    case 4:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0100 (Audio Granularity factor(200us))"));
                        break;
                    case 5:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0101 (Audio Granularity factor(100us))"));
                        break;
                    case 6:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0110 (Audio Granularity factor(10us))"));
                        break;
                    case 7:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0111 (Audio Granularity factor(1us))"));
                        break;
                    // Reserved audio codes are printed by converting and padding to four digits,
                    // since no fixed text exists for them.
                    default:
                         m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(nAud_Granularity, 2).PadLeft(4, '0') + " (RESERVED)"));
                        break;
                }


                // Video has named codes only for 0 to 5, so 6 to 15 are reported as reserved,
                // unlike audio, where 6 and 7 have names.
                switch (nVid_Granularity)
                {
                    case 0: 
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 :", " 0000 (Video Granularity factor(3ms))"));
                        break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 :", " 0001 (Video Granularity factor(2ms))"));
                        break;
                    case 2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 :", " 0010 (Video Granularity factor(1ms))"));
                        break;
                    case 3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 :", " 0011 (Video Granularity factor(500us))"));
                        break;
                    case 4:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 :", " 0100 (Video Granularity factor(200us))"));
                        break;
                    case 5:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 :", " 0101 (Video Granularity factor(100us))"));
                        break;
                    // Padding to 4 keeps a reserved video code such as 6 shown as "0110".
                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(nVid_Granularity, 2).PadLeft(4, '0') + " (RESERVED)"));
                        break;
                }
                
            }
            catch (Exception err)
            {
                // A failure in either switch is logged here; if the video decode fails, the audio
                // entry is already in the list.
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_AV_SYNC_DATA_BLOCK_AV_GRANULARITY_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        #endregion DP Config Set 10(0x052) - uPacket GTC Support AV Sync Data Block AV Granularity


        #region DP Config Set 11(0x053-0x054) - uPacket GTC Support AV Sync Data Block 0 AUD_DEC_LAT

        /// <summary>
        /// Low byte of the audio decode latency, printed whole as eight binary digits. This method
        /// does not combine bytes; the label alone tells the reader which slice this byte is.
        /// </summary>
        public static void GET_AV_SYNC_DATA_BLOCK_AUD_DEC_LAT_7_0_REG_DETAILS()
        {
            try
            {
                // The whole register is the field, so no mask or shift is applied.
                uint nAud_DEC_LAT7_0 = (uint)m_RegValues;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(nAud_DEC_LAT7_0, 2).PadLeft(8, '0') + " (AV_SYNC_DATA_BLOCK  AUD_DEC_LAT [7:0])"));
            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_AV_SYNC_DATA_BLOCK_AUD_DEC_LAT_7_0_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        /// <summary>
        /// High byte of the same latency; it is decoded on its own and not joined with the low
        /// byte.
        /// </summary>
        public static void GET_AV_SYNC_DATA_BLOCK_AUD_DEC_LAT_15_8_REG_DETAILS()
        {
            try
            {
                // Printed the same way as the low byte, padded to eight digits.
                uint nAud_DEC_LAT7_8 = (uint)m_RegValues;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(nAud_DEC_LAT7_8, 2).PadLeft(8, '0') + " (AV_SYNC_DATA_BLOCK  AUD_DEC_LAT [15:8])"));
            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_AV_SYNC_DATA_BLOCK_AUD_DEC_LAT_15_8_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        #endregion DP Config Set 11(0x053-0x054) - uPacket GTC Support AV Sync Data Block 0 AUD_DEC_LAT

        #region DP Config Set 12(0x055-0x056) - uPacket GTC Support AV Sync Data Block 0 AUD_PP_LAT
        
        /// <summary>
        /// Low byte of the audio post-processing latency, shown as eight padded binary digits with
        /// its slice label.
        /// </summary>
        public static void GET_AV_SYNC_DATA_BLOCK_AUD_PP_LAT_7_0_REG_DETAILS()
        {
            try
            {
                uint nAud_PP_LAT7_0 = (uint)m_RegValues;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(nAud_PP_LAT7_0, 2).PadLeft(8, '0') + " (AV_SYNC_DATA_BLOCK  AUD_PP_LAT [7:0])"));
            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_AV_SYNC_DATA_BLOCK_AUD_PP_LAT_7_0_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        /// <summary>
        /// High byte of the audio post-processing latency; like the low byte it is shown alone, and
        /// joining the two is left to the reader.
        /// </summary>
        public static void GET_AV_SYNC_DATA_BLOCK_AUD_PP_LAT_15_8_REG_DETAILS()
        {
            try
            {
                uint nAud_PP_LAT15_8 = (uint)m_RegValues;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(nAud_PP_LAT15_8, 2).PadLeft(8, '0') + " (AV_SYNC_DATA_BLOCK  AUD_PP_LAT [15:8])"));
            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_AV_SYNC_DATA_BLOCK_AUD_PP_LAT_15_8_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        #endregion DP Config Set 12(0x055-0x056) - uPacket GTC Support AV Sync Data Block 0 AUD_PP_LAT

        #region DP Config Set 13(0x057)- uPacket GTC Support AV Sync Data Block 0 VID_INTER_LAT

        /// <summary>
        /// Single byte of the video interlaced latency, printed whole with its bit slice in the
        /// label.
        /// </summary>
        public static void GET_AV_SYNC_DATA_BLOCK_VID_INTER_LAT_7_0_REG_DETAILS()
        {
            try
            {
                uint nVid_Inter_LAT7_0 = (uint)m_RegValues;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(nVid_Inter_LAT7_0, 2).PadLeft(8, '0') + " (AV_SYNC_DATA_BLOCK  VID_INTER_LAT [7:0])"));
            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_AV_SYNC_DATA_BLOCK_VID_INTER_LAT_7_0_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        #endregion DP Config Set 13(0x057)- uPacket GTC Support AV Sync Data Block 0 VID_INTER_LAT

        #region DP Config Set 14(0x058) - uPacket GTC Support AV Sync Data Block 0 VID_PROG_LAT

        /// <summary>
        /// Single byte of the video progressive latency, printed whole as eight binary digits.
        /// </summary>
        public static void GET_AV_SYNC_DATA_BLOCK_VID_PROG_LAT_7_0_REG_DETAILS()
        {
            try
            {
                uint nVid_Prog_LAT7_0 = (uint)m_RegValues;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(nVid_Prog_LAT7_0, 2).PadLeft(8, '0') + " (AV_SYNC_DATA_BLOCK  VID_PROG_LAT [7:0])"));
            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_AV_SYNC_DATA_BLOCK_VID_PROG_LAT_7_0_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        #endregion DP Config Set 14(0x058) - uPacket GTC Support AV Sync Data Block 0 VID_PROG_LAT

        #region DP Config Set 15(0x059) - uPacket GTC Support AV Sync Data Block 0 REP_LAT

        /// <summary>
        /// Single byte of the repeat latency field, shown the same way as the other whole-byte
        /// registers.
        /// </summary>
        public static void GET_AV_SYNC_DATA_BLOCK_REP_LAT_7_0_REG_DETAILS()
        {
            try
            {
                uint nRep_Lat7_0 = (uint)m_RegValues;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(nRep_Lat7_0, 2).PadLeft(8, '0') + " (AV_SYNC_DATA_BLOCK  REP_LAT [7:0])"));
            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_AV_SYNC_DATA_BLOCK_REP_LAT_7_0_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        #endregion DP Config Set 15(0x059) - uPacket GTC Support AV Sync Data Block 0 REP_LAT

        #region DP Config Set 16 (0x05a - 0x05c ) - uPacket GTC Support AV Sync Data Block 0 AUD_DEL_INS

        /// <summary>
        /// First of three registers that together hold a 24-bit audio delay insert value; each call
        /// shows only the current byte, labelled [7:0].
        /// </summary>
        public static void GET_AV_SYNC_DATA_BLOCK_AUD_DEL_INS_7_0_REG_DETAILS()
        {
            try
            {
                    uint nDel7_0 = (uint)m_RegValues;
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(nDel7_0, 2).PadLeft(8, '0') + " (AV_SYNC_DATA_BLOCK  AUD_DEL_INS [7:0])"));
            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_AV_SYNC_DATA_BLOCK_AUD_DEL_INS_7_0_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        /// <summary>
        /// Middle byte, [15:8], of the 24-bit audio delay insert value, shown on its own.
        /// </summary>
        public static void GET_AV_SYNC_DATA_BLOCK__AUD_DEL_INS_15_8_REG_DETAILS()
        {
            try
            {
                uint nDel15_8 = (uint)m_RegValues;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(nDel15_8, 2).PadLeft(8, '0') + " (AV_SYNC_DATA_BLOCK AUD_DEL_INS [15:8])"));
            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_AV_SYNC_DATA_BLOCK__AUD_DEL_INS_15_8_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        /// <summary>
        /// Top byte, [23:16], of the audio delay insert value; the three bytes are never summed
        /// here.
        /// </summary>
        public static void GET_AV_SYNC_DATA_BLOCK__AUD_DEL_INS_23_16_REG_DETAILS()
        {
            try
            {
                uint nDel23_16 = (uint)m_RegValues;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(nDel23_16, 2).PadLeft(8, '0') + " (AV_SYNC_DATA_BLOCK  AUD_DEL_INS [23:16])"));
            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_AV_SYNC_DATA_BLOCK__AUD_DEL_INS_23_16_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }


        #endregion DP Config Set 16 (0x05a - 0x05c ) - uPacket GTC Support AV Sync Data Block 0 AUD_DEL_INS

        #region DP Config Set 17 (0x060 - 0x063) - uPacket GTC Support RX GTC value

        /// <summary>
        /// First of four registers holding a 32-bit RX GTC value; each method prints one byte
        /// padded to eight digits and labels its slice.
        /// </summary>
        public static void GET_RX_GTC_VALUE_7_0_REG_DETAILS()
        {
            try
            {
                uint nRxGTC7_0 = (uint)m_RegValues;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(nRxGTC7_0, 2).PadLeft(8, '0') + " (RX_GTC_VALUE [7:0])"));
            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_RX_GTC_VALUE_7_0_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        /// <summary>
        /// Bits 15:8 of the RX GTC value, decoded alone from the current m_RegValues.
        /// </summary>
        public static void GET_RX_GTC_VALUE_15_8_REG_DETAILS()
        {
            try
            {
                uint nRxGTC15_8 = (uint)m_RegValues;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(nRxGTC15_8, 2).PadLeft(8, '0') + " (RX_GTC_VALUE [15:8])"));
            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_RX_GTC_VALUE_15_8_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        /// <summary>
        /// Bits 23:16 of the RX GTC value, decoded alone from the current m_RegValues.
        /// </summary>
        public static void GET_RX_GTC_VALUE_23_16_REG_DETAILS()
        {
            try
            {
                uint nRxGTC23_16 = (uint)m_RegValues;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(nRxGTC23_16, 2).PadLeft(8, '0') + " (RX_GTC_VALUE [23:16])"));
            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_RX_GTC_VALUE_23_16_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }

        /// <summary>
        /// Top byte, bits 31:24, of the RX GTC value; joining the four bytes into one number is not
        /// done in this class.
        /// </summary>
        public static void GET_RX_GTC_VALUE_31_24_REG_DETAILS()
        {
            try
            {
                uint nRxGTC31_24 = (uint)m_RegValues;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(nRxGTC31_24, 2).PadLeft(8, '0') + " (RX_GTC_VALUE [31:24])"));
            }
            catch (Exception err)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_RX_GTC_VALUE_31_24_REG_DETAILS() - " + err, DebLogIdentifierHost.DAC);
            }
        }
        #endregion DP Config Set 17 (0x060 - 0x063) - uPacket GTC Support RX GTC value
    }
}
