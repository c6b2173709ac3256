/*
 * Decodes one DisplayPort configuration register byte, held in the shared static m_RegValues, into
 * labelled bit-field rows. Each GET_..._REG_DETAILS method masks and shifts its fields out from
 * the lowest bit upward, then appends one BitsDiscription per field to the shared
 * m_PayloadDetailsList. No method returns a value or clears that list. A caller must therefore set
 * m_RegValues first (and m_DPCDVersion too, for TEST_REQUEST), then read or reset the list
 * afterwards. Reserved ranges get their own row, so all eight bits appear once per call. All but
 * the four TRAINING_SCORE methods catch exceptions and log them through m_Host instead of
 * rethrowing.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;

namespace NorveVo.DP_Aux_Decode
{
    public static partial class DP_ConfigRegMapping
    {

        #region DECLARATION
        /// <summary>
        /// Payload details List
        /// </summary>

        /// <summary>
        /// Host Object
        /// </summary>

        /// <summary>
        /// DP CONFIG reg value
        /// </summary>
        #endregion DECLARATION

        #region CLASS
        /// <summary>
        /// Computes and returns Payload Details for TEST_LINK_RATE
        /// </summary>
        public static void GET_TEST_LINK_RATE_REG_DETAILS()
        {
            // The whole byte is read as one link-rate code rather than split into fields, so
            // exactly one row is added for any value.
            try
            {
                // Only the three exact codes 0x06, 0x0A and 0x14 get a named rate. Any other byte,
                // including 0x00, falls to the default row. For example, 0x14 produces the row
                // "00010100 (TEST_LINK_RATE(5.4 Gbps)".
                switch (m_RegValues)
                {
                    case 0x06:
                        // Convert.ToString(value, 2) drops leading zeros, so PadLeft(8, '0')
                        // restores a fixed eight-digit view. For example, 0x06 becomes "110",
                        // which pads to "00000110".
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TEST_LINK_RATE(1.62 Gbps)"));
                        break;
                    case 0x0A:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TEST_LINK_RATE(2.7 Gbps)"));
                        break;
                    case 0x14:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TEST_LINK_RATE(5.4 Gbps)"));
                        break;
                    default:
                        // The raw bits are still printed on the invalid path, so the unrecognised
                        // value stays visible in the output.
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TEST_LINK_RATE(Invalid link rate))"));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception is only logged to the AUX-channel debug log, so the caller sees
                // the list unchanged rather than an error.
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_TEST_LINK_RATE_REG_DETAILS() - " + ex, DebLogIdentifierHost.DecodeAuxCh);
            }
        }

        /// <summary>
        /// Computes and returns Payload Details for TEST_REQUEST
        /// </summary>
        public static void GET_TEST_REQUEST_REG_DETAILS()
        {
            // Bits 0 to 2 decode the same way for every DPCD version. Only the meaning of bits 3
            // to 7 depends on m_DPCDVersion, which must be set before this call.
            try
            {
                #region BIT0 BITS
                // Masking and then shifting reduces each flag to exactly 0 or 1, which is why the
                // checks below compare against 0 and treat everything else as set.
                uint bit0 = (m_RegValues & (0x01u));
                uint bit1 = (m_RegValues & (0x02u)) >> 1;
                uint bit2 = (m_RegValues & (0x04u)) >> 2;

                if (bit0 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (TEST_LINK_TRAINING(No link training test requested))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (TEST_LINK_TRAINING(Link training test requested))"));

                if (bit1 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 (TEST_PATTERN(No test pattern requested))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 (TEST_PATTERN(Test pattern requested))"));

                if (bit2 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 0 (TEST_EDID_READ(No EDID read test requested))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 1 (TEST_EDID_READ(EDID read test requested))"));
                #endregion BIT0 BITS

                #region BIT3 BITS
                // m_DPCDVersion is compared with exact double values. Only 1.0 and 1.1 take the
                // two special branches, and every other value, such as 1.2, takes the final else.
                if (m_DPCDVersion == 1.0)
                {
                    // Under version 1.0, bits 7:3 form one reserved field. For example, 0x19 masks
                    // to 0x18, which shifts to 3 and prints as "00011".
                    uint bits7To3 = (m_RegValues & (0xF8u)) >> 3;
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:3 : ", Convert.ToString(bits7To3, 2).PadLeft(5, '0') + " (RESERVED)"));
                }
                else if (m_DPCDVersion == 1.1)
                {
                    // Under version 1.1, bit 3 gains a meaning while bits 7:4 stay reserved, so
                    // the byte splits into a 1-bit field and a 4-bit field.
                    uint bit3 = (m_RegValues & (0x08u)) >> 3;
                    uint bits7To4 = (m_RegValues & (0xF0u)) >> 4;

                    // bit3 is already 0 or 1, so Convert.ToString gives a single digit and needs
                    // no padding. The description changes only when the bit is set.
                    if (bit3 == 1)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", Convert.ToString(bit3, 2) + " (PHY_TEST_PATTERN(request the PHY test pattern as specified at address 00248h))"));
                    else
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", Convert.ToString(bit3, 2) + " (PHY_TEST_PATTERN)"));

                    // The 4-digit pad matches the width of bits 7:4. For example, 0xA8 gives 0xA0
                    // >> 4 = 10, which prints as "1010".
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(bits7To4, 2).PadLeft(4, '0') + " (RESERVED)"));
                }
                else
                {
                    // Any version other than 1.0 or 1.1 decodes bit 3, then bit 4, then a 3-bit
                    // reserved field. For example, 0x19 yields bit0 = 1, bit1 = 0, bit2 = 0, bit3
                    // = 1, bit4 = 1 and bits 7:5 = "000".
                    uint bit3 = (m_RegValues & (0x08u)) >> 3;

                    if (bit3 == 1)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", Convert.ToString(bit3, 2) + " (PHY_TEST_PATTERN(Request the PHY test pattern as specified at address 00248h))"));
                    else
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", Convert.ToString(bit3, 2) + " (PHY_TEST_PATTERN)"));
                    #endregion BIT3 BITS

                    #region BIT4 BITS
                    // Bit 4 is decoded only on this branch. Under versions 1.0 and 1.1 it is part
                    // of the reserved rows above.
                    uint bit4 = (m_RegValues & (0x10u)) >> 4;

                    if (bit4 == 1)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", Convert.ToString(bit4, 2) + " (FAUX_TEST_PATTERN(Request the Source to send the FAUX test pattern as specified at address 00249h))"));
                    else
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", Convert.ToString(bit4, 2) + " (FAUX_TEST_PATTERN)"));
                    #endregion BIT4 BITS

                    #region BITS7TO5 BITS
                    // Mask 0xE0 keeps the top three bits. For example, 0xE0 itself shifts to 7 and
                    // prints as "111".
                    uint bits7To5 = (m_RegValues & (0xE0u)) >> 5;
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 : ", Convert.ToString(bits7To5, 2).PadLeft(3, '0') + " (RESERVED)"));
                    #endregion BITS7TO5 BITS
                }
            }
            catch (Exception ex)
            {
                // A failure part-way leaves the rows already added for the lower bits in the list.
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_TEST_REQUEST_REG_DETAILS() - " + ex, DebLogIdentifierHost.DecodeAuxCh);
            }
        }

        /// <summary>
        /// Computes and returns Payload Details for ADJUST_REQUEST_POST_CURSOR2
        /// </summary>
        public static void GET_ADJUST_REQUEST_POST_CURSOR2_REG_DETAILS()
        {
            // The byte packs four lanes at two bits each, with lane 0 in bits 1:0 and lane 3 in
            // bits 7:6. Every lane gets a row, in lane order.
            try
            {
                #region BITS1TO0
                // A 2-bit mask can only yield 0 to 3, so the four cases below cover every value
                // and each lane always adds exactly one row.
                uint bits1To0 = (m_RegValues & (0x03u));
                switch (bits1To0)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 00 (POST_CURSOR2_LANE0(Level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 01 (POST_CURSOR2_LANE0(Level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 10 (POST_CURSOR2_LANE0(Level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 11 (POST_CURSOR2_LANE0(Level 3))"));
                        break;
                }
                #endregion BITS1TO0

                #region BITS3TO2
                // Worked example: 0xE4 (11100100) gives lane 0 = 00, lane 1 = 01, lane 2 = 10 and
                // lane 3 = 11. Here 0xE4 & 0x0C = 0x04, which shifts to 1, giving "Level 1" for
                // lane 1.
                uint bits3To2 = (m_RegValues & (0x0Cu)) >> 2;
                switch (bits3To2)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 00 (POST_CURSOR2_LANE1(Level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 01 (POST_CURSOR2_LANE1(Level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 10 (POST_CURSOR2_LANE1(Level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 11 (POST_CURSOR2_LANE1(Level 3))"));
                        break;
                }
                #endregion BITS3TO2

                #region BITS5TO4
                uint bits5To4 = (m_RegValues & (0x30u)) >> 4;
                switch (bits5To4)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 00 (POST_CURSOR2_LANE2(Level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 01 (POST_CURSOR2_LANE2(Level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 10 (POST_CURSOR2_LANE2(Level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 11 (POST_CURSOR2_LANE2(Level 3))"));
                        break;
                }
                #endregion BITS5TO4

                #region BITS7TO6
                // Mask 0xC0 with shift 6 isolates the top two bits, which carry lane 3.
                uint bits7To6 = (m_RegValues & (0xC0u)) >> 6;
                switch (bits7To6)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 00 (POST_CURSOR2_LANE3(Level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 01 (POST_CURSOR2_LANE3(Level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 10 (POST_CURSOR2_LANE3(Level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 11 (POST_CURSOR2_LANE3(Level 3))"));
                        break;
                }
                #endregion BITS7TO6
            }
            catch (Exception ex)
            {
                // Rows for lower lanes added before an exception remain in the list.
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_ADJUST_REQUEST_POST_CURSOR2_REG_DETAILS() - " + ex, DebLogIdentifierHost.DecodeAuxCh);
            }
        }

        /// <summary>
        /// Computes and returns Payload Details for TRAINING_SCORE_LANE0
        /// </summary>
        public static void GET_TRAINING_SCORE_LANE0_REG_DETAILS()
        {
            // The byte has no decoded fields here, only its eight binary digits and a fixed note.
            // This method has no try/catch, so any exception reaches the caller, unlike most
            // methods in this class.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TRAINING_SCORE_LANE 0(Usage is Sink device implementation-specific))"));
        }

        /// <summary>
        /// Computes and returns Payload Details for TRAINING_SCORE_LANE1
        /// </summary>
        public static void GET_TRAINING_SCORE_LANE1_REG_DETAILS()
        {
            // Same single-row output as lane 0, differing only in the lane number in the text. The
            // same holds for lanes 2 and 3 below.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TRAINING_SCORE_LANE 1(Usage is Sink device implementation-specific))"));
        }

        /// <summary>
        /// Computes and returns Payload Details for TRAINING_SCORE_LANE2
        /// </summary>
        public static void GET_TRAINING_SCORE_LANE2_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TRAINING_SCORE_LANE 2(Usage is Sink device implementation-specific))"));
        }

        /// <summary>
        /// Computes and returns Payload Details for TRAINING_SCORE_LANE3
        /// </summary>
        public static void GET_TRAINING_SCORE_LANE3_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TRAINING_SCORE_LANE 3(Usage is Sink device implementation-specific))"));
        }

        /// <summary>
        /// Computes and returns Payload Details for ADJUST_REQUEST_LANE2_3
        /// </summary>
        public static void GET_ADJUST_REQUEST_LANE2_3_REG_DETAILS()
        {
            // One byte covers two lanes. The low nibble is lane 2 and the high nibble is lane 3,
            // and within each nibble the lower two bits are voltage swing and the upper two are
            // pre-emphasis. Rows are added swing then pre-emphasis for lane 2, then the same for
            // lane 3.
            try
            { // Get Lane 2
                // For example, 0x4B (01001011) gives swing lane 2 = 11 and pre-emphasis lane 2 =
                // 10, then swing lane 3 = 00 and pre-emphasis lane 3 = 01.
                uint bits1To0 = (m_RegValues & (0x03u));
                switch (bits1To0)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 00 (VOLTAGE_SWING_LANE2(Level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 01 (VOLTAGE_SWING_LANE2(Level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 10 (VOLTAGE_SWING_LANE2(Level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 11 (VOLTAGE_SWING_LANE2(Level 3))"));
                        break;
                }

                #region BITS3TO2
                uint bits3To2 = (m_RegValues & (0x0Cu)) >> 2;
                switch (bits3To2)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 00 (PRE-EMPHASIS_LANE2(Level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 01 (PRE-EMPHASIS_LANE2(Level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 10 (PRE-EMPHASIS_LANE2(Level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 11 (PRE-EMPHASIS_LANE2(Level 3))"));
                        break;
                }
                #endregion BITS3TO2

                #region BITS5TO4
                // Lane 3 begins at bit 4, so its swing uses mask 0x30 with shift 4, mirroring lane
                // 2's use of bits 1:0.
                uint bits5To4 = (m_RegValues & (0x30u)) >> 4;
                switch (bits5To4)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 00 (VOLTAGE_SWING_LANE3(Level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 01 (VOLTAGE_SWING_LANE3(Level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 10 (VOLTAGE_SWING_LANE3(Level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 11 (VOLTAGE_SWING_LANE3(Level 3))"));
                        break;
                }
                #endregion BITS5TO4

                #region BITS7TO6
                // As with every 2-bit field here, the masked value lies between 0 and 3, so one of
                // the four cases always matches.
                uint bits7To6 = (m_RegValues & (0xC0u)) >> 6;
                switch (bits7To6)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 00 (PRE-EMPHASIS_LANE3(Level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 01 (PRE-EMPHASIS_LANE3(Level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 10 (PRE-EMPHASIS_LANE3(Level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 11 (PRE-EMPHASIS_LANE3(Level 3))"));
                        break;
                }
                #endregion BITS7TO6
            }
            catch (Exception ex)
            {
                // Only logging happens on failure, and rows for lane 2 may already be in the list.
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_ADJUST_REQUEST_LANE2_3_REG_DETAILS() - " + ex, DebLogIdentifierHost.DecodeAuxCh);
            }
        }

        /// <summary>
        /// Computes and returns Payload Details for ADJUST_REQUEST_LANE0_1
        /// </summary>
        public static void GET_ADJUST_REQUEST_LANE0_1_REG_DETAILS()
        {
            // Uses the same nibble layout as the LANE2_3 decoder, but for lanes 0 and 1. The low
            // nibble holds lane 0's swing and pre-emphasis, and the high nibble holds lane 1's.
            try
            {
                // Get Lane 0
                uint bits1To0 = (m_RegValues & (0x03u));
                switch (bits1To0)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 00 (VOLTAGE_SWING_LANE0(Level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 01 (VOLTAGE_SWING_LANE0(Level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 10 (VOLTAGE_SWING_LANE0(Level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 11 (VOLTAGE_SWING_LANE0(Level 3))"));
                        break;
                }

                #region BITS3TO2
                // Pre-emphasis for lane 0 sits directly above its swing. For example, 0x0C alone
                // gives swing "00" and pre-emphasis "11".
                uint bits3To2 = (m_RegValues & (0x0Cu)) >> 2;
                switch (bits3To2)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 00 (PRE-EMPHASIS_LANE0(Level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 01 (PRE-EMPHASIS_LANE0(Level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 10 (PRE-EMPHASIS_LANE0(Level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 11 (PRE-EMPHASIS_LANE0(Level 3))"));
                        break;
                }
                #endregion BITS3TO2

                #region BITS5TO4
                // Lane 1's swing field starts at bit 4. For example, 0x20 shifts to 2 and reads
                // "Level 2".
                uint bits5To4 = (m_RegValues & (0x30u)) >> 4;
                switch (bits5To4)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 00 (VOLTAGE_SWING_LANE1(Level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 01 (VOLTAGE_SWING_LANE1(Level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 10 (VOLTAGE_SWING_LANE1(Level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 :", " 11 (VOLTAGE_SWING_LANE1(Level 3))"));
                        break;
                }
                #endregion BITS5TO4

                #region BITS7TO6
                // Bits 7:6 give lane 1's pre-emphasis, which is the last row for this byte.
                uint bits7To6 = (m_RegValues & (0xC0u)) >> 6;
                switch (bits7To6)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 00 (PRE-EMPHASIS_LANE1(Level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 01 (PRE-EMPHASIS_LANE1(Level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 10 (PRE-EMPHASIS_LANE1(Level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 11 (PRE-EMPHASIS_LANE1(Level 3))"));
                        break;
                }
                #endregion BITS7TO6
            }
            catch (Exception ex)
            {
                // Exceptions are logged under this method's name on the AUX-channel log and not
                // rethrown.
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_ADJUST_REQUEST_LANE0_1_REG_DETAILS() - " + ex, DebLogIdentifierHost.DecodeAuxCh);
            }
        }

        /// <summary>
        /// Computes and returns Payload Details for SINK_STATUS_ESI
        /// </summary>
        public static void GET_SINK_STATUS_ESI_REG_DETAILS()
        {
            // Produces the same three rows as GET_SINK_STATUS_REG_DETAILS for the same byte: port
            // 0 status, port 1 status, then six reserved bits.
            try
            {
                // Each port flag is a single bit. A clear bit means out of synchronization and a
                // set bit means in synchronization.
                uint bit0 = (m_RegValues & (0x01u));

                if (bit0 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (RECEIVE_PORT_0_STATUS(SINK out of synchronization))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (RECEIVE_PORT_0_STATUS(SINK in synchronization))"));

                uint bit1 = (m_RegValues & (0x02u)) >> 1;

                if (bit1 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 (RECEIVE_PORT_1_STATUS(SINK out of synchronization))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 (RECEIVE_PORT_1_STATUS(SINK in synchronization))"));

                // Mask 0xFC with shift 2 keeps bits 7:2 as a 0 to 63 value, padded to six digits.
                // For example, 0x03 gives both ports in sync and "000000" for the reserved row.
                uint bits7To2 = (m_RegValues & (0xFCu)) >> 2;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 : ", Convert.ToString(bits7To2, 2).PadLeft(6, '0') + " (RESERVED)"));
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_SINK_STATUS_ESI_REG_DETAILS() - " + ex, DebLogIdentifierHost.DecodeAuxCh);
            }
        }

        /// <summary>
        /// Computes and returns Payload Details for SINK_STATUS
        /// </summary>
        public static void GET_SINK_STATUS_REG_DETAILS()
        {
            // Decodes bits 0 and 1 as per-port synchronization flags, then reports bits 7:2 as
            // reserved.
            try
            {
                uint bit0 = (m_RegValues & (0x01u));

                if (bit0 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (RECEIVE_PORT_0_STATUS(SINK out of synchronization))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (RECEIVE_PORT_0_STATUS(SINK in synchronization))"));

                uint bit1 = (m_RegValues & (0x02u)) >> 1;

                if (bit1 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 (RECEIVE_PORT_1_STATUS(SINK out of synchronization))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 (RECEIVE_PORT_1_STATUS(SINK in synchronization))"));

                // The 6-digit pad matches the six reserved bits. For example, 0x84 gives 0x84 >> 2
                // = 33, which prints as "100001".
                uint bits7To2 = (m_RegValues & (0xFCu)) >> 2;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 : ", Convert.ToString(bits7To2, 2).PadLeft(6, '0') + " (RESERVED)"));
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_SINK_STATUS_REG_DETAILS() - " + ex, DebLogIdentifierHost.DecodeAuxCh);
            }
        }

        /// <summary>
        /// Computes and returns Payload Details for LANE_ALIGN_STATUS_UPDATED_ESI
        /// </summary>
        public static void GET_LANE_ALIGN_STATUS_UPDATED_ESI_REG_DETAILS()
        {
            // The byte holds one flag in bit 0, five reserved bits in 5:1, and flags in bits 6 and
            // 7. Rows follow that bit order.
            try
            {
                #region BIT0
                uint bit0 = (m_RegValues & (0x01u));

                if (bit0 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (INTERLANE_ALIGN_DONE(Interlane Align not done))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (INTERLANE_ALIGN_DONE(Interlane align done))"));
                #endregion BIT0

                #region BITS5TO1
                // Mask 0x3E keeps bits 1 through 5. For example, 0xC1 (11000001) gives bit 0 = 1,
                // bits 5:1 = "00000", bit 6 = 1 and bit 7 = 1.
                uint bits5To1 = (m_RegValues & (0x3Eu)) >> 1;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:1 : ", Convert.ToString(bits5To1, 2).PadLeft(5, '0') + " (RESERVED)"));
                #endregion BITS5TO1

                #region BIT6
                uint bit6 = (m_RegValues & (0x40u)) >> 6;

                if (bit6 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 0 (DOWNSTREAM_PORT_STATUS_CHANGED(Connection status of downstream ports unchanged))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 1 (DOWNSTREAM_PORT_STATUS_CHANGED(Change in the connection status of one of the Downstream ports))"));
                #endregion BIT6

                #region BIT7
                // The shift of 7 moves the top bit down, so the result is 0 or 1.
                uint bit7 = (m_RegValues & (0x80u)) >> 7;

                if (bit7 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 0 (LINK_STATUS_UPDATED(Link status not updated))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 1 (LINK_STATUS_UPDATED(Link status updated and cleared after read))"));
                #endregion BIT7
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, leaving any rows already appended.
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_LANE_ALIGN_STATUS_UPDATED_REG_DETAILS() - " + ex, DebLogIdentifierHost.DecodeAuxCh);
            }
        }

        /// <summary>
        /// Computes and returns Payload Details for LANE_ALIGN_STATUS_UPDATED
        /// </summary>
        public static void GET_LANE_ALIGN_STATUS_UPDATED_REG_DETAILS()
        {
            // Gives the same four-row layout and texts as the ESI variant above for the same byte
            // value.
            try
            {
                #region BIT0
                uint bit0 = (m_RegValues & (0x01u));

                if (bit0 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (INTERLANE_ALIGN_DONE(Interlane Align not done))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (INTERLANE_ALIGN_DONE(Interlane align done))"));
                #endregion BIT0

                #region BITS5TO1
                // Five reserved bits are padded to five digits. For example, 0x3E shifts to 31 and
                // prints as "11111".
                uint bits5To1 = (m_RegValues & (0x3Eu)) >> 1;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:1 : ", Convert.ToString(bits5To1, 2).PadLeft(5, '0') + " (RESERVED)"));
                #endregion BITS5TO1

                #region BIT6
                uint bit6 = (m_RegValues & (0x40u)) >> 6;

                if (bit6 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 0 (DOWNSTREAM_PORT_STATUS_CHANGED(Connection status of downstream ports unchanged))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 1 (DOWNSTREAM_PORT_STATUS_CHANGED(Change in the connection status of one of the Downstream ports))"));
                #endregion BIT6

                #region BIT7
                // Bit 7 is the final row. For example, 0x80 gives "LINK_STATUS_UPDATED(Link status
                // updated and cleared after read)".
                uint bit7 = (m_RegValues & (0x80u)) >> 7;

                if (bit7 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 0 (LINK_STATUS_UPDATED(Link status not updated))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 1 (LINK_STATUS_UPDATED(Link status updated and cleared after read))"));
                #endregion BIT7
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_LANE_ALIGN_STATUS_UPDATED_REG_DETAILS() - " + ex, DebLogIdentifierHost.DecodeAuxCh);
            }
        }

        /// <summary>
        /// Computes and returns Payload Details for PAYLOAD_ALLOCATE_TIME_SLOT_COUNT
        /// </summary>
        public static void GET_PAYLOAD_ALLOCATE_TIME_SLOT_COUNT_REG_DETAILS()
        {
            // Splits the byte into a 6-bit count and two reserved bits. Because the count is shown
            // in binary rather than decimal, readers must convert it themselves.
            try
            {
                // Mask 0x3F limits the count to 0 to 63. For example, 0x25 gives 37, which prints
                // as "100101".
                uint bits5to0 = (m_RegValues & (0x3Fu));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:0 : ", Convert.ToString(bits5to0, 2).PadLeft(6, '0') + " (Time Slot Count of VC Payload Id in DPCD address 2C0h (R/W))"));
                // The reserved top two bits are printed padded to two digits. For example, 0xC0
                // gives "11".
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 : ", Convert.ToString((m_RegValues & 0xC0) >> 6, 2).PadLeft(2, '0') + " (RESERVED)"));
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_PAYLOAD_ALLOCATE_TIME_SLOT_COUNT_REG_DETAILS() - " + ex, DebLogIdentifierHost.DecodeAuxCh);
            }
        }

        /// <summary>
        /// Computes and returns Payload Details for PAYLOAD_ALLOCATE_START_TIME_SLOT
        /// </summary>
        public static void GET_PAYLOAD_ALLOCATE_START_TIME_SLOT_REG_DETAILS()
        {
            // Uses the same 6-bit plus 2-bit split as the time-slot count decoder, but the low
            // field is described as the starting slot.
            try
            {
                // For example, 0x01 gives "000001", meaning start slot 1, with "00" in the
                // reserved row.
                uint bits5To0 = (m_RegValues & (0x3Fu));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:0 : ", Convert.ToString(bits5To0, 2).PadLeft(6, '0') + " (Starting time slot of VC payload Id in DPCD address 2C0h)"));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 : ", Convert.ToString((m_RegValues & 0xC0) >> 6, 2).PadLeft(2, '0') + " (RESERVED)"));
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_PAYLOAD_ALLOCATE_START_TIME_SLOT_REG_DETAILS() - " + ex, DebLogIdentifierHost.DecodeAuxCh);
            }
        }

        /// <summary>
        /// Computes and returns Payload Details for PAYLOAD_ALLOCATE_SET
        /// </summary>
        public static void GET_PAYLOAD_ALLOCATE_SET_REG_DETAILS()
        {
            try
            {
                // Mask 0x7F gives a 7-bit id from 0 to 127, padded to seven digits. For example,
                // 0x85 (10000101) gives "0000101" and a reserved bit 7 of "1".
                uint bits6to0 = (m_RegValues & (0x7Fu));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 6:0 : ", Convert.ToString(bits6to0, 2).PadLeft(7, '0') + " (VC Payload Id to be allocated)"));
                // Bit 7 is a single digit, 0 or 1, so it needs no padding.
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", Convert.ToString((m_RegValues & 0x80) >> 7, 2) + " (RESERVED)"));
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_PAYLOAD_ALLOCATE_SET_DETAILS() - " + ex, DebLogIdentifierHost.DecodeAuxCh);
            }
        }

        /// <summary>
        /// Computes and returns Payload Details for BRANCH_DEVICE_CTRL
        /// </summary>
        public static void GET_BRANCH_DEVICE_CTRL_REG_DETAILS()
        {
            try
            {
                // Only bit 0 carries meaning. Its value selects which of the two notification-type
                // texts is added.
                uint bit0 = (m_RegValues & (0x01u));

                if (bit0 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (Plug/Unplug Event Notification Type(HPD Long Pulse used for upstream notification))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (Plug/Unplug Event Notification Type( IRQ_HPD used for upstream notification))"));

                // Mask 0xFE with shift 1 keeps the seven upper bits. For example, 0xFF prints
                // "1111111" in the reserved row.
                uint bits7to1 = (m_RegValues & (0xFEu)) >> 1;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString(bits7to1, 2).PadLeft(7, '0') + " (RESERVED)"));
            }
            catch (Exception ex)
            {
                // Logging is the only action on failure, and the bit-0 row may already be in the
                // list.
                m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GET_BRANCH_DEVICE_CTRL_REG_DETAILS() - " + ex, DebLogIdentifierHost.DecodeAuxCh);
            }
        }

        #endregion CLASS

    }
}
