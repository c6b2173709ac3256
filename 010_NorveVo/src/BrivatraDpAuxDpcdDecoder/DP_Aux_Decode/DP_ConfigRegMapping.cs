/*
 * Decodes one DisplayPort configuration register byte, held in the shared m_RegValues field, into
 * readable bit-field lines that are added to m_PayloadDetailsList as BitsDiscription label/text
 * pairs. Most methods mask and shift each bit field out of the byte, pick a fixed description for
 * its value through a switch or if, and print reserved bits as zero-padded binary. The one-line
 * methods print the whole byte as a single field. The caller must load m_RegValues before each
 * call, and the list is never cleared here, so entries add to what it already holds, in ascending
 * bit order. Methods with a try block send any exception to m_Host's debug logger instead of
 * throwing; the one-line methods have no such block.
 */
using System;
using System.Collections.Generic;
using AppFrameWork;

namespace NorveVo.DP_Aux_Decode
{
    public static partial class DP_ConfigRegMapping
    {

        #region Parameters



        #endregion

        #region Methods

        #region Get Methods

        /// <summary>
        /// Describes a register whose only defined field is bit 0, and adds two entries: bit 0 with
        /// its meaning, then bits 7:1 as reserved.
        /// </summary>
        public static void GET_ADAPTER_CTRL_REG_DETAILS()
        {
            try
            {
                // Masking with 0x01 leaves only 0 or 1, so the two cases below cover every value
                // and exactly one bit-0 entry is added.
                uint Bit0_Val = (uint)(m_RegValues & (byte)0x01);
               
                switch (Bit0_Val)
                {
                    case 0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (FORCE_LOAD_SENSE(Does not prompts the DP-to-Legacy Converter device to sense the presence of a legacy sink))"));
                        break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (FORCE_LOAD_SENSE(Prompts the DP-to-Legacy Converter device to sense the presence of a legacy sink))"));
                        break;
                }

                // Clears bit 0 and shifts right by one so the upper seven bits print as a 7-digit
                // binary string. For 0x5A (01011010), (0x5A & 0xFE) >> 1 = 0x2D, which prints as
                // "0101101". PadLeft keeps leading zeros, which Convert.ToString drops.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString((uint)((m_RegValues & 0xFE) >> 1), 2).PadLeft(7, '0') + " (RESERVED)"));
                
            }
            catch (Exception ex)
            {
                // The error is logged rather than rethrown, so any entries added before the
                // failure stay in the list and the caller continues.
                m_Host.WriteToDebugLogger(DebugModeType.ERR, "DP_ConfigRegMapping : GET_ADAPTER_CTRL_REG_DETAILS() - " + ex.ToString());
            }

        }

