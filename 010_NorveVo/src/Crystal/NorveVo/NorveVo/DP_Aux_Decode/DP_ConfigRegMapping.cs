/*
 * Turns one DisplayPort configuration register value, taken from the shared static field
 * m_RegValues, into readable per-field rows appended to the shared list m_PayloadDetailsList. Each
 * method masks and shifts bit fields out of m_RegValues, picks a text for each field, and adds a
 * BitsDiscription pairing a bit-range label with the binary value and its meaning, in ascending
 * bit order. Callers must set m_RegValues, and m_DPCDVersion or m_eDPFlag where a decoder reads
 * them, before the call; no method clears the list or returns a value. Exceptions are logged
 * through m_Host and swallowed, leaving rows already added in place.
 */
using System;
using System.Collections.Generic;
using AppFrameWork;

namespace NorveVo.DP_Aux_Decode
{
    public static partial class DP_ConfigRegMapping
    {
        #region From PD Lib
        #endregion
        #region To Fetch Link Config Reg Details
        /// <summary>
        /// Decodes the max-lane-count byte, whose layout depends on m_DPCDVersion. Exactly 1.1
        /// gives a checked lane count, reserved bits 6:5 and enhanced framing in bit 7. Exactly 1.0
        /// shows the raw count and bits 7:5 as one reserved field. Any other version shows the raw
        /// count, reserved bit 5, TPS3 support in bit 6 and enhanced framing in bit 7. Two to four
        /// rows are added depending on the path.
        /// </summary>
        public static void GET_MAX_LANE_COUNT_REG_DETAILS()
        {
            try
            {
                 // The low five bits hold the lane count; for 0x84 this yields 4, which
                 // Convert.ToString(4, 2).PadLeft(5, '0') renders as "00100".
                 uint lnCntRegVal = m_RegValues & 0x1Fu;

                 // The comparison is exact equality on the version value, so only a value equal to
                 // 1.1 takes this branch; every other value, including 1.0, falls to the else
                 // path.
                 if (m_DPCDVersion == 1.1)
                    {
                        // Only 1, 2 and 4 are named lane counts here; any other five-bit value,
                        // including 0 and 3, gets the INVALID text while still showing its binary
                        // form.
                        switch (lnCntRegVal)
                        {
                            case 1:m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(lnCntRegVal, 2).PadLeft(5, '0') + " (Max Lane Count(1 Lane))"));
                                break;
                            case 2:m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(lnCntRegVal, 2).PadLeft(5, '0') + " (Max Lane Count(2 Lane))"));
                                break;
                            case 4:m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(lnCntRegVal, 2).PadLeft(5, '0') + " (Max Lane Count(4 Lane))"));
                                break;
                            default:m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(lnCntRegVal, 2).PadLeft(5, '0') + " (Max Lane Count(INVALID))"));
                                break;
                        }
                        // Mask 0x60 isolates bits 6:5 and the shift brings them down, so a
                        // register of 0x60 gives 3 and the row shows "11"; the value is shown as
                        // read, not checked against the all-zeros text.
                        uint lnCntReservedregVal = (m_RegValues & 0x60u) >> 5;
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 6:5 : ", Convert.ToString(lnCntReservedregVal, 2).PadLeft(2, '0') + " (RESERVED(All 0's))"));
             
                        //DPCD Ver. 1.1 Register with  Enhanced framing capable
                        uint lnCntEF_CapableRegVal = (m_RegValues & 0x80u) >> 7;

                        // Bit 7 picks between the two enhanced-framing texts; here the binary
                        // digit is part of the fixed text rather than formatted from the value.
                        if (lnCntEF_CapableRegVal == 0x00)
                            m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", " 0 (ENHANCED_FRAME_CAP(Enhanced Framing symbol sequence for BS, SR, CPBS, and CPSR is not supported))"));
                        else
                            m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", " 1 (ENHANCED_FRAME_CAP(Enhanced Framing symbol sequence for BS, SR, CPBS, and CPSR is supported))"));
                    }
                    else
                    {
                        // Outside version 1.1 the lane count is printed as its decimal value with
                        // no validity check, so a count of 3 reads "00011 (Max Lane Count(3
                        // Lane))".
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(lnCntRegVal, 2).PadLeft(5, '0') + " (Max Lane Count(" + lnCntRegVal + " Lane))"));
                        // Version 1.0 treats the top three bits as one reserved field and returns
                        // early, so the TPS3 and enhanced-framing rows below are never added for
                        // it.
                        if (m_DPCDVersion == 1.0)
                        {
                            //Bits 5,6,7 are reserved so no need to take them separately
                            uint lnCntreservedregVal = (m_RegValues & 0xE0u) >> 5;
                            // For 0xA4 the field (0xA4 & 0xE0) >> 5 is 5, shown as "101" after
                            // padding to three digits.
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 : ", Convert.ToString(lnCntreservedregVal, 2).PadLeft(3, '0') + " (RESERVED(All 0's))"));
                            // Leaves the method straight from the try block; nothing after this
                            // point runs for version 1.0.
                            return;
                        }
                        //Other DPCD versions: Register with TPS-3 pattern support
                        uint lnCntTPS_3_SuptRegVal = (m_RegValues & 0x40u) >> 6;
                        //Bit 5 is reserve bit
                        uint lnCntreservedBit5RegVal = (m_RegValues & 0x20u) >> 5;
                        // Bit 5 is added before bits 6 and 7 so the rows stay in ascending bit
                        // order, even though bit 6 was extracted first; a single digit needs no
                        // padding.
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", Convert.ToString(lnCntreservedBit5RegVal, 2) + " (RESERVED)"));
                        // Example: for 0xC2 under a version such as 1.2, the lane count is 2, bit
                        // 5 is 0, bit 6 is 1 (TPS3 supported) and bit 7 is 1 (enhanced framing
                        // supported).
                        if (lnCntTPS_3_SuptRegVal == 0x00)
                            m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 : ", Convert.ToString(lnCntTPS_3_SuptRegVal, 2) + " (TPS3 is not supported)"));
                        else
                            m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 : ", Convert.ToString(lnCntTPS_3_SuptRegVal, 2) + " (TPS3 is supported)"));
                        //Other DPCD versions: Register with Enhanced framing capable
                        uint lnCntEF_CapableRegVal = (m_RegValues & 0x80u) >> 7;
                        // Same enhanced-framing test as the 1.1 branch, but the digit here comes
                        // from Convert.ToString rather than being fixed in the text.
                        if (lnCntEF_CapableRegVal == 0x00)
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7 : ", Convert.ToString(lnCntEF_CapableRegVal, 2) + " (ENHANCED_FRAME_CAP(Enhanced Framing symbol sequence for BS, SR, CPBS, and CPSR is not supported))"));
                        else
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7 : ", Convert.ToString(lnCntEF_CapableRegVal, 2) + " (ENHANCED_FRAME_CAP(Enhanced Framing symbol sequence for BS, SR, CPBS, and CPSR is supported))"));
                    }                 
                    
            }
            catch (Exception ex)
            {
                // Logs the exception in stack-trace mode and swallows it; rows already appended
                // stay in m_PayloadDetailsList, so a caller may see a partial decode.
                m_Host.WriteToDebugLogger(DebugModeType.ErrorWithStackTrace, "DP_ConfigRegMapping : GET_MAX_LANE_COUNT_REG_DETAILS() - " + ex, DebLogIdentifierHost.SPH_EKVM);
            }
        }
        /// <summary>
        /// Decodes the max-link-rate byte as a single eight-bit field and adds one row, either a
        /// named rate or an invalid entry.
        /// </summary>
        public static void GET_MAX_LINK_RATE_REG_DETAILS()
        {
            try
            {
                // The whole of m_RegValues is used without masking, so a value wider than eight
                // bits falls to the default case and its binary text runs past eight digits, since
                // PadLeft only pads and never truncates.
                UInt32 MaxLinkRegVal = m_RegValues;               

                // Only the four codes listed are named rates; for example 0x14 (20) renders
                // "00010100 (Max Link Rate(5.4 Gbps))".
                switch (MaxLinkRegVal)
                {
                    case 0x6: // 1.62Gbps
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(MaxLinkRegVal, 2).PadLeft(8, '0') + " (Max Link Rate(1.62 Gbps))"));
                    break;
                    case 0xA: // 2.7 Gbps
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(MaxLinkRegVal, 2).PadLeft(8, '0') + " (Max Link Rate(2.7 Gbps))"));
                    break;
                    case 0x14: // 5.4 Gbps
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(MaxLinkRegVal, 2).PadLeft(8, '0') + " (Max Link Rate(5.4 Gbps))"));
                        break;
                    case 0x1E: // 8.1 Gbps
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(MaxLinkRegVal, 2).PadLeft(8, '0') + " (Max Link Rate(8.1 Gbps))"));
                        break;
                    default:
                        // Any other code is labelled invalid but still converted to a rate by
                        // multiplying by 0.27; 0x0C (12) gives about 3.24 Gbps, with the exact
                        // digits coming from the double's default string conversion, and 0 gives 0
                        // Gbps.
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(MaxLinkRegVal, 2).PadLeft(8, '0') + " (Invalid Max Link Rate(" + (MaxLinkRegVal * 0.27) + " Gbps)"));
                        break;

                }
                               
            }
            catch (Exception ex)
            {
                // Logs and swallows any exception; since only one Add is made, the list gains
                // either one row or none.
                m_Host.WriteToDebugLogger(DebugModeType.ErrorWithStackTrace, "DP_ConfigRegMapping : GET_MAX_LINK_RATE_REG_DETAILS() - " + ex, DebLogIdentifierHost.SPH_EKVM);
            }
        }
        #endregion

        #region To Fetch DEVICE SERVICE IRQ VECTOR REG DETAILS
        /// <summary>
        /// Decodes the ESI1 variant of the service IRQ vector as bit 0 as a single flag and bits
        /// 7:1 as one reserved field, adding two rows.
        /// </summary>
        public static void GET_DEVICE_SERVICE_IRQ_VECTOR_ESI1_REG_DETAILS()
        {
            try
            {
                // Bit 0 alone selects between the unchanged and changed texts for the
                // status-change flag.
                uint rcprValueset1Val = m_RegValues & 0x01u;
                if (rcprValueset1Val == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (RX_GTC_MSTR_REQ_STATUS_CHANGE(Register value has not be changed ))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (RX_GTC_MSTR_REQ_STATUS_CHANGE(Register value has been changed))"));
                //Since Bits 1 to 7 are Reserved bits
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString(((m_RegValues & 0xFE) >> 1), 2).PadLeft(7, '0') + " (RESERVED)"));

            }
            catch (Exception ex)
            {
                // Logs and swallows any exception; a failure after the bit 0 row leaves that row
                // in the list.
                m_Host.WriteToDebugLogger(DebugModeType.ErrorWithStackTrace, "DP_ConfigRegMapping : GET_DEVICE_SERVICE_IRQ_VECTOR_REG_DETAILS() - " + ex, DebLogIdentifierHost.SPH_EKVM);
            }
        }


        /// <summary>
        /// Decodes the ESI0 service IRQ vector as eight one-bit flags, adding one row per bit from
        /// 0 to 7; the meaning given to bit 1 depends on m_eDPFlag.
        /// </summary>
        public static void GET_DEVICE_SERVICE_IRQ_VECTOR_ESI0_REG_DETAILS()
        {
            try
            {
                // Each of the eight locals holds one bit masked and shifted down, so the
                // comparisons below only ever see 0 or 1 and each bit adds exactly one row.
                uint rcprValueVal = m_RegValues & 0x01u;
                uint atrValueVal = (m_RegValues & 0x02u) >> 1;
                uint cpValueVal = (m_RegValues & 0x04u) >> 2;
                uint mccsValueVal = (m_RegValues & 0x08u) >> 3;
                uint drmrValueVal = (m_RegValues & 0x10u) >> 4;
                uint urmrValueVal = (m_RegValues & 0x20u) >> 5;
                uint sskValueVal = (m_RegValues & 0x40u) >> 6;
                uint rValueVal = (m_RegValues & 0x80u) >> 7;

                // A set bit 0 adds the hint that the source must read the pass-through field; a
                // clear bit gives the bare flag name.
                if (rcprValueVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (REMOTE_CONTROL_COMMAND_PENDING)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (REMOTE_CONTROL_COMMAND_PENDING (Source device must read the Device Services Field for REMOTE_CONTROL_COMMAND_PASS_THROUGH))"));
                // When m_eDPFlag is true, bit 1 is read as the touch interrupt, otherwise as the
                // automated test request; no other bit changes with the flag.
                if (m_eDPFlag == true)
                {
                    if (atrValueVal == 0x00)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 (TOUCH_INTERRUPT)"));
                    else
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 (TOUCH_INTERRUPT(Source device must read the REPORT_DATA register to process Touch data.))"));
                }
                else
                {
                    if (atrValueVal == 0x00)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 (AUTOMATED_TEST_REQUEST)"));
                    else
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 (AUTOMATED_TEST_REQUEST(Source device must read Addresses 00218h–0027Fh for the requested link test))"));
                }
                // The CP_IRQ and MCCS_IRQ texts are the same for both values; only the leading
                // digit differs.
                if (cpValueVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 0 (CP_IRQ(Used by an optional content protection system))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 1 (CP_IRQ(Used by an optional content protection system))"));

                if (mccsValueVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 :", " 0 (MCCS_IRQ(Used by an optional MCCS system in the Sink))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 :", " 1 (MCCS_IRQ(Used by an optional MCCS system in the Sink))"));

                // The two message-ready bits carry a source action hint only when set.
                if (drmrValueVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", " 0 (DOWN_REP_MSG_RDY)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", " 1 (DOWN_REP_MSG_RDY(Source device must read the DOWN_REP_MSG from the DOWN_REP_MSG DPCD))"));

                if (urmrValueVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 5 :", " 0 (UP_REQ_MSG_RDY)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 1 (UP_REQ_MSG_RDY(Source device must read the UP_REQ_MSG from the UP_REQ_MSG DPCD))"));

                if (sskValueVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 0 ( SINK_SPECIFIC_IRQ(Usage is vendor-specific))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 1 ( SINK_SPECIFIC_IRQ(Usage is vendor-specific))"));

                // Bit 7 is reserved but still reported with its actual value.
                if (rValueVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 0 (RESERVED)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 1 (RESERVED)"));
            }
            catch (Exception ex)
            {
                // Logs and swallows any exception; rows for lower bits already added remain in the
                // list.
                m_Host.WriteToDebugLogger(DebugModeType.ErrorWithStackTrace, "DP_ConfigRegMapping : GET_DEVICE_SERVICE_IRQ_VECTOR_REG_DETAILS() - " + ex, DebLogIdentifierHost.SPH_EKVM);
            }
        }


        /// <summary>
        /// Decodes the same eight flags as the ESI0 method, with the same m_eDPFlag choice for bit
        /// 1; when bit 7 is set this method adds a row marking the reserved bit invalid.
        /// </summary>
        public static void GET_DEVICE_SERVICE_IRQ_VECTOR_REG_DETAILS()
        {
            try
            {
                // For 0x12 bits 1 and 4 are set, so with m_eDPFlag false the rows show
                // AUTOMATED_TEST_REQUEST and DOWN_REP_MSG_RDY as 1 with their hints, and every
                // other row shows 0.
                uint rcprValueVal = m_RegValues & 0x01u;
                uint atrValueVal = (m_RegValues & 0x02u) >> 1;
                uint cpValueVal = (m_RegValues & 0x04u) >> 2;
                uint mccsValueVal = (m_RegValues & 0x08u) >> 3;
                uint drmrValueVal = (m_RegValues & 0x10u) >> 4;
                uint urmrValueVal = (m_RegValues & 0x20u) >> 5;
                uint sskValueVal = (m_RegValues & 0x40u) >> 6;
                uint rValueVal = (m_RegValues & 0x80u) >> 7;

                if (rcprValueVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (REMOTE_CONTROL_COMMAND_PENDING)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (REMOTE_CONTROL_COMMAND_PENDING (Source device must read the Device Services Field for REMOTE_CONTROL_COMMAND_PASS_THROUGH))"));
                // Only bit 1's meaning depends on the flag: touch interrupt when true, automated
                // test request when false.
                if (m_eDPFlag == true)
                {
                    if (atrValueVal == 0x00)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 (TOUCH_INTERRUPT)"));
                    else
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 (TOUCH_INTERRUPT(Source device must read the REPORT_DATA register to process Touch data.))"));
                }
                else
                {
                    if (atrValueVal == 0x00)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 (AUTOMATED_TEST_REQUEST)"));
                    else
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 (AUTOMATED_TEST_REQUEST(Source device must read Addresses 00218h–0027Fh for the requested link test))"));
                }
                if (cpValueVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 0 (CP_IRQ(Used by an optional content protection system))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 1 (CP_IRQ(Used by an optional content protection system))"));

                if (mccsValueVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 :", " 0 (MCCS_IRQ(Used by an optional MCCS system in the Sink))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 :", " 1 (MCCS_IRQ(Used by an optional MCCS system in the Sink))"));

                if (drmrValueVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", " 0 (DOWN_REP_MSG_RDY)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", " 1 (DOWN_REP_MSG_RDY(Source device must read the DOWN_REP_MSG from the DOWN_REP_MSG DPCD))"));

                if (urmrValueVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 0 (UP_REQ_MSG_RDY)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 1 (UP_REQ_MSG_RDY(Source device must read the UP_REQ_MSG from the UP_REQ_MSG DPCD))"));

                if (sskValueVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 0 ( SINK_SPECIFIC_IRQ(Usage is vendor-specific))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 1 ( SINK_SPECIFIC_IRQ(Usage is vendor-specific))"));

                // A set reserved bit is reported as invalid here rather than just reserved.
                if (rValueVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 0 (RESERVED)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 1 (RESERVED Bit Invalid)"));
            }
            catch (Exception ex)
            {
                // Logs and swallows any exception; rows added before the failure remain.
                m_Host.WriteToDebugLogger(DebugModeType.ErrorWithStackTrace, "DP_ConfigRegMapping : GET_DEVICE_SERVICE_IRQ_VECTOR_REG_DETAILS() - " + ex, DebLogIdentifierHost.SPH_EKVM);
            }
        }
        #endregion

        #region To Fetch Lane2‐3 Status Reg Details and ESI Reg Details
        /// <summary>
        /// Delegates to GET_LANE2_3_STATUS_REG_DETAILS and adds no rows of its own, so a call
        /// produces the same eight rows as the callee.
        /// </summary>
        public static void GET_LANE2_3_STATUS_ESI_REG_DETAILS()
        {
            try
            {
                // The callee catches and logs its own exceptions, so this outer catch only sees a
                // failure that escapes the callee.
                GET_LANE2_3_STATUS_REG_DETAILS();
            }
            catch (Exception ex)
            {
                // Logs any escaped exception under this method's name and swallows it.
                m_Host.WriteToDebugLogger(DebugModeType.ErrorWithStackTrace, "DP_ConfigRegMapping : GET_LANE2_3_STATUS_ESI_REG_DETAILS() - " + ex, DebLogIdentifierHost.SPH_EKVM);
            }
        }



        /// <summary>
        /// Decodes the lane 2/3 status byte as eight single-bit rows: bits 0 to 2 are lane 2's
        /// clock recovery, channel equalization and symbol lock, bit 3 is reserved, bits 4 to 6
        /// repeat the same three flags for lane 3, and bit 7 is reserved.
        /// </summary>
        public static void GET_LANE2_3_STATUS_REG_DETAILS()
        {
            try
            {
                // The locals hold bits 0 through 7 in declaration order; the label strings below,
                // not the local names, tie each bit to its lane flag.
                uint l2El2RegVal = m_RegValues & 0x01u;
                uint l2El2SLRegVal = (m_RegValues & 0x02u) >> 1;
                uint l2El2clRegVal = (m_RegValues & 0x04u) >> 2;
                uint l2El3RegVal = (m_RegValues & 0x08u) >> 3;
                uint l3El2RegVal = (m_RegValues & 0x10u) >> 4;
                uint l3El3RegVal = (m_RegValues & 0x20u) >> 5;
                uint l3El3SLRegVal = (m_RegValues & 0x40u) >> 6;
                uint l3El3clRegVal = (m_RegValues & 0x80u) >> 7;

                // These tests compare against 1, so the done text is the first branch; a bit is
                // only 0 or 1 after the shift, so exactly one row is added per bit.
                if (l2El2RegVal == 0x01)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (LANE2_CR_DONE)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (LANE2_CR_NOT_DONE)"));

                if (l2El2SLRegVal == 0x01)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 (LANE2_CHANNEL_EQ_DONE)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 (LANE2_CHANNEL_EQ_NOT_DONE)"));

                if (l2El2clRegVal == 0x01)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 1 (LANE2_SYMBOL_LOCKED)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 0 (LANE2_SYMBOL_NOT_LOCKED)"));

                // Reserved bits are reported with their actual value rather than forced to 0.
                if (l2El3RegVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 :", " 0 (RESERVED)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 :", " 1 (RESERVED)"));

                // For 0x77 bits 0 to 2 and 4 to 6 are all set, so both lanes read CR done, channel
                // EQ done and symbol locked, and both reserved bits show 0.
                if (l3El2RegVal == 0x01)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", " 1 (LANE3_CR_DONE)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", " 0 (LANE3_CR_NOT_DONE)"));

                if (l3El3RegVal == 0x01)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 1 (LANE3_CHANNEL_EQ_DONE)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 0 (LANE3_CHANNEL_EQ_NOT_DONE)"));

                if (l3El3SLRegVal == 0x01)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 1 (LANE3_SYMBOL_LOCKED)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 0 (LANE3_SYMBOL_NOT_LOCKED)"));

                if (l3El3clRegVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 0 (RESERVED)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 1 (RESERVED)"));
            }
            catch (Exception ex)
            {
                // Logs and swallows any exception; rows already added remain.
                m_Host.WriteToDebugLogger(DebugModeType.ErrorWithStackTrace, "DP_ConfigRegMapping : GET_LANE2_3_STATUS_REG_DETAILS() - " + ex, DebLogIdentifierHost.SPH_EKVM);
            }
        }
        #endregion

        #region To Fetch Lane0‐1 Status Reg Details
        /// <summary>
        /// Applies the lane 2/3 layout to lanes 0 and 1: bits 0 to 2 for lane 0, bit 3 reserved,
        /// bits 4 to 6 for lane 1, bit 7 reserved, adding eight rows per call.
        /// </summary>
        public static void GET_LANE0_1_STATUS_REG_DETAILS()
        {
            try
            {
                // The locals hold bits 0 through 7 in order; the labels, not these names, carry
                // the lane 0 and lane 1 meaning.
                uint l2El2RegVal = m_RegValues & 0x01u;
                uint l2El2SLRegVal = (m_RegValues & 0x02u) >> 1;
                uint l2El2clRegVal = (m_RegValues & 0x04u) >> 2;
                uint l2El3RegVal = (m_RegValues & 0x08u) >> 3;
                uint l3El2RegVal = (m_RegValues & 0x10u) >> 4;
                uint l3El3RegVal = (m_RegValues & 0x20u) >> 5;
                uint l3El3SLRegVal = (m_RegValues & 0x40u) >> 6;
                uint l3El3clRegVal = (m_RegValues & 0x80u) >> 7;

                // Example: 0x17 sets bits 0 to 2 and bit 4, so lane 0 reads CR done, channel EQ
                // done and symbol locked, while lane 1 shows only CR done.
                if (l2El2RegVal == 0x01)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (LANE0_CR_DONE)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (LANE0_CR_NOT_DONE)"));

                if (l2El2SLRegVal == 0x01)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 (LANE0_CHANNEL_EQ_DONE)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 (LANE0_CHANNEL_EQ_NOT_DONE)"));

                if (l2El2clRegVal == 0x01)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 1 (LANE0_SYMBOL_LOCKED)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 0 (LANE0_SYMBOL_NOT_LOCKED)"));

                if (l2El3RegVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 :", " 0 (RESERVED)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 :", " 1 (RESERVED)"));

                // Bits 4 to 6 mirror bits 0 to 2, this time for lane 1.
                if (l3El2RegVal == 0x01)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", " 1 (LANE1_CR_DONE)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", " 0 (LANE1_CR_NOT_DONE)"));

                if (l3El3RegVal == 0x01)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 1 (LANE1_CHANNEL_EQ_DONE)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 0 (LANE1_CHANNEL_EQ_NOT_DONE)"));

                if (l3El3SLRegVal == 0x01)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 1 (LANE1_SYMBOL_LOCKED)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 0 (LANE1_SYMBOL_NOT_LOCKED)"));

                if (l3El3clRegVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 0 (RESERVED)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 1 (RESERVED)"));
            }
            catch (Exception ex)
            {
                // Logs and swallows any exception; rows already added remain.
                m_Host.WriteToDebugLogger(DebugModeType.ErrorWithStackTrace, "DP_ConfigRegMapping : GET_LANE0_1_STATUS_REG_DETAILS() - " + ex, DebLogIdentifierHost.SPH_EKVM);
            }
        }
        #endregion

        #region To Fetch Lane Set Reg Details
        /// <summary>
        /// Decodes the lane 0 training-set byte into five rows: voltage swing level in bits 1:0,
        /// max-swing flag in bit 2, pre-emphasis level in bits 4:3, max-pre-emphasis flag in bit 5,
        /// and a reserved field in bits 7:6.
        /// </summary>
        public static void GET_TRAINING_LANE0_SET_REG_DETAILS()
        {
            try
            {
                // A two-bit mask can only give 0 to 3, so the four cases cover every value and the
                // switch always adds one row.
                uint vswregVal = m_RegValues & 0x03u;
                switch (vswregVal)
                {
                    case 0x00:
                        // Each case writes its binary digits into fixed text rather than
                        // formatting them from the value.
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 00 ((Lane0)VOLTAGE SWING SET(Voltage swing level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 01 ((Lane0)VOLTAGE SWING SET(Voltage swing level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 10 ((Lane0)VOLTAGE SWING SET(Voltage swing level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 11 ((Lane0)VOLTAGE SWING SET(Voltage swing level 3))"));
                        break;
                }
                uint mregVal = (m_RegValues & 0x04u) >> 2;
                // A set bit 2 selects the max-swing-reached text.
                if (mregVal==0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 0 ((Lane0)MAX_SWING_NOT_REACHED)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 1 ((Lane0)MAX_SWING_REACHED)"));

                // Mask 0x18 picks bits 4:3 and the shift by 3 brings them to 0 to 3; for 0x1B this
                // gives 3, so the row reads pre-emphasis level 3, while bits 1:0 also give swing
                // level 3 and bits 2 and 5 read 0.
                uint pepsregVal = (m_RegValues & 0x18u) >> 3;
                switch (pepsregVal)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 00 ((Lane0)PRE-EMPHASIS_SET(Pre-emphasis level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 01 ((Lane0)PRE-EMPHASIS_SET(Pre-emphasis level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 10 ((Lane0)PRE-EMPHASIS_SET(Pre-emphasis level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 11 ((Lane0)PRE-EMPHASIS_SET(Pre-emphasis level 3))"));
                        break;
                }
                // Bit 5 selects the max-pre-emphasis text the same way bit 2 selects the max-swing
                // text.
                uint mprregVal = (m_RegValues & 0x20u) >> 5;
                if (mprregVal==0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 0 ((Lane0)MAX_PRE-EMPHASIS_NOT_REACHED))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 1 ((Lane0)MAX_PRE-EMPHASIS_REACHED)"));

                // Bits 7:6 are shown as a padded two-digit binary value, so 0xC0 shows "11"; the
                // value is displayed, not checked.
                uint regVal = (m_RegValues & 0xC0u) >> 6;
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", Convert.ToString(regVal, 2).PadLeft(2, '0') + " (RESERVED)"));
            }
            catch (Exception ex)
            {
                // Logs and swallows any exception; rows already added remain.
                m_Host.WriteToDebugLogger(DebugModeType.ErrorWithStackTrace, "DP_ConfigRegMapping : GET_TRAINING_LANE0_SET_REG_DETAILS() - " + ex, DebLogIdentifierHost.SPH_EKVM);
            }
        }



        /// <summary>
        /// Same five-row decode as the lane 0 method, with Lane1 in every text, including the
        /// reserved row for bits 7:6.
        /// </summary>
        public static void GET_TRAINING_LANE1_SET_REG_DETAILS()
        {
            try
            {
                // As with lane 0, the two-bit field has four possible values and each has a case,
                // so one row is always added.
                uint vswregVal = m_RegValues & 0x03u;
                switch (vswregVal)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 00 ((Lane1)VOLTAGE SWING SET(Voltage swing level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 01 ((Lane1)VOLTAGE SWING SET(Voltage swing level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 10 ((Lane1)VOLTAGE SWING SET(Voltage swing level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 11 ((Lane1)VOLTAGE SWING SET(Voltage swing level 3))"));
                        break;
                }
                uint mregVal = (m_RegValues & 0x04u) >> 2;
                // A set bit 2 selects the lane 1 max-swing-reached text.
                if (mregVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 0 ((Lane1)MAX_SWING_NOT_REACHED)"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 1 ((Lane1)MAX_SWING_REACHED)"));

                // For 0x0C, bits 4:3 are 01 (pre-emphasis level 1), bit 2 is set so max swing
                // reads reached, and swing bits 1:0 are 00.
                uint pepsregVal = (m_RegValues & 0x18u) >> 3;
                switch (pepsregVal)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 00 ((Lane1)PRE-EMPHASIS_SET(Pre-emphasis level 0))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 01 ((Lane1)PRE-EMPHASIS_SET(Pre-emphasis level 1))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 10 ((Lane1)PRE-EMPHASIS_SET(Pre-emphasis level 2))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 11 ((Lane1)PRE-EMPHASIS_SET(Pre-emphasis level 3))"));
                        break;
                }

                uint mprregVal = (m_RegValues & 0x20u) >> 5;
                if (mprregVal == 0x00)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 0 ((Lane1)MAX_PRE-EMPHASIS_NOT_REACHED))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 1 ((Lane1)MAX_PRE-EMPHASIS_REACHED)"));

                uint regVal = (m_RegValues & 0xC0u) >> 6;
                // The reserved field is masked, shifted and padded the same way as in the lane 0
                // decoder.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", Convert.ToString(regVal, 2).PadLeft(2, '0') + "((Lane1)RESERVED)"));

            }
            catch (Exception ex)
            {
                // Logs and swallows any exception; rows already added remain.
                m_Host.WriteToDebugLogger(DebugModeType.ErrorWithStackTrace, "DP_ConfigRegMapping : GET_TRAINING_LANE1_SET_REG_DETAILS() - " + ex, DebLogIdentifierHost.SPH_EKVM);
            }
        }
        #endregion
    }
}
