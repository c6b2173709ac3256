/*
 * Turns one DP configuration register byte, held in the shared m_RegValues, into readable
 * bit-field rows appended to m_PayloadDetailsList. Each GET_..._REG_DETAILS method decodes a
 * single register. A caller must load m_RegValues first and read the rows afterwards, since these
 * methods neither clear the list nor return anything. The regional backlight methods decode
 * identical brightness bytes and differ only in the region number in their text.
 * GET_INVALID_REG_DETAILS covers an address with no decoder.
 */
using SelvaDex;
using System;
using System.Collections.Generic;
using AppFrameWork;

namespace NorveVo.DP_Aux_Decode
{
    public static partial class DP_ConfigRegMapping
    {
        private static bool m_eDPFlag = false;
        /// <summary>
        /// Public and static, so every caller shares one payload list and one register counter.
        /// </summary>
        public static List<byte> m_PayloadList = new List<byte>();
        public static int m_RegisterStartCount = 0;
        private static double m_DPCDVersion = 0;
        private static bool m_DETAILED_CAP_INFO_AVAILABLE = false;
        
        public static void GET_EDP_DBC_MAXIMUM_BRIGHTNESS_SET_REG_DETAILS()
        {
            // The low five bits give the level, shown in binary and as level times 5 percent. For
            // example, 0x2A keeps 01010, which is 10 and shown as 50%, and its bits 7:5 give 001.
            uint eBrightness = m_RegValues & 0x1Fu;
            // Convert.ToString in base 2 drops leading zeros, so PadLeft restores the field width:
            // 3 becomes 00011.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:0 : ", Convert.ToString(eBrightness, 2).PadLeft(5, '0') + " (Maximum backlight brightness level when the DYNAMIC_BACKLIGHT_ENABLE bit is set(" + (eBrightness * 5).ToString() + "%))"));
            // Masking then shifting moves bits 7:5 down to the range 0 to 7 before they are
            // printed as three digits.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 : ", Convert.ToString((m_RegValues & 0xE0) >> 5, 2).PadLeft(3, '0') + " (RESERVED)"));
        }
        
        public static void GET_REGIONAL_BACKLIGHT_BASE_REG_DETAILS()
        {
            // The whole byte is shown in binary as an offset, with no further decoding.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (This register defines an offset into the regional backlight control register))"));
        }
        
        public static void GET_REGIONAL_BACKLIGHT_BASE_0_REG_DETAILS()
        {
            // The byte is scaled from 0 to 255 onto 0 to 100 percent with integer arithmetic, so
            // the fraction is truncated. For example, 128 gives 12800 / 255 = 50, 1 gives 0 and
            // 255 gives 100.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Scaled backlight brightness for the region REGIONAL_BACKLIGHT_BASE+0(" + (m_RegValues * 100 / 255).ToString() + "% brightness))"));
        }
        
        public static void GET_REGIONAL_BACKLIGHT_BASE_1_REG_DETAILS()
        {
            // Uses the same scaling as region 0; only the region number in the text changes.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Scaled backlight brightness for the region REGIONAL_BACKLIGHT_BASE+1(" + (m_RegValues * 100 / 255).ToString() + "% brightness))"));
        }
        
        public static void GET_REGIONAL_BACKLIGHT_BASE_2_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Scaled backlight brightness for the region REGIONAL_BACKLIGHT_BASE+2(" + (m_RegValues * 100 / 255).ToString() + "% brightness))"));
        }

        public static void GET_REGIONAL_BACKLIGHT_BASE_3_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Scaled backlight brightness for the region REGIONAL_BACKLIGHT_BASE+3(" + (m_RegValues * 100 / 255).ToString() + "% brightness))"));
        }

        public static void GET_REGIONAL_BACKLIGHT_BASE_4_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Scaled backlight brightness for the region REGIONAL_BACKLIGHT_BASE+4(" + (m_RegValues * 100 / 255).ToString() + "% brightness))"));
        }
        
        public static void GET_REGIONAL_BACKLIGHT_BASE_5_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Scaled backlight brightness for the region REGIONAL_BACKLIGHT_BASE+5(" + (m_RegValues * 100 / 255).ToString() + "% brightness))"));
        }

        public static void GET_REGIONAL_BACKLIGHT_BASE_6_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Scaled backlight brightness for the region REGIONAL_BACKLIGHT_BASE+6(" + (m_RegValues * 100 / 255).ToString() + "% brightness))"));
        }

        public static void GET_REGIONAL_BACKLIGHT_BASE_7_REG_DETAILS()
        {
            // The same truncating formula shows 200 as 78%.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Scaled backlight brightness for the region REGIONAL_BACKLIGHT_BASE+7(" + (m_RegValues * 100 / 255).ToString() + "% brightness))"));
        }

        public static void GET_REGIONAL_BACKLIGHT_BASE_8_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Scaled backlight brightness for the region REGIONAL_BACKLIGHT_BASE+8(" + (m_RegValues * 100 / 255).ToString() + "% brightness))"));
        }

        public static void GET_REGIONAL_BACKLIGHT_BASE_9_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Scaled backlight brightness for the region REGIONAL_BACKLIGHT_BASE+9(" + (m_RegValues * 100 / 255).ToString() + "% brightness))"));
        }

        public static void GET_REGIONAL_BACKLIGHT_BASE_10_REG_DETAILS()
        {
            // For example, 50 gives 5000 / 255, shown as 19%.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Scaled backlight brightness for the region REGIONAL_BACKLIGHT_BASE+10(" + (m_RegValues * 100 / 255).ToString() + "% brightness))"));
        }

        public static void GET_REGIONAL_BACKLIGHT_BASE_11_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Scaled backlight brightness for the region REGIONAL_BACKLIGHT_BASE+11(" + (m_RegValues * 100 / 255).ToString() + "% brightness))"));
        }

        public static void GET_REGIONAL_BACKLIGHT_BASE_12_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Scaled backlight brightness for the region REGIONAL_BACKLIGHT_BASE+12(" + (m_RegValues * 100 / 255).ToString() + "% brightness))"));
        }

        public static void GET_REGIONAL_BACKLIGHT_BASE_13_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Scaled backlight brightness for the region REGIONAL_BACKLIGHT_BASE+13(" + (m_RegValues * 100 / 255).ToString() + "% brightness))"));
        }
        
        public static void GET_REGIONAL_BACKLIGHT_BASE_14_REG_DETAILS()
        {
            // This is the last regional register decoded here; 164 shows as 64%.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Scaled backlight brightness for the region REGIONAL_BACKLIGHT_BASE+14(" + (m_RegValues * 100 / 255).ToString() + "% brightness))"));
        }
        
        /// <summary>
        /// Adds one fixed row instead of decoded bits and writes the same text to the debug log at
        /// error level.
        /// </summary>
        public static void GET_INVALID_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", "Invalid register address"));
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "Invalid register address",DebLogIdentifierHost.Other);
        }
    }
}
