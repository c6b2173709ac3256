/*
 * Turns DisplayPort configuration register bytes into readable bit-field rows. Each public static
 * method reads the shared byte m_RegValues, or for the supported link rates table the byte list
 * m_PayloadList. It splits the value with masks and shifts and appends one BitsDiscription
 * label/text pair per field to the shared m_PayloadDetailsList. Several decoders choose their
 * layout from m_DPCDVersion, which only GET_DPCD_REV_REG_DETAILS assigns, so the revision byte
 * must be decoded first for those branches to match the device. Most methods catch exceptions and
 * pass them to m_Host's debug logger, keeping any rows already appended.
 */
using System;
using System.Collections.Generic;
using AppFrameWork;
using DPDecoder;
using PelvoTec;
using SelvaDex;

namespace NorveVo.DP_Aux_Decode
{
    public static partial class DP_ConfigRegMapping
    {


        //Link configuration Field
        public static void GET_TRAINING_LANE2_SET_REG_DETAILS()
        {
            // Fields are decoded from the same byte in ascending bit order, so rows appear lowest
            // bits first. For 0x1A the rows read swing level 2, max swing not reached,
            // pre-emphasis level 3, max pre-emphasis not reached, and reserved 00.
            try
            {
                // Masking with 0x03 limits the value to 0–3, so the four cases cover every input
                // and the default branch is never taken.
                uint Bits1_0 = (uint)(m_RegValues & 0x03);
                switch (Bits1_0)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 00 ((Lane2)VOLTAGE SWING SET(Voltage swing level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 01 ((Lane2)VOLTAGE SWING SET(Voltage swing level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 10 ((Lane2)VOLTAGE SWING SET(Voltage swing level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 11 ((Lane2)VOLTAGE SWING SET(Voltage swing level 3))"));
                        break;
                    default:
                        break;
                }


                // Masking and then shifting brings the single bit down to 0 or 1, so it can be
                // tested against zero.
                uint Bit2 = (uint)((m_RegValues & 0x04) >> 2);

                if (Bit2 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 0 ((Lane2)MAX_SWING_NOT_REACHED)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 1 ((Lane2)MAX_SWING_REACHED)"));

                // 0x18 selects bits 4 and 3, and shifting by 3 yields 0–3; for example, 0x08 gives
                // 1, which is pre-emphasis level 1.
                uint Bits4_3 = (uint)((m_RegValues & 0x18) >> 3);
                switch (Bits4_3)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 00 ((Lane2)PRE-EMPHASIS_SET(Pre-emphasis level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 01 ((Lane2)PRE-EMPHASIS_SET(Pre-emphasis level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 10 ((Lane2)PRE-EMPHASIS_SET(Pre-emphasis level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 11 ((Lane2)PRE-EMPHASIS_SET(Pre-emphasis level 3))"));
                        break;
                    default:
                        break;
                }

                // Bit 5 is the only input that chooses between the reached and not-reached
                // pre-emphasis rows; the level in bits 4:3 plays no part in it.
                uint Bit5 = (uint)((m_RegValues & 0x20) >> 5);
                if (Bit5 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 0 ((Lane2)MAX_PRE-EMPHASIS_NOT_REACHED))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 1 ((Lane2)MAX_PRE-EMPHASIS_REACHED)"));

                // The reserved pair is printed as raw binary, padded to two digits so that a value
                // of 1 shows as 01 rather than 1.
                uint Bits7_6 = (uint)((m_RegValues & 0xC0) >> 6);
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", Convert.ToString(Bits7_6, 2).PadLeft(2, '0') + "((Lane2)RESERVED)"));

            }
            catch (Exception ex)
            {
                // Rows added before an exception stay in the list. The error is only logged, so
                // the caller gets a partial decode with no failure signalled.
                m_Host.WriteToDebugLogger(DebugModeType.ERROR, "DP_ConfigRegMapping : GET_TRAINING_LANE2_SET_REG_DETAILS() - " + ex, DebLogIdentifierHost.DP_Decoder);

            }

        }
        /// <summary>
        /// Uses the same masks, shifts and row order as the Lane2 decoder, and only the lane name
        /// in the text differs. The two therefore produce parallel row lists for the same byte.
        /// </summary>
        public static void GET_TRAINING_LANE3_SET_REG_DETAILS()
        {
            try
            {
                uint Bits1_0 = (uint)(m_RegValues & 0x03);
                switch (Bits1_0)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 00 ((Lane3)VOLTAGE SWING SET(Voltage swing level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 01 ((Lane3)VOLTAGE SWING SET(Voltage swing level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 10 ((Lane3)VOLTAGE SWING SET(Voltage swing level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 11 ((Lane3)VOLTAGE SWING SET(Voltage swing level 3))"));
                        break;
                    default:
                        break;
                }


                uint Bit2 = (uint)((m_RegValues & 0x04) >> 2);

                if (Bit2 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 0 ((Lane3)MAX_SWING_NOT_REACHED)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 1 ((Lane3)MAX_SWING_REACHED)"));

                uint Bits4_3 = (uint)((m_RegValues & 0x18) >> 3);
                switch (Bits4_3)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 00 ((Lane3)PRE-EMPHASIS_SET(Pre-emphasis level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 01 ((Lane3)PRE-EMPHASIS_SET(Pre-emphasis level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 10 ((Lane3)PRE-EMPHASIS_SET(Pre-emphasis level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 11 ((Lane3)PRE-EMPHASIS_SET(Pre-emphasis level 3))"));
                        break;
                    default:
                        break;
                }

                uint Bit5 = (uint)((m_RegValues & 0x20) >> 5);
                if (Bit5 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 0 ((Lane3)MAX_PRE-EMPHASIS_NOT_REACHED))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 1 ((Lane3)MAX_PRE-EMPHASIS_REACHED)"));

                uint Bits7_6 = (uint)((m_RegValues & 0xC0) >> 6);
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", Convert.ToString(Bits7_6, 2).PadLeft(2, '0') + "((Lane3)RESERVED)"));
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.ERROR, "DP_ConfigRegMapping : GET_TRAINING_LANE3_SET_REG_DETAILS() - " + ex, DebLogIdentifierHost.DP_Decoder);

            }
        }
        /// <summary>
        /// Output depends on m_DPCDVersion. Bits 3:2 produce a row only for 1.1 or 1.2. Bits 7:6
        /// are read as reserved under 1.0 but as a symbol error count selection under any other
        /// value, including one the revision decoder never set.
        /// </summary>
        public static void GET_TRAINING_PATTERN_SET_REG_DETAILS()
        {
            try
            {
                // Example: 0x21 gives Training Pattern 1 in bits 1:0 and, further down, scrambling
                // disabled in bit 5.
                uint Bits1_0 = (uint)(m_RegValues & 0x03);
                switch (Bits1_0)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 00 (Link Training Pattern Selection(Training In Progress(or disabled))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 01 (Link Training Pattern Selection(Training Pattern 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 10 (Link Training Pattern Selection(Training Pattern 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 11 (Link Training Pattern Selection(Training Pattern 3))"));
                        break;
                    default:
                        break;
                }

                // This is computed before the version check so both branches can share it. When
                // m_DPCDVersion is neither 1.1 nor 1.2, no Bits 3:2 row is added, which leaves the
                // list one row shorter.
                uint Bits3_2 = (uint)((m_RegValues & 0x0C) >> 2);
                // Under 1.1, bits 3:2 select the link quality test pattern; 0x08 gives 10, the
                // symbol error rate measurement pattern.
                if (m_DPCDVersion == 1.1)
                {
                    switch (Bits3_2)
                    {
                        case 0x00:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 00 (LINK_QUAL_PATTERN_SET(Link quality test pattern not transmitted))"));
                            break;
                        case 0x01:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 01 (LINK_QUAL_PATTERN_SET(D10.2 test pattern (unscrambled) transmitted))"));
                            break;
                        case 0x02:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 10 (LINK_QUAL_PATTERN_SET(Symbol Error Rate measurement pattern transmitted))"));
                            break;
                        case 0x03:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 :", " 11 (LINK_QUAL_PATTERN_SET(PRBS7 transmitted))"));
                            break;
                        default:
                            break;
                    }

                }
                else if (m_DPCDVersion == 1.2)
                {
                    // Under 1.2 the same two bits are printed raw as reserved, so 0x0C shows 11.
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:2 : ", Convert.ToString(Bits3_2, 2).PadLeft(2, '0') + " (Reserved)"));
                }

                // The three upper fields are extracted together before any row is added, so their
                // rows follow the 3:2 row in ascending bit order.
                uint Bit4 = (uint)((m_RegValues & 0x10) >> 4);
                uint Bit5 = (uint)((m_RegValues & 0x20) >> 5);
                uint Bits7_6 = (uint)((m_RegValues & 0xC0) >> 6);

                if (Bit4 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", " 0 (Recovered clock output from a test pad of DisplayPort RX not enabled)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", " 1 (Recovered clock output from a test pad of DisplayPort RX enabled)"));

                if (Bit5 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 0 (DP transmitter scrambles data symbols before transmission)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 1 (DP transmitter disables scrambler and transmits all symbols without scrambling)"));

                // For 0x40 under a version other than 1.0, bits 7:6 equal 01 and select
                // disparity-error counting. Under 1.0 the same byte prints 01 as reserved.
                if (m_DPCDVersion == 1.0)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 : ", Convert.ToString(Bits7_6, 2).PadLeft(2, '0') + " (RESERVED)"));
                }
                else
                {
                    switch (Bits7_6)
                    {
                        case 0x00:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 00 (SYMBOL ERROR COUNT SEL(Disparity error and Illegal Symbol error))"));
                            break;
                        case 0x01:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 01 (SYMBOL ERROR COUNT SEL(Disparity error))"));
                            break;
                        case 0x02:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 10 (SYMBOL ERROR COUNT SEL(Illegal symbol error))"));
                            break;
                        case 0x03:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 11 (SYMBOL ERROR COUNT SEL(RESERVED))"));
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.ERROR, "DP_ConfigRegMapping : GET_TRAINING_PATTERN_SET_REG_DETAILS() - " + ex, DebLogIdentifierHost.DP_Decoder);

            }
        }
        /// <summary>
        /// Example: 0x05 sets bits 0 and 2. The rows say the RX Capability field must be read, the
        /// Link Status field need not be, and the Stream Status must be re-checked, followed by
        /// reserved 00000.
        /// </summary>
        public static void GET_LINK_SERVICE_IRQ_VECTOR_ESI0_REG_DETAILS()
        {
            try
            {
                uint Bit0 = (uint)(m_RegValues & 0x01);
                uint Bit1 = (uint)((m_RegValues & 0x02) >> 1);
                uint Bit2 = (uint)((m_RegValues & 0x04) >> 2);


                if (Bit0 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", " 0 (RX_CAP_CHANGED(Upstream device does not have to read RX Capability field))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", " 1 (RX_CAP_CHANGED(Upstream device must read RX Capability field))"));

                if (Bit1 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", " 0 (LINK_STATUS_CHANGED(Upstream device does not have to read Link Status field))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", " 1 (LINK_STATUS_CHANGED(Upstream device must read Link Status field))"));

                if (Bit2 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", " 0 (STREAM_STATUS_CHANGED(Source does not have to re-check the Stream Status))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", " 1 (STREAM_STATUS_CHANGED(Source must re-check the Stream Status))"));

                //Reserved
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:3 : ", Convert.ToString((m_RegValues & 0xF8) >> 3, 2).PadLeft(5, '0') + " (RESERVED)"));



            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.ERROR, "DP_ConfigRegMapping : GET_LINK_SERVICE_IRQ_VECTOR_ESI0_REG_DETAILS() - " + ex, DebLogIdentifierHost.DP_Decoder);

            }
        }
        /// <summary>
        /// The whole byte is a link rate code. Only 0x06, 0x0A and 0x14 are accepted, each scaled
        /// by 0.27 Gbps, so 0x0A prints about 2.7 and 0x14 about 5.4. The double product is
        /// formatted with ToString, so its digits and decimal separator follow the current culture.
        /// </summary>
        public static void GET_LINK_BW_SET_REG_DETAILS()
        {
            try
            {
                // No mask is applied because all eight bits form the code; m_RegValues assigns to
                // a byte without a cast, which shows it is itself a byte.
                byte LinkRate = m_RegValues;
                switch (LinkRate)
                {
                    case 0x06:
                    case 0x0A:
                    case 0x14:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(LinkRate, 2).PadLeft(8, '0') + " (Main Lane Bandwidth =" + (LinkRate * 0.27).ToString() + " Gbps)"));
                        break;
                    default:
                        // Any other code, including zero, lands here and is reported as invalid
                        // rather than converted to a bandwidth.
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(LinkRate, 2).PadLeft(8, '0') + " (Invalid Speed for DPCD Ver 1)"));
                        break;
                }
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.ERROR, "DP_ConfigRegMapping : GET_LINK_BW_SET_REG_DETAILS() - " + ex, DebLogIdentifierHost.DP_Decoder);

            }
        }
        /// <summary>
        /// Under DPCD 1.0 the lane field is checked against 1, 2 and 4 and bits 7:5 get a reserved
        /// row. Other versions print the count without validation. The Bits 6:5 and Bit 7 rows
        /// follow in every version, so under 1.0 bits 5 to 7 are each reported twice.
        /// </summary>
        public static void GET_LANE_COUNT_SET_REG_DETAILS()
        {

            try
            {

                // 0x1F keeps five bits, so values run from 0 to 31; 0x84 gives 4.
                uint Bits4_0 = (uint)(m_RegValues & 0x1F);
                if (m_DPCDVersion == 1.0)
                {
                    switch (Bits4_0)
                    {
                        case 0x01:
                        case 0x02:
                        case 0x04:
                            // PadLeft(4) only adds digits and never truncates, so a count of 16 or
                            // more prints five binary digits.
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(Bits4_0, 2).PadLeft(4, '0') + " (Lane Count(" + Bits4_0.ToString() + "Lanes)"));
                            break;
                        default:
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(Bits4_0, 2).PadLeft(4, '0') + " (Invalid Lane Count"));
                            break;
                    }

                    // Unlike the other raw rows this one is not padded, so a zero value prints as
                    // a single 0.
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 :", Convert.ToString((m_RegValues & 0xE0) >> 5, 2) + " (RESERVED)"));
                }
                else
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(Bits4_0, 2).PadLeft(4, '0') + " (Lane Count(" + Bits4_0.ToString() + "Lanes)"));
                }

                // Masking with 0x60 and shifting by 5 yields 0–3, printed as two reserved digits.
                uint Bits6_5 = (uint)((m_RegValues & 0x60) >> 5);
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 6:5 : ", Convert.ToString(Bits6_5, 2).PadLeft(2, '0') + " (RESERVED)"));

                // Bit 7 is masked but not shifted, giving 0 or 0x80, and only the zero test is
                // applied. For 0x84 it is 0x80, so enhanced framing is reported as enabled.
                uint Bit7 = (uint)(m_RegValues & 0x80);
                if (Bit7 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", " 0 (Enhanced Framing symbol sequence is not enabled)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", " 1 (Enhanced Framing symbol sequence for BS, SR, CPBS, and CPSRis enabled)"));


            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.ERROR, "DP_ConfigRegMapping : GET_LANE_COUNT_SET_REG_DETAILS() - " + ex, DebLogIdentifierHost.DP_Decoder);

            }
        }
        /// <summary>
        /// Bits 5:0 hold the count (0–63), shown in binary and decimal; bit 6 is CP_READY and bit 7
        /// is printed as one digit. For example, 0x41 yields count 1, all sinks CP-capable, and bit
        /// 7 as 0.
        /// </summary>
        public static void GET_SINK_COUNT_REG_DETAILS()
        {

            try
            {
                uint Bits5_0 = (uint)(m_RegValues & 0x3F);
                uint Bit6 = (uint)((m_RegValues & 0x40) >> 6);
                uint Bit7 = (uint)((m_RegValues & 0x80) >> 7);

                m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:0 : ", Convert.ToString(Bits5_0, 2).PadLeft(6, '0') + " (Sink Count " + Bits5_0.ToString() + ")"));

                if (Bit6 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 0 (CP_READY(All Sink Devices are not CP-Capable))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 1 (CP_READY(All Sink Devices are CP-Capable))"));

                // Converting a 0 or 1 value to base 2 gives a single digit, so no padding is
                // needed here.
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :  ", Convert.ToString(Bit7, 2) + " (Sink Count)"));
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.ERROR, "DP_ConfigRegMapping : GET_SINK_COUNT_REG_DETAILS() - " + ex, DebLogIdentifierHost.DP_Decoder);

            }
        }
        /// <summary>
        /// The version picks the layout. Under 1.0 the whole byte is shown as reserved and nothing
        /// else is added. 0.0 or 1.1 decode a two-bit power state, and any other value decodes
        /// three bits. Bits 7:5 are decoded after the power state in every case except 1.0.
        /// </summary>
        public static void GET_SET_POWER_SET_DP_PWR_VOLTAGE_REG_DETAILS()
        {
            try
            {
                {
                    if (m_DPCDVersion == 1.0)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (RESERVED)"));
                    else
                    {
                        // 0.0 is grouped with 1.1 and takes the two-bit power-state layout, while
                        // 1.2 and any other value fall through to the three-bit layout below.
                        if (m_DPCDVersion == 0.0 || m_DPCDVersion == 1.1)
                        {
                            uint Bits1_0 = (uint)(m_RegValues & 0x03);
                            switch (Bits1_0)
                            {
                                case 0x00:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 00 (SET_POWER_STATE(RESERVED))"));
                                    break;
                                case 0x01:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 01 (SET_POWER_STATE(Set All Sinks to D0(Normal Operation Mode)))"));
                                    break;
                                case 0x02:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 10 (SET_POWER_STATE(Set All Sinks to D3(Power Operation Mode)))"));
                                    break;
                                case 0x03:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 11 (SET_POWER_STATE (RESERVED))"));
                                    break;
                            }
                        }
                        else
                        {
                            // Three bits give 0–7, and every value has a case, so the default
                            // branch is never reached. For example, 0x05 selects the main-link
                            // power-down state.
                            uint Bits2_0 = (uint)(m_RegValues & 0x07);
                            switch (Bits2_0)
                            {
                                case 0:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 000 (SET_POWER_STATE (RESERVED))"));
                                    break;
                                case 1:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 001 (SET_POWER_STATE9(Set All Sinks to D0(Normal Operation Mode)))"));
                                    break;
                                case 2:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 010 (SET_POWER_STATE(Set All Sinks to D3(Power Operation Mode)))"));
                                    break;
                                case 3:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 011 (SET_POWER_STATE(RESERVED))"));
                                    break;
                                case 4:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 100 (SET_POWER_STATE(RESERVED))"));
                                    break;
                                case 5:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 101 (SET_POWER_STATE(Set Main Link for All Sinks to D3(Power Down Mode)))"));
                                    break;
                                case 6:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 110 (SET_POWER_STATE(RESERVED))"));
                                    break;
                                case 7:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 :", " 111 (SET_POWER_STATE(RESERVED))"));
                                    break;
                                default:
                                    break;
                            }

                        }

                        uint Bits7_5 = (uint)((m_RegValues & 0xE0) >> 5);

                        // When bits 7:5 are all zero, a single 3.3V row replaces the three per-bit
                        // rows. For example, 0x21 under version 1.2 yields power state D0, then 5V
                        // set, bit 6 NA and bit 7 NA.
                        if (Bits7_5 == 0x00)
                        {
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 : ", " 000 (Set DP_PWR pin of the DP connector of downstream device to 3.3V)"));
                        }
                        else
                        {
                            // Each bit is tested on its own, so several voltage rows can read as
                            // set at once; for example, 0x60 marks both 5V and 12V.
                            uint Bit5 = (uint)((m_RegValues & 0x20) >> 5);
                            if (Bit5 == 0x00)
                                m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 0 (NA)"));
                            else
                                m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 1 (SET_DN_DEVICE_DP_PWR_5V(Set DP_PWR pin of the DP connector of downstream device to 5V))"));

                            uint Bit6 = (uint)((m_RegValues & 0x40) >> 6);
                            if (Bit6 == 0x00)
                                m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 0  (NA)"));
                            else
                                m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 1 (SET_DN_DEVICE_DP_PWR_12v(Set DP_PWR pin of the DP connector of downstream device to 12V))"));

                            uint Bit7 = (uint)((m_RegValues & 0x80) >> 7);
                            if (Bit7 == 0x00)
                                m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 0 (NA)"));
                            else
                                m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 1 (SET_DN_DEVICE_DP_PWR_18V(Set DP_PWR pin of the DP connector of downstream device to 18V))"));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.ERROR, "DP_ConfigRegMapping : GET_SET_POWER_SET_DP_PWR_VOLTAGE_REG_DETAILS() - " + ex, DebLogIdentifierHost.DP_Decoder);

            }
        }

        /// <summary>
        /// Besides adding rows, this sets the shared m_DPCDVersion that other decoders branch on,
        /// so it must run before them. Only 0x10, 0x11 and 0x12 are recognised. Any other byte
        /// prints Rev Unknow and leaves m_DPCDVersion holding its previous value.
        /// </summary>
        public static void GET_DPCD_REV_REG_DETAILS()
        {
            try
            {
                uint Bits3_0 = (uint)(m_RegValues & 0x0F);
                // Because m_RegValues is a byte, shifting right by four leaves just the upper
                // nibble without a mask; 0x12 gives 1 for bits 7:4 and 2 for bits 3:0.
                uint Bits7_4 = (uint)(m_RegValues >> 4);

                string stdVersion = "";
                if (m_RegValues == 0x10)
                {
                    stdVersion = "Rev 1.0";
                    m_DPCDVersion = 1.0;
                }
                else if (m_RegValues == 0x11)
                {
                    stdVersion = "Rev 1.1";
                    m_DPCDVersion = 1.1;
                }
                else if (m_RegValues == 0x12)
                {
                    stdVersion = "Rev 1.2";
                    m_DPCDVersion = 1.2;
                }
                else
                {
                    stdVersion = "Rev Unknow";
                }

                // The minor row shows the low nibble in decimal. The major row carries the
                // revision text chosen from the whole byte, not from the nibble alone.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(Bits3_0, 2).PadLeft(4, '0') + " (DPCD Minor Version : " + Bits3_0.ToString() + " )"));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(Bits7_4, 2).PadLeft(4, '0') + " (DPCD Major Version : " + stdVersion + " )"));
            }
            catch (Exception ex)
            {

                m_Host.WriteToDebugLogger(DebugModeType.ERROR, "DP_ConfigRegMapping : GET_DPCD_REV_REG_DETAILS() - " + ex, DebLogIdentifierHost.DP_Decoder);
            }
        }
        /// <summary>
        /// There is no try block, so an exception here reaches the caller. The whole byte is
        /// printed as eight binary digits, for example 0x05 as 00000101.
        /// </summary>
        public static void GET_RESERVED_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (RESERVED)"));
        }
        /// <summary>
        /// Bits 3:0 and 6:5 are printed raw as reserved, and only bit 4 (downspread) and bit 7 (MSA
        /// timing ignore) are interpreted. For example, 0x90 gives reserved 0000, downspread on,
        /// reserved 00, and MSA parameters may be invalid.
        /// </summary>
        public static void GET_DOWNSPREAD_CTRL_REG_DETAILS()
        {
            try
            {
                uint Bits3_0 = (uint)(m_RegValues & 0x0F);
                uint Bit4 = (uint)((m_RegValues & 0x10) >> 4);
                uint Bits6_5 = (uint)((m_RegValues & 0x60) >> 5);
                uint Bit7 = (uint)((m_RegValues & 0x80) >> 7);

                m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(Bits3_0, 2).PadLeft(4, '0') + " (RESERVED)"));

                if (Bit4 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", " 0 (SPREAD_AMP(Main link signal is not downspread))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", " 1 (SPREAD_AMP(Main link signal is downspread bt equal to ot less han 0.5 % with mdoulation frequency in range 30-33Khz))"));

                m_PayloadDetailsList.Add(new BitsDiscription("Bits 6:5 : ", Convert.ToString(Bits6_5, 2).PadLeft(2, '0') + " (RESERVED)"));

                if (Bit7 == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", " 0 (MSA_TIMING_PAR_IGNORE_EN(Source will send valid data for MSA timing parameters))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", " 1 (MSA_TIMING_PAR_IGNORE_EN(Source may send invalid data for MSA timing parameters))"));
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.ERROR, "DP_ConfigRegMapping : GET_DOWNSPREAD_CTRL_REG_DETAILS() - " + ex, DebLogIdentifierHost.DP_Decoder);

            }
        }
        /// <summary>
        /// Reads eight 16-bit entries from bytes 0–15 of m_PayloadList instead of m_RegValues. It
        /// advances m_RegisterAddress by 2 per entry, 16 in total, and has no try block, so any
        /// exception from indexing reaches the caller.
        /// </summary>
        public static void GET_SUPPORTED_LINK_RATES_REG_DETAILS()
        {

            bool IsZero = false;
            for (int i = 0; i < 16; i += 2)
            {
                // The odd index holds the high byte, so each pair is stored low byte first.
                byte WordH = m_PayloadList[i + 1];
                byte WordL = m_PayloadList[i];

                // Only the first entry with a zero high byte is flagged invalid, printed as two
                // separate byte rows. IsZero then stays true, so any later entry with a zero high
                // byte takes the else branch and is printed as a rate.
                if (WordH == 0x00 & IsZero == false)
                {
                    IsZero = true;
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(WordH, 2).PadLeft(8, '0') + " (Invalid Link Rates)"));
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(WordL, 2).PadLeft(8, '0') + " (Invalid Link Rates)"));
                }
                else
                {
                    // Widening to int before the shift keeps the high byte. For WordH 0x0A and
                    // WordL 0x8C the value is 2700, printed as 540000 kHz because each unit counts
                    // 200 kHz.
                    int common = WordH;
                    common = (common << 8) | WordL;

                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 15:0 : ", Convert.ToString(common, 2).PadLeft(16, '0') + " " + (common * 200).ToString() + "kHz (Per Lane Link Rate)"));
                }

                // The address advances for flagged entries too, so it stays in step with the table
                // position.
                m_RegisterAddress += 2;
            }
        }
        /// <summary>
        /// Bit 0 is the ALPM support flag, and bits 7:1 are shown as a seven-digit reserved value;
        /// 0x03 gives supported and 0000001.
        /// </summary>
        public static void GET_RECEIVER_ADVANCED_LINK_POWER_MANAGEMENT_CAPABILITIES_REG_DETAILS()
        {
            uint Bit0 = (uint)(m_RegValues & 0x1);
            if (Bit0 == 0x00)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (Receiver does not support ALPM)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (Receiver supports ALPM)"));

            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString((m_RegValues & 0xFE) >> 1, 2).PadLeft(7, '0') + " (RESERVED)"));
        }

        /// <summary>
        /// Has the same single-flag layout as the ALPM decoder, with bit 0 reporting AUX_FRAME_SYNC
        /// support. Neither method catches exceptions.
        /// </summary>
        public static void GET_SINK_DEVICE_AUX_FRAME_SYNC_CAPABILITY_REG_DETAILS()
        {
            uint Bit0 = (uint)(m_RegValues & 0x1);
            if (Bit0 == 0x00)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (AUX_FRAME_SYNC is not supported)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (AUX_FRAME_SYNC is supported)"));

            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString((m_RegValues & 0xFE) >> 1, 2).PadLeft(7, '0') + " (RESERVED)"));
        }
        /// <summary>
        /// Bits 0 and 7 are flags and bits 6:1 are reserved. For example, 0x81 reports
        /// decompression supported, reserved 000000, and YCbCr decompression supported.
        /// </summary>
        public static void GET_EDP_COMPRESSION_ALGORITHM_REVISION_REG_DETAILS()
        {
            uint Bit0 = (uint)(m_RegValues & 0x1);
            uint Bit7 = (uint)((m_RegValues & 0x80) >> 7);

            if (Bit0 == 0x00)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (Decompression is not supported)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (Decompression is supported)"));

            // 0x7E covers bits 1 to 6, and shifting by one gives a 0–63 value that is padded to
            // six digits.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 6:1 : ", Convert.ToString((m_RegValues & 0x7E) >> 1, 2).PadLeft(6, '0') + " (RESERVED)"));

            if (Bit7 == 0x00)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", "0 (Receiver does not supports decompression for YCbCr color space)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", "1 (Receiver supports decompression for YCbCr color space)"));

        }

    }
}
