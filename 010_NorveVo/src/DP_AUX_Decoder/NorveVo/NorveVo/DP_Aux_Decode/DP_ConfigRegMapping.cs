/*
 * Decodes display register bytes into readable bit-field rows for touch and eKBM configuration
 * registers and for the eDP capability, display-control and backlight registers. Each decoder is a
 * static method with no parameters that reads shared class state. Single-byte registers come from
 * m_RegValues, and multi-byte registers come from m_PayloadList by index. Each decoder appends
 * BitsDiscription rows to m_PayloadDetailsList in ascending bit order; each row is a bit-range
 * label plus a binary string with its meaning. Decoders for registers spanning several addresses
 * also advance m_RegisterStartCount by the extra addresses they cover, so the shared values must
 * be set before each call.
 */
using System;
using System.Collections.Generic;

namespace NorveVo.DP_Aux_Decode
{
    public static partial class DP_ConfigRegMapping
    {
        /// <summary>
        /// Describes four payload bytes as the four version-number bytes, in payload order.
        /// m_PayloadList must hold at least four entries, because indexes 0 to 3 are read directly
        /// with no length check.
        /// </summary>
        public static void GET_TOUCH_PARAMETERS_REG_DETAILS()
        {
            // Convert.ToString with base 2 drops leading zeros, so PadLeft restores a full byte
            // width: a payload byte of 5 gives "101", padded to "00000101".
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[0], 2).PadLeft(8, '0') + "(Version number Byte1)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[1], 2).PadLeft(8, '0') + "(Version number Byte2)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[2], 2).PadLeft(8, '0') + "(Version number Byte3)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[3], 2).PadLeft(8, '0') + "(Version number Byte4)"));
            // The counter moves on by four, one step per payload byte described above. The
            // single-byte decoders below leave it unchanged.
            m_RegisterStartCount += 4;
        }
        /// <summary>
        /// Splits one register byte into its eight flags and emits exactly eight rows, bit 0 first.
        /// Each row carries the bit value and the meaning of that state.
        /// </summary>
        public static void GET_CONFIGURE_TOUCH_REG_DETAILS()
        {
            // Each flag is isolated with a one-bit mask and shifted down to 0 or 1, so the
            // comparisons below only test for zero. For example, 0xA5 (10100101) yields Bit0 = 1,
            // Bit1 = 0, Bit2 = 1, Bit5 = 1 and Bit7 = 1, and the rest are 0.
            uint Bit0 = (uint)(m_RegValues & 0b00000001);

            // The cast binds tighter than the shift, so the shift works on the masked unsigned
            // value and the result stays in 0..1.
            uint Bit1 = (uint)(m_RegValues & 0b00000010) >> 1;
            uint Bit2 = (uint)(m_RegValues & 0b00000100) >> 2;
            uint Bit3 = (uint)(m_RegValues & 0b00001000) >> 3;
            uint Bit4 = (uint)(m_RegValues & 0b00010000) >> 4;
            uint Bit5 = (uint)(m_RegValues & 0b00100000) >> 5;
            uint Bit6 = (uint)(m_RegValues & 0b01000000) >> 6;
            uint Bit7 = (uint)(m_RegValues & 0b10000000) >> 7;

            // Bit0 alone picks the disable or enable text. Every pair below follows the same
            // if/else, so each bit contributes exactly one row.
            if (Bit0 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (ENABLE_TOUCH(Disable Touch feature on the Sink device))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (ENABLE_TOUCH(Enable Touch feature on the Sink device))"));

            if (Bit1 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "0 (DATA_ACCESS_METHOD(interrupts are disabled))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "1 (DATA_ACCESS_METHOD(Interrupt-based))"));

            if (Bit2 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "0 (RESET(No device action is needed))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "1 (RESET(Reset Touch device/re-initialize firmware.))"));

            if (Bit3 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", "0 (GET_FEATURE_REPORT(No device action is needed))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("BiT 3 : ", "1 (GET_FEATURE_REPORT(Reset Touch device/re-initialize firmware))"));

            if (Bit4 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", "0 (SET_FEATURE_REPORT(No Device action is needed))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", "1 (SET_FEATURE_REPORT(Feature report is available at offset 0))"));

            if (Bit5 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", "0 (SET_OUTPUT_REPORT(No device action is needed.))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", "1 (SET_OUTPUT_REPORT(Output Report is available in the OUTPUT_REPORT register))"));

            if (Bit6 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 : ", "0 (SET_IDLE_RATE(No device action is needed.))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 : ", "1 (SET_IDLE_RATE(Touch Sink device originates Input Reports for the Report IDs))"));

            if (Bit7 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bits 7 : ", "0 (SET_LOW_POWER(Enter low-power state PM_State 3 for the Touch feature))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bits 7 : ", "1 (SET_LOW_POWER(Exit low-power state for the Touch feature))"));
        }
        /// <summary>
        /// Decodes bit 0 as the eKBM enable flag and reports bits 7:1 together as one reserved
        /// field, giving two rows.
        /// </summary>
        public static void GET_CONFIGURE_eKBM_REG_DETAILS()
        {
            uint Bit0 = (uint)(m_RegValues & 0b00000001);
            if (Bit0 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (ENABLE_eKBM(Disable non-digitizer eKBM functions on the Sink device))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (ENABLE_eKBM(Enable non-digitizer eKBM functions on the Sink device.))"));
            // Masking off bit 0 and shifting right by one leaves the seven upper bits as a number
            // from 0 to 127, padded to seven digits. For 0xB5 (10110101) that is 1011010.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString((m_RegValues & 0b11111110) >> 1, 2).PadLeft(7, '0') + " (RESERVED)"));
        }
        /// <summary>
        /// Walks m_PayloadList in steps of two, treating each pair as one 16-bit entry with the
        /// high byte first and the low byte second. The pairing assumes an even byte count, because
        /// index i + 1 is read without a bound check. An empty payload adds no rows and leaves the
        /// counter untouched.
        /// </summary>
        public static void GET_IDLE_RATES_REG_DETAILS()
        {
            for (int i = 0; i < m_PayloadList.Count; i = i + 2)
            {
                // The labels number bytes rather than pairs: the pair at i = 0 is tagged 1 MSB and
                // 2 LSB, and the pair at i = 2 is tagged 3 MSB and 4 LSB.
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 15:8 : ", Convert.ToString(m_PayloadList[i], 2).PadLeft(8, '0') + " (IDLE_RATES " + (i + 1).ToString() + " MSB)"));
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[(i + 1)], 2).PadLeft(8, '0') + " (IDLE_RATES " + (i + 2).ToString() + " LSB)"));
                // Adds two per pair, so a six-byte payload moves the counter on by six in total.
                m_RegisterStartCount += 2;
            }
        }
        /// <summary>
        /// Reads the first two payload bytes as the high and low halves of one 16-bit value and
        /// shows each half in binary. At least two bytes must be present.
        /// </summary>
        public static void GET_FEATURE_REPORT_SIZE_MAX_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 15:8 : ", Convert.ToString(m_PayloadList[0], 2).PadLeft(8, '0') + " (FEATURE_REPORT_SIZE_MAX MSB)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_PayloadList[1], 2).PadLeft(8, '0') + " (FEATURE_REPORT_SIZE_MAX LSB)"));
            // Two addresses were consumed, so the counter advances by two.
            m_RegisterStartCount += 2;
        }
        /// <summary>
        /// Emits one descriptive row without decoding any payload bytes, because this register is a
        /// large block rather than a bit field.
        /// </summary>
        public static void GET_HID_CLASS_DESCRIPTORS_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("", "(Mandatory (HID and Report) and optional (physical and vendor-specific) Descriptors from the Sink device)"));
            // Moves the counter over the descriptor block in one step, counting 4095 further
            // addresses as covered by this entry.
            m_RegisterStartCount += 4095;
        }
        /// <summary>
        /// Like the descriptor block, this area is summarised in a single row and its contents are
        /// not parsed.
        /// </summary>
        public static void GET_REPORT_DATA_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("", "(Contains the Input Report and Feature Report)"));
            // Advances the counter past 1023 further addresses for the report area.
            m_RegisterStartCount += 1023;
        }
        /// <summary>
        /// Same pattern as the report-data block: one summary row and a 1023-address step.
        /// </summary>
        public static void GET_OUTPUT_REPORT_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("", "(Contains the output Report)"));
            m_RegisterStartCount += 1023;
        }

        #region EDP REGISTE MAPPING
        /// <summary>
        /// Maps the whole revision byte to an eDP version label and still shows the raw byte in
        /// binary.
        /// </summary>
        public static void GET_EDP_DPCD_REV_REG_DETAILS()
        {
            // Only the exact values 0x00 to 0x03 have names; any other byte, such as 0x04 or 0xFF,
            // falls through to the default row. For 0x02 the row reads 00000010 followed by the
            // 1.3 label.
            switch (m_RegValues)
            {
                case 0x00:
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (eDP version 1.1 or lower)"));
                    break;
                case 0x01:
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (eDP version 1.2)"));
                    break;
                case 0x02:
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (eDP version 1.3)"));
                    break;
                case 0x03:
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (eDP version 1.4)"));
                    break;
                default:
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (eDP version Unknow)"));
                    break;

            }
        }


        /// <summary>
        /// Decodes eight independent capability flags, one row per bit from bit 0 to bit 7. It uses
        /// the same mask-and-shift pattern as the touch configuration decoder.
        /// </summary>
        public static void GET_EDP_GENERAL_CAPABILITY_REGISTER_1_REG_DETAILS()
        {
            uint Bit0 = (uint)(m_RegValues & 0b00000001);
            uint Bit1 = (uint)(m_RegValues & 0b00000010) >> 1;
            uint Bit2 = (uint)(m_RegValues & 0b00000100) >> 2;
            uint Bit3 = (uint)(m_RegValues & 0b00001000) >> 3;
            uint Bit4 = (uint)(m_RegValues & 0b00010000) >> 4;
            uint Bit5 = (uint)(m_RegValues & 0b00100000) >> 5;
            uint Bit6 = (uint)(m_RegValues & 0b01000000) >> 6;
            uint Bit7 = (uint)(m_RegValues & 0b10000000) >> 7;
            // Set and cleared bits produce different texts, and some cleared-state texts name only
            // the field. The row count is therefore fixed at eight, but the text length varies.
            if (Bit0 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (TCON_BACKLIGHT_ADJUSTMENT_CAPABLE(BL_PWM_DIM eDP connector pin directly controls the backlight controller))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (TCON_BACKLIGHT_ADJUSTMENT_CAPABLE(TCON has brightness and/or PWM frequency control capabilities for the backlight))"));

            if (Bit1 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "0 (BACKLIGHT_PIN_ENABLE_CAPABLE)"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "1 (BACKLIGHT_PIN_ENABLE_CAPABLE(Sink device supports display backlight enable through the BL_ENABLE eDP connector pin))"));

            if (Bit2 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "0 (BACKLIGHT_AUX_ENABLE_CAPABLE)"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "1 (BACKLIGHT_AUX_ENABLE_CAPABLE(Sink device supports display backlight enable through the BACKLIGHT_ENABLE bit))"));

            if (Bit3 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", "0 (PANEL_SELF_TEST_PIN_ENABLE_CAPABLE(No device action is needed))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", "1 (PANEL_SELF_TEST_PIN_ENABLE_CAPABLE(Indicates that the panel supports the LCD_Self_Test eDP connector pin))"));

            if (Bit4 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", "0 (PANEL_SELF_TEST_AUX_ENABLE_CAPABLE(Panel does not supports the PANEL_SELF_TEST_ENABLE bit in the eDP_CONFIGURATION_SET registe))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", "1 (PANEL_SELF_TEST_AUX_ENABLE_CAPABLE(Panel supports the PANEL_SELF_TEST_ENABLE bit in the eDP_CONFIGURATION_SET registe))"));

            if (Bit5 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", "0 (FRC_ENABLE_CAPABLE(Panel does not supports the FRC_ENABLE bit in the EDP_DISPLAY_CONTROL_REGISTER register))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", "1 (FRC_ENABLE_CAPABLE(Panel supports the FRC_ENABLE bit in the EDP_DISPLAY_CONTROL_REGISTER register))"));

            if (Bit6 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 : ", "0 (COLOR_ENGINE_CAPABLE(Sink device does not includes color engine capability))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 : ", "1 (COLOR_ENGINE_CAPABLE(Sink device includes color engine capability))"));

            if (Bit7 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", "0 (SET_POWER_CAPABLE(Indicates that the SET_POWER and SET_DP_PWR_VOLTAGE register))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", "1 (SET_POWER_CAPABLE(Indicates that the panel power state can be controlled through the SET_POWER & SET_DP_PWR_VOLTAGE))"));

        }
        /// <summary>
        /// Eight flags produce one row each, describing a backlight adjustment capability in its
        /// cleared or set state.
        /// </summary>
        public static void GET_EDP_BACKLIGHT_ADJUSTMENT_CAPABILITIES_REGISTER_REG_DETAILS()
        {
            // For 0x06 (00000110) only Bit1 and Bit2 come out as 1, so only those two rows use the
            // set-state wording.
            uint Bit0 = (uint)(m_RegValues & 0b00000001);
            uint Bit1 = (uint)(m_RegValues & 0b00000010) >> 1;
            uint Bit2 = (uint)(m_RegValues & 0b00000100) >> 2;
            uint Bit3 = (uint)(m_RegValues & 0b00001000) >> 3;
            uint Bit4 = (uint)(m_RegValues & 0b00010000) >> 4;
            uint Bit5 = (uint)(m_RegValues & 0b00100000) >> 5;
            uint Bit6 = (uint)(m_RegValues & 0b01000000) >> 6;
            uint Bit7 = (uint)(m_RegValues & 0b10000000) >> 7;

            if (Bit0 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (BACKLIGHT_BRIGHTNESS_PWM_PIN_CAPABLE(Sink device does not support backlight brightness adjustment through the BL_PWM_DIM eDP connector pin))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (BACKLIGHT_BRIGHTNESS_PWM_PIN_CAPABLE(Sink device supports backlight brightness adjustment through the BL_PWM_DIM eDP connector pin))"));

            if (Bit1 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "0 (BACKLIGHT_BRIGHTNESS_AUX_SET_CAPABLE)"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "1 (BACKLIGHT_BRIGHTNESS_AUX_SET_CAPABLE(Sink device supports a 1-byte and 2 byte setting for backlight brightness))"));

            if (Bit2 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "0 (BACKLIGHT_BRIGHTNESS_BYTE_COUNT(Sink device does not support 1-byte setting for backlight brightness))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "1 (BACKLIGHT_BRIGHTNESS_BYTE_COUNT(Sink device supports a 1-byte setting for backlight brightness))"));

            if (Bit3 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", "0 (BACKLIGHT_AUX_PWM_PRODUCT_CAPABLE(Source device can not combine the backlight brightness levels set through the AUX and BL_PWM_DIM eDp Connector pin))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", "1 (BACKLIGHT_AUX_PWM_PRODUCT_CAPABLE(Source device can combine the backlight brightness levels set through the AUX and BL_PWM_DIM eDp Connector pin))"));

            if (Bit4 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", "0 (BACKLIGHT_FREQ_PWM_PIN_PASS-THRU_CAPABLE)"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", "1 (BACKLIGHT_FREQ_PWM_PIN_PASS-THRU_CAPABLE(Indicates that the ability to directly pass the PWM frequency applied to the BL_PWM_DIM eDP connector pin to the backlight current Source device))"));

            if (Bit5 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", "0 (BACKLIGHT_FREQ_AUX_SET_CAPABLE(Source device can not set the PWM frequency of the backlight current Source device))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", "1 (BACKLIGHT_FREQ_AUX_SET_CAPABLE(Source device can set the PWM frequency of the backlight current Source device))"));

            if (Bit6 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 : ", "0 (DYNAMIC_BACKLIGHT_CAPABLE(Sink device does not includes  dynamic backlight control capability))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 : ", "1 (DYNAMIC_BACKLIGHT_CAPABLE(Sink device includes dynamic backlight control capability))"));

            if (Bit7 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", "0 (VBLANK_BACKLIGHT_UPDATE_CAPABLE(Panel can only apply new settings immediately))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", "1 (VBLANK_BACKLIGHT_UPDATE_CAPABLE(Panel supports the application of all new backlight))"));

        }
        /// <summary>
        /// Reports the overdrive flag in bit 0 and shows bits 7:1 as one reserved field, the same
        /// two-row layout as the eKBM decoder.
        /// </summary>
        public static void GET_EDP_GENERAL_CAPABILITY_REGISTER_2_REG_DETAILS()
        {
            uint Bit0 = (uint)(m_RegValues & 0b00000001);
            if (Bit0 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (OVERDRIVE_ENGINE_ENABLED(Sink device does not include LCD Overdrive functionality))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (OVERDRIVE_ENGINE_ENABLED(Sink device includes LCD Overdrive functionality))"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString((m_RegValues & 0b11111110) >> 1, 2).PadLeft(7, '0') + " (RESERVED)"));
        }
        /// <summary>
        /// Splits the byte into two 4-bit region counts, each from 0 to 15.
        /// </summary>
        public static void GET_EDP_GENERAL_CAPABILITY_REGISTER_3_REG_DETAILS()
        {
            // The low nibble gives the horizontal count. For 0x43 it is 3, shown as 0011.
            uint Value0 = (uint)(m_RegValues & 0b00001111);
            // The high nibble is masked before shifting so only bits 7:4 remain. For 0x43 it is 4,
            // shown as 0100.
            uint Value4 = (uint)(m_RegValues & 0b11110000) >> 4;
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(Value0, 2).PadLeft(4, '0') + " (X_REGION_CAP(number of independently controllable 1D backlight regions in the horizontal direction))"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(Value4, 2).PadLeft(4, '0') + " (Y_REGION_CAP(number of independently controllable 1D backlight regions in the Vertical direction))"));

        }
        /// <summary>
        /// Produces six rows in ascending bit order: four single-bit enables, one three-bit
        /// reserved group, and bit 7.
        /// </summary>
        public static void GET_EDP_DISPLAY_CONTROL_REGISTER_REG_DETAILS()
        {
            uint Bit0 = (uint)(m_RegValues & 0b00000001);
            uint Bit1 = (uint)(m_RegValues & 0b00000010) >> 1;
            uint Bit2 = (uint)(m_RegValues & 0b00000100) >> 2;
            uint Bit3 = (uint)(m_RegValues & 0b00001000) >> 3;
            uint Bit7 = (uint)(m_RegValues & 0b10000000) >> 7;
            // Bits 6:4 are taken as one group value from 0 to 7. For 0x35 (00110101), masking
            // gives 0x30 and the shift gives 3, shown as 011.
            uint bits654 = (uint)(m_RegValues & 0b01110000) >> 4;

            if (Bit0 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (BACKLIGHT_ENABLE(Disable the display backlight))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (BACKLIGHT_ENABLE(Enable the display backlight))"));

            if (Bit1 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "0 (BLACK_VIDEO_ENABLE(disable Black Video on display))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "1 (BLACK_VIDEO_ENABLE(Enable Black Video on display))"));

            if (Bit2 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "0 (FRC_ENABLE(disable 2-bit Frame Rate Control from TCON output that drives column drivers))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "1 (FRC_ENABLE(Enable 2-bit Frame Rate Control from TCON output that drives column drivers))"));

            if (Bit3 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", "0 (COLOR_ENGINE_ENABLE(disable color engine feature in the Sink device))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", "1 (COLOR_ENGINE_ENABLE(Enable color engine feature in the Sink device))"));

            // The reserved group is emitted between bit 3 and bit 7, keeping the rows in ascending
            // bit order.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 6:4 : ", Convert.ToString(bits654, 2).PadLeft(3, '0') + " (RESERVED)"));

            if (Bit7 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", "0 (VBLANK_BACKLIGHT_UPDATE_ENABLE)"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", "1 (VBLANK_BACKLIGHT_UPDATE_ENABLE(Apply all new backlight settings at the start of the next vertical blanking interval))"));
        }
        /// <summary>
        /// Decodes a two-bit mode field followed by six single-bit flags, giving seven rows in all.
        /// </summary>
        public static void GET_EDP_BACKLIGHT_MODE_SET_REGISTER_REG_DETAILS()
        {
            // The two-bit mode value ranges from 0 to 3. For 0x06 it is 2, and Bit2 is 1.
            uint bits10 = (uint)(m_RegValues & 0b00000011);
            uint Bit2 = (uint)(m_RegValues & 0b00000100) >> 2;
            uint Bit3 = (uint)(m_RegValues & 0b00001000) >> 3;
            uint Bit4 = (uint)(m_RegValues & 0b00010000) >> 4;
            uint Bit5 = (uint)(m_RegValues & 0b00100000) >> 5;
            uint Bit6 = (uint)(m_RegValues & 0b01000000) >> 6;
            uint Bit7 = (uint)(m_RegValues & 0b10000000) >> 7;

            // The four cases cover every value a two-bit mask can produce, so exactly one mode row
            // is always added and no default branch is needed.
            switch (bits10)
            {
                case 0x00:
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", "00 (Backlight is controlled by the BL_PWM_DIM eDP connector pin)"));
                    break;
                case 0x01:
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", "01 (Backlight brightness pre-set level)"));
                    break;
                case 0x02:
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", "10 (Backlight is controlled by the EDP_BACKLIGHT_BRIGHTNESS_MSB and EDP_BACKLIGHT_BRIGHTNESS_LSB registers)"));
                    break;
                case 0x03:
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", "11 (Backlight is controlled by the BL_PWM_DIM and EDP_BACKLIGHT_BRIGHTNESS_LSB registers)"));
                    break;
            }
            if (Bit2 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "0 (BACKLIGHT_FREQ_PWM_PIN_PASS-THRU_ENABLE(Disable the display backlight frequency to be controlled by the BL_PWM_DIM))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "1 (BACKLIGHT_FREQ_PWM_PIN_PASS-THRU_ENABLE(Enable the display backlight frequency to be controlled by the BL_PWM_DIM))"));

            if (Bit3 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", "0 (BACKLIGHT_FREQ_AUX_SET_ENABLE(No device action is needed))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", "1 (BACKLIGHT_FREQ_AUX_SET_ENABLE(Indicates that the panel supports the LCD_Self_Test eDP connector pin))"));

            if (Bit4 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", "0 (DYNAMIC_BACKLIGHT_ENABLE(Disable dynamic backlight control))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", "1 (DYNAMIC_BACKLIGHT_ENABLE(Enable dynamic backlight control))"));

            if (Bit5 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", "0 (REGIONAL_BACKLIGHT_ENABLE(Disable regional backlight control))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", "1 (REGIONAL_BACKLIGHT_ENABLE(Enable regional backlight control))"));

            if (Bit6 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 : ", "0 (UPDATE_REGION_BRIGHTNESS(No region brightness update))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 : ", "1 (UPDATE_REGION_BRIGHTNESS(Update region brightness))"));

            // Bit 7 is reserved, yet both states still add a row, so this decoder always emits
            // seven rows.
            if (Bit7 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", "0 (RESERVED)"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", "1 (RESERVED)"));
        }
        /// <summary>
        /// Shows the brightness high byte as eight binary digits without combining it with the low
        /// byte. Each half is decoded by its own method.
        /// </summary>
        public static void GET_EDP_BACKLIGHT_BRIGHTNESS_MSB_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Display backlight brightness control, most significant bits)"));
        }
        public static void GET_EDP_BACKLIGHT_BRIGHTNESS_LSB_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Display backlight brightness control, Least significant bits)"));
        }
        /// <summary>
        /// The low five bits hold the count, from 0 to 31, and the top three bits are shown as
        /// reserved.
        /// </summary>
        public static void GET_EDP_PWMGEN_BIT_COUNT_REG_DETAILS()
        {
            // For 0x2B (00101011) the mask gives 01011, which is 11, and bits 7:5 give 001.
            uint Value0 = (uint)(m_RegValues & 0b00011111);
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(Value0, 2).PadLeft(5, '0') + " (EDP_PWMGEN_BIT_COUNT)"));
            // Masking with 0b11100000 before shifting by five keeps only the three top bits,
            // giving 0 to 7 padded to three digits.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 : ", Convert.ToString((m_RegValues & 0b11100000) >> 5, 2).PadLeft(3, '0') + " (RESERVED)"));
        }
        /// <summary>
        /// Same five-bit and three-bit split as the bit-count register, labelled as the lower limit
        /// for that field.
        /// </summary>
        public static void GET_EDP_PWMGEN_BIT_COUNT_CAP_MIN_REG_DETAILS()
        {
            uint Value0 = (uint)(m_RegValues & 0b00011111);
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(Value0, 2).PadLeft(5, '0') + " Minimum allowed value for field 4:0 of the EDP_PWMGEN_BIT_COUNT"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 : ", Convert.ToString((m_RegValues & 0b11100000) >> 5, 2).PadLeft(3, '0') + " (RESERVED)"));
        }
        /// <summary>
        /// Same split again, labelled as the upper limit for that field.
        /// </summary>
        public static void GET_EDP_PWMGEN_BIT_COUNT_CAP_MAX_REG_DETAILS()
        {
            uint Value0 = (uint)(m_RegValues & 0b00011111);
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(Value0, 2).PadLeft(5, '0') + " Maximum allowed value for field 4:0 of the EDP_PWMGEN_BIT_COUNT"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 : ", Convert.ToString((m_RegValues & 0b11100000) >> 5, 2).PadLeft(3, '0') + " (RESERVED)"));
        }
        /// <summary>
        /// Reports bit 0 as the fault flag and groups bits 7:1 as reserved, two rows in total.
        /// </summary>
        public static void GET_EDP_BACKLIGHT_CONTROL_STATUS_REG_DETAILS()
        {
            uint Bit0 = (uint)(m_RegValues & 0b00000001);
            if (Bit0 == 0) m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (Fault Condition(Indicates normal operation))"));
            else m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (Fault Condition(Indicates a backlight fault condition that prevents proper operation))"));

            // Bit 0 is removed before the shift, so a fault-flagged 0x01 shows the reserved field
            // as 0000000.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString((m_RegValues & 0b11111110) >> 1, 2).PadLeft(7, '0') + " (RESERVED)"));
        }
        /// <summary>
        /// The frequency value fills the whole byte, so it is shown in full as one eight-digit row.
        /// </summary>
        public static void GET_EDP_BACKLIGHT_FREQ_SET_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Display backlight PWM frequency control value)"));
        }
        /// <summary>
        /// The minimum value is split across three registers: high, middle and low. Each method
        /// shows only its own byte.
        /// </summary>
        public static void GET_EDP_BACKLIGHT_FREQ_CAP_MIN_MSB_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Most significant bits of the minimum value allowed for (F × P))"));
        }
        public static void GET_EDP_BACKLIGHT_FREQ_CAP_MIN_MID_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Middle bits of the minimum value allowed for (F × P),)"));
        }
        /// <summary>
        /// Only bits 1:0 of this byte belong to the minimum value. This gives two rows: the value
        /// bits and the six reserved bits above them.
        /// </summary>
        public static void GET_EDP_BACKLIGHT_FREQ_CAP_MIN_LSB_REG_DETAILS()
        {
            // For 0xFE (11111110) the low two bits are 10 and the shifted upper field is 111111.
            uint bits10 = (uint)(m_RegValues & 0b00000011);
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(bits10, 2).PadLeft(2, '0') + " (Least significant bits of the minimum value allowed for (F × P),)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 : ", Convert.ToString((m_RegValues & 0b11111100) >> 2, 2).PadLeft(6, '0') + " (RESERVED)"));
        }
        /// <summary>
        /// Upper-limit counterpart of the three-register minimum set, again showing one byte per
        /// method.
        /// </summary>
        public static void GET_EDP_BACKLIGHT_FREQ_CAP_MAX_MSB_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Most significant bits of the maximum value allowed for (F × P)"));
        }
        public static void GET_EDP_BACKLIGHT_FREQ_CAP_MAX_MID_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Middle bits of the maximum value allowed for (F × P)"));
        }
        /// <summary>
        /// Mirrors the minimum low-byte decoder: two value bits and a six-bit reserved group.
        /// </summary>
        public static void GET_EDP_BACKLIGHT_FREQ_CAP_MAX_LSB_REG_DETAILS()
        {
            uint bits10 = (uint)(m_RegValues & 0b00000011);
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(bits10, 2).PadLeft(2, '0') + " (Least significant bits of the maximum value allowed for (F × P)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 : ", Convert.ToString((m_RegValues & 0b11111100) >> 2, 2).PadLeft(6, '0') + " (RESERVED)"));
        }
        /// <summary>
        /// Converts the five-bit brightness code into a percentage by multiplying by five, then
        /// shows bits 7:5 as reserved.
        /// </summary>
        public static void GET_EDP_DBC_MINIMUM_BRIGHTNESS_SET_REG_DETAILS()
        {
            uint bits40 = (uint)(m_RegValues & 0b00011111);
            // The percentage is bits40 * 5, so a code of 4 (00100) reads 20% and a code of 20
            // (10100) reads 100%.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(bits40, 2).PadLeft(5, '0') + " (Minimum backlight brightness level when the DYNAMIC_BACKLIGHT_ENABLE bit is set(" + (bits40 * 5).ToString() + "%))"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 : ", Convert.ToString((m_RegValues & 0b11100000) >> 5, 2).PadLeft(3, '0') + " (RESERVED)"));
        }


        #endregion
    }
}