        /// <summary>
        /// Uses the same layout as the adapter control decoder: bit 0 is the lock-done flag, and
        /// bits 7:1 are reserved.
        /// </summary>
        public static void GET_TX_GTC_FREQ_LOCK_DONE_REG_DETAILS()
        {
            try
            {
                // Only bit 0 is kept, so the switch has exactly two reachable values and needs no
                // default.
                uint Bit0_Val = (uint)(m_RegValues & (byte)0x01);

                switch (Bit0_Val)
                {
                    case 0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (TX_GTC_FREQ_LOCK_DONE(uPacket TX has not realized the GTC_FREQ_LOCK_DONE))"));
                        break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (TX_GTC_FREQ_LOCK_DONE(uPacket TX has realized the GTC_FREQ_LOCK_DONE))"));
                        break;
                }

                // The reserved upper seven bits are shown exactly as read, so a nonzero value
                // there is still visible to the user. For example, 0x81 prints "1000000".
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString((uint)((m_RegValues & 0xFE) >> 1), 2).PadLeft(7, '0') + " (RESERVED)"));

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.ERR, "DP_ConfigRegMapping : GET_TX_GTC_FREQ_LOCK_DONE_REG_DETAILS() - " + ex.ToString());
            }

        }

        /// <summary>
        /// Bit 0 chooses between the two phase-skew behaviours written in the labels, and bits 7:1
        /// are reported as reserved.
        /// </summary>
        public static void GET_RX_GTC_VALUE_PHASE_SKEW_EN_REG_DETAILS()
        {
            try
            {
                // For 0 or 1, the two cases below cover every value the mask can produce.
                uint Bit0_Val = (uint)(m_RegValues & (byte)0x01);

                switch (Bit0_Val)
                {
                    case 0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (RX_GTC_VALUE_PHASE_SKEW_EN(uPacket RX resets its GTC value to the received TX_GTC_VALUE and uses the delta between its GTC value and the received value))"));
                        break;
                    case 1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (RX_GTC_VALUE_PHASE_SKEW_EN(uPacket RX resets its GTC value to the received TX_GTC_VALUE, but does NOT use the delta between its GTC value and the received value))"));
                        break;
                    
                }

                // Printed through the same mask-and-shift pattern as the other single-flag
                // registers, so the output lines stay aligned with them.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString((uint)((m_RegValues & 0xFE) >> 1), 2).PadLeft(7, '0') + " (RESERVED)"));

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.ERR, "DP_ConfigRegMapping : GET_RX_GTC_VALUE_PHASE_SKEW_EN_REG_DETAILS() - " + ex.ToString());
            }

        }

        /// <summary>
        /// Shows the most significant byte of the four-byte TX_GTC_VALUE. The other three bytes
        /// come from the methods below, with one method per register read.
        /// </summary>
        public static void GET_TX_GTC_VALUE_31_24_REG_DETAILS()
        {
            // Prints the whole byte as 8 binary digits, for example 0x0A prints as "00001010".
            // PadLeft only widens the string, so a value above 0xFF would print more than eight
            // digits. There is no try block, so an exception here reaches the caller.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TX_GTC_VALUE 31:24)"));
        }

        /// <summary>
        /// Bits 23:16 of TX_GTC_VALUE, shown in the same 8-digit format as the other byte methods.
        /// </summary>
        public static void GET_TX_GTC_VALUE_23_16_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TX_GTC_VALUE 23:16)"));
        }

        /// <summary>
        /// Bits 15:8 of TX_GTC_VALUE. The output format is the same as the neighbouring byte
        /// methods.
        /// </summary>
        public static void GET_TX_GTC_VALUE_15_8_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TX_GTC_VALUE 15:8)"));
        }

        /// <summary>
        /// The least significant byte of TX_GTC_VALUE. No value is combined across the four methods
        /// here; each one adds its own entry.
        /// </summary>
        public static void GET_TX_GTC_VALUE_7_0_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (TX_GTC_VALUE 7:0)"));
        }

        /// <summary>
        /// Decodes a 4-bit time code in bits 3:0 into the duration named in the matching label,
        /// then reports bits 7:4 as reserved.
        /// </summary>
        public static void GET_FAUX_BACK_CHANNEL_TRAINING_PATTERN_TIME_REG_DETAILS()
        {
            try
            {
                // The 0x0F mask keeps the low nibble, so the code falls in 0 to 15. Only 0, 1, 2,
                // 3 and 8 have named durations; every other value reaches the default case.
                uint Faux_Pattern_Time = (uint)(m_RegValues & (byte)0x0F);

                // The binary string in these entries is not padded, so its width follows the
                // value. Code 0 prints "0", 3 prints "11", and 8 prints "1000".
                switch (Faux_Pattern_Time)
                {
                    case 0x0:
                        // Code 0 is the shortest time listed; the labels step up through codes 1
                        // to 3 and then 8.
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(Faux_Pattern_Time, 2) + " (FAUX_BACK_CHANNEL_TRAINING_PATTERN_TIME(400us))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(Faux_Pattern_Time, 2) + " (FAUX_BACK_CHANNEL_TRAINING_PATTERN_TIME(4ms))"));
                        break;
                    case 0x2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(Faux_Pattern_Time, 2) + " (FAUX_BACK_CHANNEL_TRAINING_PATTERN_TIME(8ms))"));
                        break;
                    case 0x3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(Faux_Pattern_Time, 2) + " (FAUX_BACK_CHANNEL_TRAINING_PATTERN_TIME(12ms))"));
                        break;
                    // Code 8 is defined even though codes 4 to 7 are not, so it needs its own case
                    // before the default.
                    case 0x8:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(Faux_Pattern_Time, 2) + " (FAUX_BACK_CHANNEL_TRAINING_PATTERN_TIME(16ms))"));
                        break;
                    // Catches 4 to 7 and 9 to 15. The raw code is still printed, so an unexpected
                    // value can be read from the output.
                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(Faux_Pattern_Time, 2) + " (FAUX_BACK_CHANNEL_TRAINING_PATTERN_TIME(RESERVED))"));
                        break;
                }

                // Shifts the high nibble down by four and pads it to four digits. For 0x38, (0x38
                // & 0xF0) >> 4 = 3, which prints as "0011".
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString((uint)((m_RegValues & 0xF0) >> 4), 2).PadLeft(4, '0') + " (RESERVED)"));

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.ERR, "DP_ConfigRegMapping : GET_FAUX_BACK_CHANNEL_TRAINING_PATTERN_TIME_REG_DETAILS() - " + ex.ToString());
            }

        }

        /// <summary>
        /// Decodes three fields from one status byte: a lock flag in bit 0, a 2-bit voltage-swing
        /// request in bits 2:1, and a 2-bit pre-emphasis request in bits 4:3. Bits 7:5 are
        /// reserved. Each field adds one entry, in that order.
        /// </summary>
        public static void GET_FAUX_BACK_CHANNEL_STATUS_REG_DETAILS()
        {
            try
            {
                // Bit 0 alone decides between the "lock done" and "not done" text.
                uint Sink_Symbol_Lock = (uint)(m_RegValues & (byte)0x01);

                switch (Sink_Symbol_Lock)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", Convert.ToString(Sink_Symbol_Lock, 2) + " (FAUX_BACK_CHANNEL_SYMBOL_LOCK_DONE(Symbol lock not done))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", Convert.ToString(Sink_Symbol_Lock, 2) + " (FAUX_BACK_CHANNEL_SYMBOL_LOCK_DONE(Symbol lock done))"));
                        break;
                }

                // Masks bits 1 and 2 and shifts right by one to get a level from 0 to 3. For 0x1D
                // (00011101), (0x1D & 0x06) >> 1 = 2, so "level 2" is added. All four values have
                // a case.
                uint Sink_Voltage_Swing_Adj_Req = (uint)((m_RegValues & 0x06) >> 1);
                switch (Sink_Voltage_Swing_Adj_Req)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 00 (FAUX_BACK_CHANNEL_VOLTAGE_SWING_ADJ_REQ(level 0))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 01 (FAUX_BACK_CHANNEL_VOLTAGE_SWING_ADJ_REQ(level 1))"));
                        break;
                    case 0x2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 10 (FAUX_BACK_CHANNEL_VOLTAGE_SWING_ADJ_REQ(level 2))"));
                        break;
                    case 0x3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 11 (FAUX_BACK_CHANNEL_VOLTAGE_SWING_ADJ_REQ(level 3))"));
                        break;
                }

                // Masks bits 3 and 4 and shifts right by three. For 0x1D, (0x1D & 0x18) >> 3 = 3,
                // which selects "level 3".
                uint Sink_Pre_Emp_Adj_Req = (uint)((m_RegValues & 0x18) >> 3);
                switch (Sink_Pre_Emp_Adj_Req)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 00 (FAUX_BACK_CHANNEL_PRE-EMPHASIS_ADJ_REQ(level 0))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 01 (FAUX_BACK_CHANNEL_PRE-EMPHASIS_ADJ_REQ(level 1))"));
                        break;
                    case 0x2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 10 (FAUX_BACK_CHANNEL_PRE-EMPHASIS_ADJ_REQ(level 2))"));
                        break;
                    case 0x3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 11 (FAUX_BACK_CHANNEL_PRE-EMPHASIS_ADJ_REQ(level 3))"));
                        break;
                }

                // The three highest bits are shifted down by five and padded to three digits. For
                // 0x1D they print as "000".
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 : ", Convert.ToString((uint)((m_RegValues & 0xE0) >> 5), 2).PadLeft(3, '0') + " (RESERVED)"));

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.ERR, "DP_ConfigRegMapping : GET_FAUX_BACK_CHANNEL_STATUS_REG_DETAILS() - " + ex.ToString());
            }

        }

        /// <summary>
        /// Decodes the forward-channel drive settings. There is a 2-bit swing level in bits 1:0
        /// with its max-reached flag in bit 2, and a 2-bit pre-emphasis level in bits 4:3 with its
        /// max-reached flag in bit 5. Bits 7:6 are reserved.
        /// </summary>
        public static void GET_FAUX_FORWARD_CHANNEL_DRIVER_SET_REG_DETAILS()
        {
            try
            {
                // Keeps bits 1:0, so the level is 0 to 3 and every case below is reachable. It is
                // printed as two binary digits.
                uint Faux_Forward_Swing_Drive_Set = (uint)(m_RegValues & (byte)0x03);

                switch (Faux_Forward_Swing_Drive_Set)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(Faux_Forward_Swing_Drive_Set, 2).PadLeft(2, '0') + " (FAUX_FORWARD_CHANNEL_VOLTAGE SWING SET(level 0))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(Faux_Forward_Swing_Drive_Set, 2).PadLeft(2, '0') + " (FAUX_FORWARD_CHANNEL_VOLTAGE SWING SET(level 1))"));
                        break;
                    case 0x2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(Faux_Forward_Swing_Drive_Set, 2).PadLeft(2, '0') + " (FAUX_FORWARD_CHANNEL_VOLTAGE SWING SET(level 2))"));
                        break;
                    case 0x3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(Faux_Forward_Swing_Drive_Set, 2).PadLeft(2, '0') + " (FAUX_FORWARD_CHANNEL_VOLTAGE SWING SET(level 3))"));
                        break;
                }

                // Bit 2 is a single flag, so an if/else is enough. For 0x2E (00101110), it is 1
                // and "max swing reached" is added.
                uint Faux_Voltage_Cap = (uint)((m_RegValues & 0x04) >> 2);
                if (Faux_Voltage_Cap == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", Convert.ToString(Faux_Voltage_Cap, 2) + " (FAUX_FORWARD_CHANNEL_MAX_SWING_REACHED(Forward channel max swing yet to be reached))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", Convert.ToString(Faux_Voltage_Cap, 2) + " (FAUX_FORWARD_CHANNEL_MAX_SWING_REACHED(Forward channel max swing reached))"));

                // Masks bits 3 and 4 and shifts right by three. For 0x2E, (0x2E & 0x18) >> 3 = 1,
                // which prints as "01" with level 1.
                uint Faux_Pre_Emp_Set = (uint)((m_RegValues & 0x18) >> 3);
                switch (Faux_Pre_Emp_Set)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 : ", Convert.ToString(Faux_Pre_Emp_Set, 2).PadLeft(2, '0') + " (FAUX_FORWARD_CHANNEL_PRE-EMPHASIS_SET(level 0))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 : ", Convert.ToString(Faux_Pre_Emp_Set, 2).PadLeft(2, '0') + " (FAUX_FORWARD_CHANNEL_PRE-EMPHASIS_SET(level 1))"));
                        break;
                    case 0x2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 : ", Convert.ToString(Faux_Pre_Emp_Set, 2).PadLeft(2, '0') + " (FAUX_FORWARD_CHANNEL_PRE-EMPHASIS_SET(level 2))"));
                        break;
                    case 0x3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 : ", Convert.ToString(Faux_Pre_Emp_Set, 2).PadLeft(2, '0') + " (FAUX_FORWARD_CHANNEL_PRE-EMPHASIS_SET(level 3))"));
                        break;
                }

                // Bit 5 is the pre-emphasis max-reached flag; for 0x2E it is 1.
                uint Faux_Pre_Emp_Cap = (uint)((m_RegValues & 0x20) >> 5);
                if (Faux_Pre_Emp_Cap == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", Convert.ToString(Faux_Pre_Emp_Cap, 2) + " (FAUX_FORWARD_CHANNEL_MAX_PRE-EMPHASIS_REACHED(Forward channel pre-emphasis yet to be reached))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", Convert.ToString(Faux_Pre_Emp_Cap, 2) + " (FAUX_FORWARD_CHANNEL_MAX_PRE-EMPHASIS_REACHED(Forward channel pre-emphasis reached))"));

                // The top two bits are shifted down by six and padded to two digits. For 0x2E this
                // gives "00".
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 : ", Convert.ToString((uint)((m_RegValues & 0xC0) >> 6), 2).PadLeft(2, '0') + " (RESERVED)"));

            }
            catch (Exception ex)
            {
                // The logged method name is the text that identifies this decoder in the debug
                // log.
                m_Host.WriteToDebugLogger(DebugModeType.ERR, "DP_ConfigRegMapping : GET_FAUX_FORWARD_CHANNEL_DRIVE_SET_REG_DETAILS() - " + ex.ToString());
            }

        }

        /// <summary>
        /// Decodes the mode-control byte into five single-bit enables (bits 0 to 4), a reserved bit
        /// 5, and a 2-bit error-count selector in bits 7:6. All five flags are extracted first, and
        /// then one entry is added for each in bit order.
        /// </summary>
        public static void GET_FAUX_MODE_CTRL_REG_DETAILS()
        {
            try
            {
                // Each mask isolates one bit, and the shift moves it to position 0 so each switch
                // below sees only 0 or 1. For 0x85 (10000101), bit 0 = 1 and bit 2 = 1, and bits
                // 1, 3 and 4 are 0.
                uint FAUX_EN_Bit0 = (uint)(m_RegValues & (byte)0x01);
                uint FAUX_FORWARD_CHANNEL_TPS_Bit1 = (uint)((m_RegValues & (byte)0x02) >> 1);
                uint FAUX_BACK_CHANNEL_TPS_Bit2 = (uint)((m_RegValues & (byte)0x04) >> 2);
                uint FAUX_SCRAMBLER_DIS_Bit3 = (uint)((m_RegValues & (byte)0x08) >> 3);
                uint FAUX_FORWARD_CHANNEL_SQUELCH_TRAINING_EN_Bit4 = (uint)((m_RegValues & (byte)0x10) >> 4);

                switch (FAUX_EN_Bit0)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (FAUX_EN(Enable AUX Mode))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (FAUX_EN(Enable FAUX Mode))"));
                        break;
                }

                switch (FAUX_FORWARD_CHANNEL_TPS_Bit1)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 (FAUX_FORWARD_CHANNEL_TRAINING_PATTERN_EN(Source not to transmit FAUX Training Pattern))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 (FAUX_FORWARD_CHANNEL_TRAINING_PATTERN_EN(Source to transmit FAUX Training Pattern ))"));
                        break;
                }

                switch (FAUX_BACK_CHANNEL_TPS_Bit2)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 0 (FAUX_BACK_CHANNEL_TRAINING_PATTERN_EN(Sink not to transmit FAUX Training Pattern))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 1 (FAUX_BACK_CHANNEL_TRAINING_PATTERN_EN (Sink to transmit FAUX Training Pattern))"));
                        break;
                }

                switch (FAUX_SCRAMBLER_DIS_Bit3)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 :", " 0 (FAUX_SCRAMBLER_DIS(Enable Data Symbol scrambling))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 :", " 1 (FAUX_SCRAMBLER_DIS(Disable Data Symbol scrambling))"));
                        break;
                }

                switch (FAUX_FORWARD_CHANNEL_SQUELCH_TRAINING_EN_Bit4)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", " 0 (FAUX_FORWARD_CHANNEL_SQUELCH_TRAINING_EN(Source not to transmit Squelch detection training pattern))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", " 1 (FAUX_FORWARD_CHANNEL_SQUELCH_TRAINING_EN(Source to transmit Squelch detection training pattern))"));
                        break;
                }

                // Bit 5 has no defined meaning. It is printed as a single digit so that a set bit
                // is still visible.
                uint Bit5 = (uint)((m_RegValues & (byte)0x20) >> 5);
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", Convert.ToString(Bit5, 2) + " (RESERVED)"));

                // Shifts the top two bits down to a 0 to 3 selector. For 0x85, (0x85 & 0xC0) >> 6
                // = 2, which selects the illegal-symbol-only counter.
                uint FAUX_FORWARD_CHANNEL_ERROR_COUNT_SELECT_Bits7_6 = (uint)((m_RegValues & (byte)0xC0) >> 6);
                switch (FAUX_FORWARD_CHANNEL_ERROR_COUNT_SELECT_Bits7_6)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 00 (FAUX_ FORWARD_CHANNEL _SYMBOL ERROR COUNT SEL(Disparity error and Illegal Symbol error))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 01 (FAUX_ FORWARD_CHANNEL _SYMBOL ERROR COUNT SEL(Disparity error))"));
                        break;
                    case 0x2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 10 (FAUX_ FORWARD_CHANNEL _SYMBOL ERROR COUNT SEL(Illegal Symbol error))"));
                        break;
                    // Since the field has two bits, the default case is reached only for 3, which
                    // is labelled reserved.
                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 11 (FAUX_ FORWARD_CHANNEL _SYMBOL ERROR COUNT SEL(RESERVED))"));
                        break;
                }
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.ERR, "DP_ConfigRegMapping : GET_FAUX_MODE_CTRL_REG_DETAILS() - " + ex.ToString());
            }

        }

        /// <summary>
        /// Bit 0 reports whether the upstream device needs DP_PWR, and bits 7:1 are reported as
        /// reserved.
        /// </summary>
        public static void GET_UPSTREAM_DEVICE_DP_PWR_NEED_REG_DETAILS()
        {
            try
            {
                // Bit 0 set means power is not needed, as the flag's name and the case 1 text
                // show; a clear bit means it is needed.
                uint Bit0_Val = (uint)(m_RegValues & (byte)0x01);

                switch (Bit0_Val)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (DP_PWR_NOT_NEEDED_BY_UPSTREAM_DEVICE(The upstream device needs DP_PWR provided by uPacket RX device))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (DP_PWR_NOT_NEEDED_BY_UPSTREAM_DEVICE(The upstream device does not needs DP_PWR provided by uPacket RX device))"));
                        break;

                }

                // Uses the same reserved-bits output as the other single-flag decoders: seven
                // padded binary digits taken from bits 7:1.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString((uint)((m_RegValues & 0xFE) >> 1), 2).PadLeft(7, '0') + " (RESERVED)"));

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.ERR, "DP_ConfigRegMapping : GET_UPSTREAM_DEVICE_DP_PWR_NEED_REG_DETAILS() - " + ex.ToString());
            }
        }

        /// <summary>
        /// The top byte of a three-byte audio delay. This method and the two after it each add the
        /// byte from one register read; the bytes are not combined here.
        /// </summary>
        public static void GET_AUDIO_DELAY_23_16_REG_DETAILS()
        {
            // Prints eight padded binary digits with the bit range and unit in the label.
            // Exceptions are not caught here.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (AUDIO_DELAY[23:16] (1us granularity))"));
        }
        /// <summary>
        /// Middle byte of the audio delay, printed in the same format as the other two delay bytes.
        /// </summary>
        public static void GET_AUDIO_DELAY_15_8_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (AUDIO_DELAY[15:8] (1us granularity))"));
        }
        /// <summary>
        /// Low byte of the audio delay. For 0xFF it adds "11111111".
        /// </summary>
        public static void GET_AUDIO_DELAY_7_0_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (AUDIO_DELAY[7:0] (1us granularity))"));
        }

        /// <summary>
        /// Decodes stream-mode control, with three flags in bits 0 to 2 and reserved bits 7:3. Bit
        /// 0 chooses single-stream or multi-stream text, bit 1 chooses whether UP_REQ is allowed,
        /// and bit 2 chooses whether the upstream device is a source.
        /// </summary>
        public static void GET_MSTM_CTRL_REG_DETAILS()
        {
            try
            {
                // The three flags are read before any entry is added. For 0x07 all three are 1, so
                // each switch takes its case 1.
                uint MST_EN_Bit0 = (uint)(m_RegValues & (byte)0x01);
                uint UP_REQ_EN_Bit1 = (uint)((m_RegValues & (byte)0x02) >> 1);
                uint UPSTREAM_IS_SRC_Bit2 = (uint)((m_RegValues & (byte)0x04) >> 2);


                switch (MST_EN_Bit0)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (MST_EN(Upstream port will transmit audio/visual data in Single Stream Format))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (MST_EN(Upstream port will transmit audio/visual data in Multi-Stream Format))"));
                        break;
                }

                switch (UP_REQ_EN_Bit1)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 ( UP_REQ_EN(Prohibits the Downstream uPacket RX from originating/forwarding an UP_REQ message transaction.))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 ( UP_REQ_EN(Allows the Downstream uPacket RX to originating/forwarding an UP_REQ message transaction))"));
                        break;
                }

                switch (UPSTREAM_IS_SRC_Bit2)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 0 (UPSTREAM_IS_SRC( Upstream device is either a Source device predating DP Standard Ver.1.2 or a Branch device))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 1 (UPSTREAM_IS_SRC( Set to 1 by a DP Source device to indicate to the downstream device the presence of a Source device, not a Branch device))"));
                        break;

                }
                // Shifts the top five bits down by three and pads them to five digits. For 0x07,
                // this prints "00000"; for 0xF8, it prints "11111".
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:3 : ", Convert.ToString((uint)((m_RegValues & 0xF8) >> 3), 2).PadLeft(5, '0') + " (RESERVED)"));
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.ERR, "DP_ConfigRegMapping : GET_MSTM_CTRL_REG_DETAILS() - " + ex.ToString());
            }

        }

        /// <summary>
        /// Decodes post-cursor2 settings for lanes 2 and 3, which are packed into one byte as two
        /// identical nibble layouts. Each lane has a 2-bit level in its low two bits and a
        /// max-reached flag next to it. Bits 3 and 7 are reserved.
        /// </summary>
        public static void GET_TRAINING_LANE2_3_SET2_REG_DETAILS()
        {
            try
            {
                // Lane 2's level is in bits 1:0. For 0x76 (01110110), it is 2 and prints "10".
                uint Lane2_Post_Cur_Set_Bits1_0 = (uint)(m_RegValues & (byte)0x03);
                switch (Lane2_Post_Cur_Set_Bits1_0)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(Lane2_Post_Cur_Set_Bits1_0, 2).PadLeft(2, '0') + " (LANE2 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 0))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(Lane2_Post_Cur_Set_Bits1_0, 2).PadLeft(2, '0') + " (LANE2 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 1))"));
                        break;
                    case 0x2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(Lane2_Post_Cur_Set_Bits1_0, 2).PadLeft(2, '0') + " (LANE2 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 2))"));
                        break;
                    case 0x3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(Lane2_Post_Cur_Set_Bits1_0, 2).PadLeft(2, '0') + " (LANE2 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 3))"));
                        break;

                }

                // Bit 2 is lane 2's max-reached flag; for 0x76 it is 1, so the "reached" text is
                // added.
                uint Lane2_Max_Post_Cursor = (uint)((m_RegValues & 0x04) >> 2);
                if (Lane2_Max_Post_Cursor == 0)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "0 (Lane2 MAX_POST CURSOR2_REACHED(maximum post cursor2 setting is yet to be reached))"));
                }
                else
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "1 (Lane2 MAX_POST CURSOR2_REACHED(maximum post cursor2 setting is reached))"));
                }

                // Bit 3 separates the two lane nibbles and is reported as reserved.
                uint Bit3 = (uint)((m_RegValues & 0x08) >> 3);
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", Convert.ToString(Bit3, 2) + " (RESERVED)"));

                // Lane 3's level uses the same layout as lane 2's, shifted up four bits. For 0x76,
                // (0x76 & 0x30) >> 4 = 3, so it prints "11".
                uint Lane3_Post_Cur_Set_Bits5_4 = (uint)((m_RegValues & 0x30) >> 4);
                switch (Lane3_Post_Cur_Set_Bits5_4)
                {
                    case 0x0:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 : ", Convert.ToString(Lane3_Post_Cur_Set_Bits5_4, 2).PadLeft(2, '0') + " (LANE3 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 0))"));
                        break;
                    case 0x1:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 : ", Convert.ToString(Lane3_Post_Cur_Set_Bits5_4, 2).PadLeft(2, '0') + " (LANE3 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 1))"));
                        break;
                    case 0x2:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 : ", Convert.ToString(Lane3_Post_Cur_Set_Bits5_4, 2).PadLeft(2, '0') + " (LANE3 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 2))"));
                        break;
                    case 0x3:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 : ", Convert.ToString(Lane3_Post_Cur_Set_Bits5_4, 2).PadLeft(2, '0') + " (LANE3 POST CURSOR2 SET(Training Pattern 2 or 3 with post cursor2 level 3))"));
                        break;
                }

                // Bit 6 is lane 3's max-reached flag, the counterpart of bit 2 for lane 2. For
                // 0x76 it is 1.
                uint Lane3_Max_Post_Cursor = (uint)((m_RegValues & 0x40) >> 6);
                if (Lane3_Max_Post_Cursor == 0)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 : ", "0 (Lane3 MAX_POST CURSOR2_REACHED(maximum post cursor2 setting is yet to be reached))"));
                }
                else
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 : ", "1 (Lane3 MAX_POST CURSOR2_REACHED(maximum post cursor2 setting is reached))"));
                }
                // Bit 7 is the reserved top bit. It is printed without padding because it is a
                // single digit.
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", Convert.ToString((uint)((m_RegValues & 0x80) >> 7), 2) + " (RESERVED)"));

                
            }
            catch (Exception ex)
            {
                // As in the other decoders, entries added before an exception remain in the list,
                // so the output may stop partway through the register.
                m_Host.WriteToDebugLogger(DebugModeType.ERR, "DP_ConfigRegMapping : GET_TRAINING_LANE2_3_SET2_REG_DETAILS() - " + ex.ToString());

            }
        }
        #endregion

        #endregion
    }
}
