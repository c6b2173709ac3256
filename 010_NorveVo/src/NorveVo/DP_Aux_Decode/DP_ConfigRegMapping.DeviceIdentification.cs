/*
 * Decodes device-capability, sink-count, revision, device-identification-string and IEEE OUI
 * register bytes into readable per-bit entries, each stored as a BitsDiscription (label plus
 * binary text and meaning) appended to the shared m_PayloadDetailsList. The decoders take no
 * arguments and return nothing. They read the register value from class-level state (m_RegValues,
 * or m_PayloadList for the multi-byte detailed-capability layout), so the caller must set those
 * fields, plus m_DPCDVersion and m_DETAILED_CAP_INFO_AVAILABLE, before each call. Each decoder can
 * be reached by name through GetMethod. Entries accumulate across calls, because nothing here
 * clears the list.
 */
using System.Reflection;
using AppFrameWork;

namespace NorveVo.DP_Aux_Decode
{
    public static partial class DP_ConfigRegMapping
    {
        /// <summary>
        /// Looks up a public static method by name on objType and runs it with no target and no
        /// arguments, which fits the parameterless static decoders below. A name that matches no
        /// public method makes GetMethod return null, so the Invoke call throws
        /// NullReferenceException. Overloaded names throw AmbiguousMatchException, and an instance
        /// method fails because the target is null.
        /// </summary>
        static void GetMethod(string methodName, Type objType)
        {
            try
            {
                // Reflection wraps an exception raised inside the invoked decoder in a
                // TargetInvocationException, so it also lands in the catch below. It is logged
                // with the same "Method not found" text even though the method was found.
                objType.GetMethod(methodName).Invoke(null, null);
            }
            catch (Exception e)
            {
                // This path logs through FWAppObj.FWHost, while the decoders log through m_Host.
                // The two loggers are set up separately, and either one being null here would
                // throw out of the catch block.
                FWAppObj.FWHost!.WriteToDebugLogger(DebugModeType.None, "Method not found " + e.ToString(),
                    DebLogIdentifierHost.BRIVATRA_PPT);
            }
        }

        /// <summary>
        /// Chooses between two layouts. When the detailed-capability flag is clear, it decodes one
        /// byte from m_RegValues, and only for DPCD versions 1.0 and 1.1. When the flag is set, it
        /// walks m_PayloadList in four-byte records, one per downstream port. Any other
        /// m_DPCDVersion value with the flag clear adds no entries at all.
        /// </summary>
        public static void GET_DETAILED_CAP_INFO_AVAILABLE_REG_DETAILS()
        {
            try
            {
                if (!m_DETAILED_CAP_INFO_AVAILABLE)
                {
                    if (m_DPCDVersion == 1.0)
                    {
                        // For version 1.0 the whole byte is shown as reserved. Convert.ToString
                        // without PadLeft drops leading zeros, so a value of 5 appears as "101",
                        // not "00000101".
                        m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2) + " (RESERVED)"));
                    }
                    else if (m_DPCDVersion == 1.1)
                    {
                        // Splits the byte into three fields: bits 2:0 give the port type, bit 3
                        // gives HPD awareness, and bits 7:4 give the non-EDID attribute. For
                        // example, 0x9B (1001 1011) gives type 011 = 3 (HDMI), bit 3 = 1 (HPD
                        // aware) and upper nibble 1001 = 9, which falls to the reserved attribute
                        // text.
                        uint DWN_STRM_PORTX_TYPE = (uint)(m_RegValues & 0x07);
                        uint DWN_STRM_PORTX_PRESENT = (uint)(m_RegValues & 0x08) >> 3;
                        uint DWN_STRM_PORTX_BPC_SUPPORT = (uint)((m_RegValues & 0xF0) >> 4);
                        // The three-bit type can only be 0 to 7. Values 0 to 5 are named, and 6
                        // and 7 reach the default branch.
                        switch (DWN_STRM_PORTX_TYPE)
                        {
                            case 0:
                                // PadLeft(3, '0') keeps the field exactly three binary digits
                                // wide, so type 1 prints as "001".
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(DWN_STRM_PORTX_TYPE, 2).PadLeft(3, '0') + " (DWN_STRM_PORTX_TYPE (DisplayPort))"));
                                break;
                            case 1:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(DWN_STRM_PORTX_TYPE, 2).PadLeft(3, '0') + " (DWN_STRM_PORTX_TYPE (Analog VGA))"));
                                break;
                            case 2:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(DWN_STRM_PORTX_TYPE, 2).PadLeft(3, '0') + " (DWN_STRM_PORTX_TYPE (DVI))"));
                                break;
                            case 3:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(DWN_STRM_PORTX_TYPE, 2).PadLeft(3, '0') + " (DWN_STRM_PORTX_TYPE (HDMI))"));
                                break;
                            case 4:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(DWN_STRM_PORTX_TYPE, 2).PadLeft(3, '0') + " (DWN_STRM_PORTX_TYPE (Other without EDID support))"));
                                break;
                            case 5:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(DWN_STRM_PORTX_TYPE, 2).PadLeft(3, '0') + " (DWN_STRM_PORTX_TYPE (DP++))"));
                                break;
                            default:
                                // The reserved text here has no surrounding parentheses, unlike
                                // the named cases, so any parser of these strings sees a different
                                // shape for types 6 and 7.
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(DWN_STRM_PORTX_TYPE, 2).PadLeft(3, '0') + " DWN_STRM_PORTX_TYPE (RESERVED)"));
                                break;
                        }
                        if (DWN_STRM_PORTX_PRESENT == 0)
                            m_PayloadDetailsList!.Add(new BitsDiscription("Bit 3 : ", "0 (Downstream port is not HPD aware)"));
                        else
                            m_PayloadDetailsList!.Add(new BitsDiscription("Bit 3 : ", "1 (Downstream port is HPD aware)"));
                        // The four-bit attribute is named for values 1 to 5 and 7. Values 0, 6 and
                        // 8 to 15 all print as reserved, so value 6 sits between named entries but
                        // has no label.
                        switch (DWN_STRM_PORTX_BPC_SUPPORT)
                        {
                            case 1:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(DWN_STRM_PORTX_BPC_SUPPORT, 2).PadLeft(4, '0') + " (NON_EDID_DWN_STRM_PORTX_ATTRIBUTE (720 X 480 Interlaced 60Hz))"));
                                break;
                            case 2:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(DWN_STRM_PORTX_BPC_SUPPORT, 2).PadLeft(4, '0') + " (NON_EDID_DWN_STRM_PORTX_ATTRIBUTE (720 X 480 Interlaced 50Hz))"));
                                break;
                            case 3:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(DWN_STRM_PORTX_BPC_SUPPORT, 2).PadLeft(4, '0') + " (NON_EDID_DWN_STRM_PORTX_ATTRIBUTE (1920 X 1080 Interlaced 60Hz))"));
                                break;
                            case 4:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(DWN_STRM_PORTX_BPC_SUPPORT, 2).PadLeft(4, '0') + " (NON_EDID_DWN_STRM_PORTX_ATTRIBUTE (1920 X 1080 Interlaced 50Hz))"));
                                break;
                            case 5:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(DWN_STRM_PORTX_BPC_SUPPORT, 2).PadLeft(4, '0') + " (NON_EDID_DWN_STRM_PORTX_ATTRIBUTE (1280 X 720 Progressive 60Hz))"));
                                break;
                            case 7:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(DWN_STRM_PORTX_BPC_SUPPORT, 2).PadLeft(4, '0') + " (NON_EDID_DWN_STRM_PORTX_ATTRIBUTE (1280 X 720 Progressive 50Hz))"));
                                break;
                            default:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(DWN_STRM_PORTX_BPC_SUPPORT, 2).PadLeft(4, '0') + " (NON_EDID_DWN_STRM_PORTX_ATTRIBUTE (RESERVED))"));
                                break;
                        }
                    }
                }
                else
                {
                    // Each loop step consumes one four-byte record and also advances the shared
                    // m_RegisterAddress by 4. After the loop that field has moved by four times
                    // the number of records, and later code reading it sees the moved value. An
                    // empty list adds nothing and moves nothing.
                    for (int i = 0; i < m_PayloadList!.Count; i += 0x04, m_RegisterAddress += 0x04)
                    {
                        // Byte 0 of each record uses the same bit layout as the single-byte path
                        // above: type in bits 2:0, HPD in bit 3 and attribute in bits 7:4.
                        uint DWN_STRM_PORTX_TYPE = (uint)(m_PayloadList[i] & 0x07);
                        uint DWN_STRM_PORTX_PRESENT = (uint)(m_PayloadList[i] & 0x08) >> 3;
                        uint DWN_STRM_PORTX_BPC_SUPPORT = (uint)((m_PayloadList[i] & 0xF0) >> 4);
                        // Same type naming as the single-byte path. The label text is repeated
                        // here, so changing a name means editing both switches.
                        switch (DWN_STRM_PORTX_TYPE)
                        {
                            case 0:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(DWN_STRM_PORTX_TYPE, 2).PadLeft(3, '0') + " (DWN_STRM_PORTX_TYPE (DisplayPort))"));
                                break;
                            case 1:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(DWN_STRM_PORTX_TYPE, 2).PadLeft(3, '0') + " (DWN_STRM_PORTX_TYPE (Analog VGA))"));
                                break;
                            case 2:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(DWN_STRM_PORTX_TYPE, 2).PadLeft(3, '0') + " (DWN_STRM_PORTX_TYPE (DVI))"));
                                break;
                            case 3:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(DWN_STRM_PORTX_TYPE, 2).PadLeft(3, '0') + " (DWN_STRM_PORTX_TYPE (HDMI))"));
                                break;
                            case 4:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(DWN_STRM_PORTX_TYPE, 2).PadLeft(3, '0') + " (DWN_STRM_PORTX_TYPE (Other without EDID support))"));
                                break;
                            case 5:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(DWN_STRM_PORTX_TYPE, 2).PadLeft(3, '0') + " (DWN_STRM_PORTX_TYPE (DP++))"));
                                break;
                            default:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 2:0 : ", Convert.ToString(DWN_STRM_PORTX_TYPE, 2).PadLeft(3, '0') + " DWN_STRM_PORTX_TYPE (RESERVED)"));
                                break;
                        }
                        if (DWN_STRM_PORTX_PRESENT == 0)
                            m_PayloadDetailsList!.Add(new BitsDiscription("Bit 3 : ", "0 (Downstream port is not HPD aware)"));
                        else
                            m_PayloadDetailsList!.Add(new BitsDiscription("Bit 3 : ", "1 (Downstream port is HPD aware)"));
                        // Same attribute table as the single-byte path: 1 to 5 and 7 are named,
                        // and everything else is reserved.
                        switch (DWN_STRM_PORTX_BPC_SUPPORT)
                        {
                            case 1:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(DWN_STRM_PORTX_BPC_SUPPORT, 2).PadLeft(4, '0') + " (NON_EDID_DWN_STRM_PORTX_ATTRIBUTE (720 X 480 Interlaced 60Hz))"));
                                break;
                            case 2:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(DWN_STRM_PORTX_BPC_SUPPORT, 2).PadLeft(4, '0') + " (NON_EDID_DWN_STRM_PORTX_ATTRIBUTE (720 X 480 Interlaced 50Hz))"));
                                break;
                            case 3:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(DWN_STRM_PORTX_BPC_SUPPORT, 2).PadLeft(4, '0') + " (NON_EDID_DWN_STRM_PORTX_ATTRIBUTE (1920 X 1080 Interlaced 60Hz))"));
                                break;
                            case 4:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(DWN_STRM_PORTX_BPC_SUPPORT, 2).PadLeft(4, '0') + " (NON_EDID_DWN_STRM_PORTX_ATTRIBUTE (1920 X 1080 Interlaced 50Hz))"));
                                break;
                            case 5:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(DWN_STRM_PORTX_BPC_SUPPORT, 2).PadLeft(4, '0') + " (NON_EDID_DWN_STRM_PORTX_ATTRIBUTE (1280 X 720 Progressive 60Hz))"));
                                break;
                            case 7:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(DWN_STRM_PORTX_BPC_SUPPORT, 2).PadLeft(4, '0') + " (NON_EDID_DWN_STRM_PORTX_ATTRIBUTE (1280 X 720 Progressive 50Hz))"));
                                break;
                            default:
                                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(DWN_STRM_PORTX_BPC_SUPPORT, 2).PadLeft(4, '0') + " (NON_EDID_DWN_STRM_PORTX_ATTRIBUTE (RESERVED))"));
                                break;
                        }
                        // Bytes 1 to 3 of the record are read only for types 0, 1, 2, 3 and 5.
                        // Types 4, 6 and 7 emit nothing for them. If the list length is not a
                        // multiple of four and the last record is short, reading i+1 to i+3 throws
                        // ArgumentOutOfRangeException. The catch then logs it, and entries already
                        // added stay in the list.
                        if (DWN_STRM_PORTX_TYPE == 0)
                        {
                            // For type 0 the three extra bytes are shown raw, each padded to eight
                            // binary digits and marked reserved.
                            m_PayloadDetailsList!.Add(new BitsDiscription("Byte 1 : ", Convert.ToString(m_PayloadList[i + 1], 2).PadLeft(8, '0') + " (RESERVED)"));
                            m_PayloadDetailsList!.Add(new BitsDiscription("Byte 2 : ", Convert.ToString(m_PayloadList[i + 2], 2).PadLeft(8, '0') + " (RESERVED)"));
                            m_PayloadDetailsList!.Add(new BitsDiscription("Byte 3 : ", Convert.ToString(m_PayloadList[i + 3], 2).PadLeft(8, '0') + " (RESERVED)"));
                        }
                        else if (DWN_STRM_PORTX_TYPE == 1)
                        {
                            // For type 1, byte 1 is printed only as raw binary, with no scaled
                            // value computed, unlike the TMDS rate shown for types 2, 3 and 5.
                            m_PayloadDetailsList!.Add(new BitsDiscription("Byte 1 : ", Convert.ToString(m_PayloadList[i + 1], 2).PadLeft(8, '0') + " (Maximum Pixel Rate in Mpixels per sec divided by 8)"));
                            // Byte 2 splits into a two-bit maximum-bpc code in bits 1:0 and six
                            // reserved bits in bits 7:2. For example, 0x06 (0000 0110) gives code
                            // 10 = 12 bpc and reserved bits 000001.
                            uint byte_2 = m_PayloadList[i + 2];
                            uint maxBpc = (uint)(byte_2 & 0x03);
                            uint byte2_reserved = (uint)(byte_2 & 0xFC) >> 2;
                            // An entry with an empty value acts as a group heading, so the bit
                            // entries that follow are read as belonging to Byte 2.
                            m_PayloadDetailsList!.Add(new BitsDiscription("Byte 2 : ", ""));
                            // A two-bit mask can only yield 0 to 3, and all four are listed, so no
                            // default branch is needed and exactly one entry is always added.
                            switch (maxBpc)
                            {
                                case 0:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (8bpc supported))"));
                                    break;
                                case 1:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (10bpc supported))"));
                                    break;
                                case 2:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (12bpc supported))"));
                                    break;
                                case 3:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (16bpc supported))"));
                                    break;
                            }
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 : ", Convert.ToString(byte2_reserved, 2).PadLeft(6, '0') + " (RESERVED)"));

                            // Byte 3 for this type is shown whole as reserved and is not split
                            // into bits.
                            m_PayloadDetailsList.Add(new BitsDiscription("Byte 3 : ", Convert.ToString(m_PayloadList[i + 3], 2).PadLeft(8, '0') + " (RESERVED)"));
                        }
                        else if (DWN_STRM_PORTX_TYPE == 2)
                        {
                            // The raw byte is multiplied by 2.5 as a double to give the clock
                            // figure. For example, 60 (00111100) shows "150 MHz", and 59 shows
                            // 147.5 formatted with the current culture's decimal separator,
                            // because ToString() takes no culture argument.
                            m_PayloadDetailsList!.Add(new BitsDiscription("Byte 1 : ", Convert.ToString(m_PayloadList[i + 1], 2).PadLeft(8, '0') + " (Maximum TMDS clock rate supported in Mbps divided by 2.5 ( " +
                               (m_PayloadList[i + 1] * 2.5).ToString() + " MHz))"));
                            // Same byte 2 split as the type 1 branch: bits 1:0 give maximum bpc
                            // and bits 7:2 are reserved.
                            uint byte_2 = m_PayloadList[i + 2];
                            uint byte2_maxBpc = (uint)(byte_2 & 0x03);
                            uint byte2_reserved = (uint)(byte_2 & 0xFC) >> 2;
                            m_PayloadDetailsList!.Add(new BitsDiscription("Byte 2 : ", ""));
                            switch (byte2_maxBpc)
                            {
                                case 0:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(byte2_maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (8bpc supported))"));
                                    break;
                                case 1:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(byte2_maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (10bpc supported))"));
                                    break;
                                case 2:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(byte2_maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (12bpc supported))"));
                                    break;
                                case 3:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(byte2_maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (16bpc supported))"));
                                    break;
                            }
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 : ", Convert.ToString(byte2_reserved, 2).PadLeft(6, '0') + " (RESERVED)"));

                            // Byte 3 for this type has two flags between reserved bits: bit 0
                            // reserved, bit 1 dual link, bit 2 high colour depth, and bits 7:3
                            // reserved. For example, 0x06 gives dual link 1, high colour 1, bit 0
                            // = 0 and reserved 00000.
                            m_PayloadDetailsList.Add(new BitsDiscription("Byte 3 : ", ""));
                            uint byte3 = m_PayloadList[i + 3];
                            uint byte3_res_2 = (uint)(byte3 & 0x01);
                            uint DUAL_LINK = (uint)(byte3 & 0x02) >> 1;
                            uint HIGH_COLOR_DEPTH = (uint)(byte3 & 0x04) >> 2;
                            uint byte3_reserved = (uint)(byte3 & 0xF8) >> 3;
                            // Single-bit fields are printed without padding, because a masked and
                            // shifted single bit is always "0" or "1".
                            m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", Convert.ToString(byte3_res_2, 2) + " (RESERVED)"));
                            if (DUAL_LINK == 0)
                                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", Convert.ToString(DUAL_LINK, 2) + " (DUAL_LINK(Single Link DVI output))"));
                            else
                                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", Convert.ToString(DUAL_LINK, 2) + " (DUAL_LINK(Dual Link DVI output high pixel clock))"));

                            // The test is for 1 here while the dual-link test above is for 0. Both
                            // cover the two possible values, so each flag always produces exactly
                            // one entry.
                            if (HIGH_COLOR_DEPTH == 1)
                                m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", Convert.ToString(HIGH_COLOR_DEPTH, 2) + " (HIGH_COLOR_DEPTH(DVI High Color Depth supported))"));
                            else
                                m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", Convert.ToString(HIGH_COLOR_DEPTH, 2) + " (HIGH_COLOR_DEPTH(DVI High Color Depth not supported))"));
                            // The five reserved bits are padded to width 5, so 0x06 shows "00000".
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:3 : ", Convert.ToString(byte3_reserved, 2).PadLeft(5, '0') + " (RESERVED)"));
                        }
                        else if (DWN_STRM_PORTX_TYPE == 3)
                        {
                            // Bytes 1 and 2 decode the same way as the type 2 branch. Only byte 3
                            // differs: here bit 0 is the frame-sequential-to-frame-pack flag.
                            m_PayloadDetailsList!.Add(new BitsDiscription("Byte 1 : ", Convert.ToString(m_PayloadList[i + 1], 2).PadLeft(8, '0') + " (Maximum TMDS clock rate supported in Mbps divided by 2.5 ( " +
                               (m_PayloadList[i + 1] * 2.5).ToString() + " MHz))"));
                            uint byte_2 = m_PayloadList[i + 2];
                            uint byte2_maxBpc = (uint)(byte_2 & 0x03);
                            uint byte2_reserved = (uint)(byte_2 & 0xFC) >> 2;
                            m_PayloadDetailsList!.Add(new BitsDiscription("Byte 2 : ", ""));
                            switch (byte2_maxBpc)
                            {
                                case 0:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(byte2_maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (8bpc supported))"));
                                    break;
                                case 1:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(byte2_maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (10bpc supported))"));
                                    break;
                                case 2:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(byte2_maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (12bpc supported))"));
                                    break;
                                case 3:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(byte2_maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (16bpc supported))"));
                                    break;
                            }
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 : ", Convert.ToString(byte2_reserved, 2).PadLeft(6, '0') + " (RESERVED)"));

                            m_PayloadDetailsList.Add(new BitsDiscription("Byte 3 : ", ""));
                            uint byte3 = m_PayloadList[i + 3];
                            // Bit 0 is the only meaningful bit of byte 3. The remaining seven are
                            // shifted down by one and padded to width 7, so 0xFF gives flag 1 and
                            // reserved 1111111.
                            uint FRAME_SEQ_TO_FRAME_PACK = (uint)(byte3 & 0x01);
                            uint byte3_reserved = (uint)(byte3 & 0xFE) >> 1;
                            if (FRAME_SEQ_TO_FRAME_PACK == 0)
                                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", Convert.ToString(FRAME_SEQ_TO_FRAME_PACK, 2) + " (FRAME_SEQ_TO_FRAME_PACK(Conversion from 3D Frame Sequential to Frame Pack not supported))"));
                            else
                                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", Convert.ToString(FRAME_SEQ_TO_FRAME_PACK, 2) + " (FRAME_SEQ_TO_FRAME_PACK(Conversion from 3D Frame Sequential to Frame Pack supported))"));
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString(byte3_reserved, 2).PadLeft(7, '0') + " (RESERVED)"));
                        }
                        else if (DWN_STRM_PORTX_TYPE == 5)
                        {
                            // Type 5 decodes identically to type 3, including the 2.5 scaling of
                            // byte 1 and the frame-pack flag in byte 3. The code is duplicated,
                            // not shared, so edits to one branch must be repeated in the other.
                            m_PayloadDetailsList!.Add(new BitsDiscription("Byte 1 : ", Convert.ToString(m_PayloadList[i + 1], 2).PadLeft(8, '0') + " (Maximum TMDS clock rate supported in Mbps divided by 2.5 ( " +
                              (m_PayloadList[i + 1] * 2.5).ToString() + " MHz))"));
                            uint byte_2 = m_PayloadList[i + 2];
                            uint byte2_maxBpc = (uint)(byte_2 & 0x03);
                            uint byte2_reserved = (uint)(byte_2 & 0xFC) >> 2;
                            m_PayloadDetailsList!.Add(new BitsDiscription("Byte 2 : ", ""));
                            switch (byte2_maxBpc)
                            {
                                case 0:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(byte2_maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (8bpc supported))"));
                                    break;
                                case 1:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(byte2_maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (10bpc supported))"));
                                    break;
                                case 2:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(byte2_maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (12bpc supported))"));
                                    break;
                                case 3:
                                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", Convert.ToString(byte2_maxBpc, 2).PadLeft(2, '0') + " (Maximum bits per component (16bpc supported))"));
                                    break;
                            }
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 : ", Convert.ToString(byte2_reserved, 2).PadLeft(6, '0') + " (RESERVED)"));
                            // Unlike the type 2 and 3 branches, no blank line separates this
                            // heading, but the entries produced are the same.
                            m_PayloadDetailsList.Add(new BitsDiscription("Byte 3 : ", ""));
                            uint byte3 = m_PayloadList[i + 3];
                            uint FRAME_SEQ_TO_FRAME_PACK = (uint)(byte3 & 0x01);
                            uint byte3_reserved = (uint)(byte3 & 0xFE) >> 1;
                            if (FRAME_SEQ_TO_FRAME_PACK == 0)
                                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", Convert.ToString(FRAME_SEQ_TO_FRAME_PACK, 2) + " (FRAME_SEQ_TO_FRAME_PACK(Conversion from 3D Frame Sequential to Frame Pack not supported))"));
                            else
                                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", Convert.ToString(FRAME_SEQ_TO_FRAME_PACK, 2) + " (FRAME_SEQ_TO_FRAME_PACK(Conversion from 3D Frame Sequential to Frame Pack supported))"));
                            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString(byte3_reserved, 2).PadLeft(7, '0') + " (RESERVED)"));

                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The message names the method so log readers can tell which decoder failed. The
                // null-conditional on e only guards the string concatenation, since the m_Host!
                // access itself would still throw if the host were null.
                m_Host!.WriteToDebugLogger(DebugModeType.None, "DP_ConfigRegMapping : GET_DETAILED_CAP_INFO_AVAILABLE_REG_DETAILS() - " + e?.ToString(),
                     DebLogIdentifierHost.BRIVATRA_PPT);
            }
        }

        /// <summary>
        /// Decodes a single byte from m_RegValues. Bits 5:0 hold a sink count of 0 to 63, bit 6 is
        /// the CP-ready flag, and bit 7 is reserved. For example, 0x41 gives count 000001 (1) and
        /// CP-ready 1, and 0x3F gives count 63 and CP-ready 0.
        /// </summary>
        public static void GET_SINK_COUNT_ESI_REG_DETAILS()
        {
            try
            {
                // The 0x3F mask keeps six bits, so the count is shown twice: padded binary and
                // decimal, as in "000001 (Sink Count : 1)".
                uint SINK_COUNT = (uint)(m_RegValues & 0x3F);
                uint CP_READY = (uint)(m_RegValues & 0x40) >> 6;
                m_PayloadDetailsList!.Add(new BitsDiscription("Bits 5:0 : ", Convert.ToString(SINK_COUNT, 2).PadLeft(6, '0') + " (Sink Count : " + SINK_COUNT + ")"));
                // The CP flag text comes from two fixed strings, not from the computed value, so
                // only bit 6 of m_RegValues decides which one is used.
                if (CP_READY == 0)
                    m_PayloadDetailsList!.Add(new BitsDiscription("Bit 6 :", " 0 (All Sink Devices are not CP-Capable)"));
                else
                    m_PayloadDetailsList!.Add(new BitsDiscription("Bit 6 :", " 1 (All Sink Devices are CP-Capable)"));
                // Bit 7 is masked and shifted to a single digit and shown unpadded as reserved.
                m_PayloadDetailsList!.Add(new BitsDiscription("Bit 7 : ", Convert.ToString((m_RegValues & 0x80) >> 7, 2) + " (RESERVED)"));
            }
            catch (Exception e)
            {
                m_Host!.WriteToDebugLogger(DebugModeType.None, "DP_ConfigRegMapping : GET_SINK_COUNT_ESI_REG_DETAILS() - " + e?.ToString(),
                    DebLogIdentifierHost.BRIVATRA_PPT);
            }
        }

        /// <summary>
        /// This and the following pass-through decoders have no try/catch. A failure here, such as
        /// a null m_PayloadDetailsList, propagates to the caller, and the GetMethod path is where
        /// it would be caught and logged.
        /// </summary>
        public static void GET_FIRMWARE_SOFTWARE_MAJOR_REVISION_BRANCH_REG_DETAILS()
        {
            // PadLeft(8) only adds zeros up to eight digits. A value wider than a byte would print
            // more than eight digits, because nothing here masks m_RegValues to 0xFF.
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Firmware/software major revision - Branch Device-Specific Field)"));
        }

        /// <summary>
        /// The minor revision byte is shown the same way as the major one: eight binary digits with
        /// no decoded number.
        /// </summary>
        public static void GET_FIRMWARE_SOFTWARE_MINOR_REVISION_BRANCH_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Firmware/software minor revision - Branch Device-Specific Field)"));
        }

        /// <summary>
        /// Splits one byte into two nibbles. The low nibble is labelled the major revision and the
        /// high nibble the minor revision, so 0x21 shows major 0001 and minor 0010.
        /// </summary>
        public static void GET_HARDWARE_REVISION_BRANCH_REG_DETAILS()
        {
            // The low nibble is masked directly without a shift, and each nibble is padded to four
            // binary digits.
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(m_RegValues & 0x0F, 2).PadLeft(4, '0') + " (Hardware major revision - Branch Device-Specific Field)"));
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString((m_RegValues & 0xF0) >> 4, 2).PadLeft(4, '0') + " (Hardware minor revision - Branch Device-Specific Field)"));
        }

        /// <summary>
        /// Same one-byte pass-through as the branch version. Only the trailing text changes, from
        /// Branch to Sink.
        /// </summary>
        public static void GET_FIRMWARE_SOFTWARE_MAJOR_REVISION_SINK_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Firmware/software major revision - Sink Device-Specific Field)"));
        }

        public static void GET_FIRMWARE_SOFTWARE_MINOR_REVISION_SINK_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Firmware/software minor revision - Sink Device-Specific Field)"));
        }

        /// <summary>
        /// Same nibble split as the branch hardware revision, with the low nibble as major and the
        /// high nibble as minor, labelled for the sink.
        /// </summary>
        public static void GET_HARDWARE_REVISION_SINK_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(m_RegValues & 0x0F, 2).PadLeft(4, '0') + " (Hardware major revision - Sink Device-Specific Field)"));
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString((m_RegValues & 0xF0) >> 4, 2).PadLeft(4, '0') + " (Hardware minor revision - Sink Device-Specific Field)"));
        }

        /// <summary>
        /// Same pass-through as the branch and sink major revision decoders, labelled for the
        /// source.
        /// </summary>
        public static void GET_FIRMWARE_SOFTWARE_MAJOR_REVISION_SOURCE_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Firmware/software major revision - Source Device-Specific Field)"));
        }

        public static void GET_FIRMWARE_SOFTWARE_MINOR_REVISION_SOURCE_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Firmware/software minor revision - Source Device-Specific Field)"));
        }

        /// <summary>
        /// Same nibble split as the branch and sink versions. For example, 0xA3 shows major 0011
        /// and minor 1010.
        /// </summary>
        public static void GET_HARDWARE_REVISION_SOURCE_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(m_RegValues & 0x0F, 2).PadLeft(4, '0') + " (Hardware major revision - Source Device-Specific Field)"));
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString((m_RegValues & 0xF0) >> 4, 2).PadLeft(4, '0') + " (Hardware minor revision - Source Device-Specific Field)"));
        }

        /// <summary>
        /// Each call renders one byte of the identification string as binary and does not turn it
        /// into a character. A multi-byte string therefore needs one call per byte, each with
        /// m_RegValues set to that byte.
        /// </summary>
        public static void GET_DEVICE_ID_STRING_SINK_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Device Identification String. Sink Device-Specific Field)"));
        }

        /// <summary>
        /// Same per-byte rendering as the sink version, labelled for the source.
        /// </summary>
        public static void GET_DEVICE_ID_STRING_SOURCE_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (Device Identification String. Source Device-Specific Field)"));
        }

        /// <summary>
        /// Each OUI decoder renders one byte of the three-byte identifier, so the caller sets
        /// m_RegValues and calls once per byte. The "Default value of 00h" wording is fixed text
        /// and is not checked against the value read.
        /// </summary>
        public static void GET_IEEE_OUI_THIRD_TWO_HEX_DIGITS_BRANCH_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (IEEE_OUI third two hex digits Branch Device-Specific Field(Default value of 00h))"));
        }

        /// <summary>
        /// The middle byte of the branch OUI is rendered the same way as the other two bytes.
        /// </summary>
        public static void GET_IEEE_OUI_SECOND_TWO_HEX_DIGITS_BRANCH_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (IEEE_OUI second two hex digits Branch Device-Specific Field(Default value of 00h))"));
        }

        /// <summary>
        /// The first byte of the branch OUI is rendered the same way as the other two bytes.
        /// </summary>
        public static void GET_IEEE_OUI_FIRST_TWO_HEX_DIGITS_BRANCH_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (IEEE_OUI first two hex digits Branch Device-Specific Field(Default value of 00h))"));
        }

        /// <summary>
        /// Sink OUI bytes use the same one-byte binary rendering as the branch OUI; only the label
        /// changes.
        /// </summary>
        public static void GET_IEEE_OUI_THIRD_TWO_HEX_DIGITS_SINK_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (IEEE_OUI third two hex digits Sink Device-Specific Field(Default value of 00h))"));
        }

        /// <summary>
        /// The middle byte of the sink OUI is rendered the same way as its neighbours.
        /// </summary>
        public static void GET_IEEE_OUI_SECOND_TWO_HEX_DIGITS_SINK_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (IEEE_OUI second two hex digits Sink Device-Specific Field(Default value of 00h))"));
        }

        /// <summary>
        /// The first byte of the sink OUI is rendered the same way as its neighbours.
        /// </summary>
        public static void GET_IEEE_OUI_FIRST_TWO_HEX_DIGITS_SINK_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (IEEE_OUI first two hex digits Sink Device-Specific Field(Default value of 00h))"));
        }

        /// <summary>
        /// Source OUI bytes use the same one-byte binary rendering as the branch and sink OUI
        /// decoders.
        /// </summary>
        public static void GET_IEEE_OUI_THIRD_TWO_HEX_DIGITS_SOURCE_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (IEEE_OUI third two hex digits Source Device-Specific Field(Default value of 00h))"));
        }

        /// <summary>
        /// The middle byte of the source OUI is rendered the same way as its neighbours.
        /// </summary>
        public static void GET_IEEE_OUI_SECOND_TWO_HEX_DIGITS_SOURCE_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (IEEE_OUI second two hex digits Source Device-Specific Field(Default value of 00h))"));
        }

        /// <summary>
        /// The first byte of the source OUI. Like every decoder here, it appends to the shared list
        /// and leaves clearing or resetting it to the caller.
        /// </summary>
        public static void GET_IEEE_OUI_FIRST_TWO_HEX_DIGITS_SOURCE_REG_DETAILS()
        {
            m_PayloadDetailsList!.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (IEEE_OUI first two hex digits Source Device-Specific Field(Default value of 00h))"));
        }

    }
}
