/*
 * Turns raw register bytes read over a DisplayPort-style AUX channel into labelled bit-field rows
 * for display. Each method decodes one register layout. It reads the current byte from the shared
 * m_RegValues field, masks and shifts out each field, and appends one BitsDiscription row per
 * field to the shared m_PayloadDetailsList, in order from low bits to high bits. Fields with named
 * meanings get fixed text. Reserved or free-form fields are printed as zero-padded binary. The
 * caller must set m_RegValues and m_PayloadList before calling a method. The multi-byte decoders
 * read later bytes straight from m_PayloadList and advance m_RegisterStartCount by the number of
 * bytes they describe, while the single-byte decoders leave that counter untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorveVo.DP_Aux_Decode
{
    public static partial class DP_ConfigRegMapping
    {



        /// <summary>
        /// Decodes the receiver decompression capability byte: a 2-bit buffer block size code in
        /// bits 1:0, then six reserved bits. The switch covers all four possible codes, so exactly
        /// one block-size row is always added, and no default branch is needed.
        /// </summary>
        public static void GET_RECEIVER_DECOMPRESSION_CAPABILITIES_REG_DETAILS()
        {
            // Masking with 0b11 limits the value to 0..3, which is why the switch below lists
            // exactly four cases.
            uint Bit1_0_Value = m_RegValues & 0b00000011u;
            switch (Bit1_0_Value)
            {
                case 0b00000000:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", "00 (Decompressor Buffer Block Size (4KB))"));
                        break;
                    }
                case 0b00000001:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", "01 (Decompressor Buffer Block Size(16KB))"));
                        break;
                    }
                case 0b00000010:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", "10 (Decompressor Buffer Block Size(64KB))"));
                        break;
                    }
                case 0b00000011:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 : ", "11 (Decompressor Buffer Block Size(256KB))"));
                        break;
                    }
            }
            // Masking before the shift drops bits 1:0, so only bits 7:2 remain. For example, 0xB4
            // (1011 0100) gives 0xB4 & 0xFC = 0xB4, and shifting right by 2 gives 0x2D, printed as
            // "101101". PadLeft restores the leading zeros that Convert.ToString drops, so 0x05
            // prints as "000001".
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 : ", (Convert.ToString(((m_RegValues & 0b11111100)) >> 2, 2)).PadLeft(6, '0') + " (RESERVED)"));
        }

        /// <summary>
        /// Shows the whole byte as one field and reports the total buffer size as the raw value
        /// plus one. A byte of 0x00 therefore reads as 1 and 0xFF reads as 256, so the encoding
        /// never yields a size of zero.
        /// </summary>
        public static void GET_DECOMPRESSOR_BUFFER_SIZE_REG_DETAILS()
        {
            // Convert.ToString with base 2 omits leading zeros, so PadLeft(8) is what keeps every
            // row eight digits wide: 0x03 becomes "00000011".
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", (Convert.ToString(m_RegValues, 2)).PadLeft(8, '0') + " (Total Buffer Size (" +
                (m_RegValues + 1).ToString() + " ))"));
        }

        /// <summary>
        /// Compares the whole byte, not a masked field, against the known PSR version codes. Only
        /// 0, 1 and 2 have names, and every other value from 3 to 255 falls to the reserved branch.
        /// </summary>
        public static void GET_PANEL_SELF_REFRESH_CAPABILITY_SUPPORTED_AND_VERSION_REG_DETAILS()
        {
            switch (m_RegValues)
            {
                case 0b00000000:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", (Convert.ToString(m_RegValues, 2)).PadLeft(8, '0') + " (Panel Self Refresh Capability is not supported (default))"));
                        break;
                    }
                case 0b00000001:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", (Convert.ToString(m_RegValues, 2)).PadLeft(8, '0') + " (Panel Self Refresh capability is supported, PSR version is PSR1)"));
                        break;
                    }
                case 0b00000010:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", (Convert.ToString(m_RegValues, 2)).PadLeft(8, '0') + " (Panel Self Refresh with Self Update capabilities is supported PSR version is PSR2)"));
                        break;
                    }
                // Any value other than the three listed versions lands here, and it is still
                // printed in full binary so the raw byte stays visible.
                default:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", (Convert.ToString(m_RegValues, 2)).PadLeft(8, '0') + " (RESERVED)"));
                        break;
                    }
            }
        }

        /// <summary>
        /// Decodes the PSR capability byte in three parts: bit 0 as a link-training flag, bits 3:1
        /// as a setup-time code, and bits 7:4 as reserved. Rows are added in that order, so the
        /// display always lists bit 0 first.
        /// </summary>
        public static void GET_PANEL_SELF_REFRESH_CAPABILITIES_REG_DETAILS()
        {
            uint Bit_0_Value = m_RegValues & 0b00000001u;
            // The setup-time code is shifted down to 0..7 so the switch can compare it against
            // small constants. For example, 0x05 gives 0x05 & 0x0E = 0x04, shifted right by 1 to
            // 2, which selects the 220us row.
            uint Bit3_1_Value = (m_RegValues & 0b00001110u) >> 1;
            if (Bit_0_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (Needs training on PSR exit when the Main-Link is disabled)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (No Link Training is needed on PSR exit when the Main-Link is disabled)"));
            // Codes 0 to 6 map to setup times that fall by 55us per step, from 330us down to 0us,
            // so code n means 330 - 55 × n microseconds. Code 7 is the only value left for the
            // default branch.
            switch (Bit3_1_Value)
            {
                case 0b00000000:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:1 : ", "000 (PSR Setup Time (330us))"));
                        break;
                    }
                case 0b00000001:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:1 : ", "001 (PSR Setup Time (275us))"));
                        break;
                    }
                case 0b00000010:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:1 : ", "010 (PSR Setup Time (220us))"));
                        break;
                    }
                case 0b00000011:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:1 : ", "011 (PSR Setup Time (165us))"));
                        break;
                    }
                case 0b00000100:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:1 : ", "100 (PSR Setup Time (110us))"));
                        break;
                    }
                case 0b00000101:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:1 : ", "101 (PSR Setup Time (55us))"));
                        break;
                    }
                case 0b00000110:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:1 : ", "110 (PSR Setup Time (0us))"));
                        break;
                    }
                // Only code 7 (binary 111) reaches here, because the mask and shift limit the
                // value to 0..7 and 0..6 are listed above.
                default:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:1 : ", (Convert.ToString(Bit3_1_Value, 2)).PadLeft(3, '0') + " (RESERVED)"));
                        break;
                    }
            }
            // Prints the upper nibble as reserved. With 0x05, the value (0x05 & 0xF0) >> 4 is 0,
            // which prints as "0000".
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", (Convert.ToString((m_RegValues & 0b11110000) >> 4, 2)).PadLeft(4, '0') + " (RESERVED)"));
        }

        /// <summary>
        /// Shows the 3-bit link rate selector as raw binary without mapping it to a rate, followed
        /// by the five reserved bits.
        /// </summary>
        public static void GET_LINK_RATE_SET_REG_DETAILS()
        {
            uint Bit_2_0_Value = m_RegValues & 0b00000111u;
            // The cast to long picks the Convert.ToString(long, int) overload for the unsigned
            // value. The three selector bits are padded to three digits, so a selector of 1 prints
            // as "001".
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", (Convert.ToString((long)Bit_2_0_Value, 2)).PadLeft(3, '0') + " (Indicates the supported link rate selected by the Source device)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:3 : ", (Convert.ToString((m_RegValues & 0b11111000) >> 3, 2)).PadLeft(5, '0') + " (RESERVED)"));
        }

        /// <summary>
        /// Decodes the ALPM configuration byte: bit 0 enables ALPM, bit 1 enables IRQ_HPD on a lock
        /// timeout, and bits 7:2 are reserved. Each flag always adds exactly one row, whichever way
        /// it is set.
        /// </summary>
        public static void GET_RECEIVER_ADVANCED_LINK_POWER_MANAGEMENT_CONFIGURATION_REG_DETAILS()
        {
            uint Bit_0_Value = m_RegValues & 0b00000001u;
            uint Bit_1_Value = (m_RegValues & 0b00000010u) >> 1;
            if (Bit_0_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (ALPMis not Enabled)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (ALPM is Enabled)"));
            if (Bit_1_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "0 (IRQ_HPD on ALPM lock timeout is not enabled)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "1 (IRQ_HPD on ALPM lock timeout is enabled)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 : ", (Convert.ToString((m_RegValues & 0b11111100) >> 2, 2)).PadLeft(6, '0') + " (RESERVED)"));
        }

        /// <summary>
        /// Same two-flag-plus-reserved layout as the ALPM configuration decoder. Here bit 0 reports
        /// AUX_FRAME_SYNC enable and bit 1 reports IRQ_HPD enable.
        /// </summary>
        public static void GET_SINK_DEVICE_AUX_FRAME_SYNC_CONFIGURATION_REG_DETAILS()
        {
            uint Bit_0_Value = m_RegValues & 0b00000001u;
            uint Bit_1_Value = (m_RegValues & 0b00000010u) >> 1;
            if (Bit_0_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (AUX_FRAME_SYNC is not enabled)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (AUX_FRAME_SYNC is enabled)"));
            if (Bit_1_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "0 (IRQ_HPD is not enabled)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "1 (IRQ_HPD is enabled)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 : ", (Convert.ToString((m_RegValues & 0b11111100) >> 2, 2)).PadLeft(6, '0') + " (RESERVED)"));
        }

        /// <summary>
        /// Bit 0 says whether TX_VBE_MASTER_VALUE is valid. Only when it is set does the method go
        /// on to decode the rest of that value, which spans the upper seven bits of this byte plus
        /// up to three further payload bytes. When bit 0 is clear, only the validity row is added
        /// and m_RegisterStartCount is not advanced.
        /// </summary>
        public static void GET_AUX_FRAME_SYNC_VALUE_REG_DETAILS()
        {
            uint Bit_0_Value = m_RegValues & 0b00000001u;
            if (Bit_0_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (TX_VBE_MASTER_VALUE is invalid)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (TX_VBE_MASTER_VALUE is valid)"));
            // The remaining fields are decoded only for a valid value, so an invalid value
            // produces a single row.
            if (Bit_0_Value == 0b1)
            {
                // Bits 7:1 of the current byte hold the low part of the value. For example, 0x83
                // gives (0x83 & 0xFE) >> 1 = 0x41, printed as "1000001".
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", (Convert.ToString((m_RegValues & 0b11111110) >> 1, 2)).PadLeft(7, '0') + " (TX_VBE_MASTER_VALUE 7:1)"));
                // Counts the current byte as consumed. Each later byte that is present adds one
                // more, so a full four-byte payload advances the counter by 4 and a one-byte
                // payload advances it by 1.
                m_RegisterStartCount = m_RegisterStartCount + 1;

                // The Count checks let a short payload stop decoding early instead of indexing
                // past the end. The following bytes are always taken from fixed indices 1 to 3 of
                // m_PayloadList.
                if (m_PayloadList.Count > 1)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", (Convert.ToString(m_PayloadList[1], 2)).PadLeft(8, '0') + " (TX_VBE_MASTER_VALUE 15:8)"));
                    m_RegisterStartCount = m_RegisterStartCount + 1;
                }

                // Needs at least three entries. The byte at index 2 holds bits 23:16 of the value.
                if (m_PayloadList.Count > 2)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", (Convert.ToString(m_PayloadList[2], 2)).PadLeft(8, '0') + " (TX_VBE_MASTER_VALUE 23:16)"));
                    m_RegisterStartCount = m_RegisterStartCount + 1;
                }

                // Needs at least four entries. The byte at index 3 holds the top bits 31:24, and
                // nothing beyond index 3 is read.
                if (m_PayloadList.Count > 3)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", (Convert.ToString(m_PayloadList[3], 2)).PadLeft(8, '0') + " (TX_VBE_MASTER_VALUE 31:24)"));
                    m_RegisterStartCount = m_RegisterStartCount + 1;
                }
            }
        }

        /// <summary>
        /// Decodes the decompression configuration byte: a single enable flag in bit 0 and seven
        /// reserved bits above it.
        /// </summary>
        public static void GET_RECEIVER_DECOMPRESSION_CONFIGURATION_REG_DETAILS()
        {
            uint Bit_0_Value = m_RegValues & 0b00000001u;
            if (Bit_0_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (Decompression is not enabled)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (Decompression is enabled)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", (Convert.ToString((m_RegValues & 0b11111110) >> 1, 2)).PadLeft(7, '0') + " (RESERVED)"));
        }

        /// <summary>
        /// Decodes the PSR configuration byte as six independent one-bit options in bits 0 to 5 and
        /// a 2-bit reserved field in bits 7:6. Every bit is extracted before any row is added, and
        /// rows are then appended in bit order. For example, 0x25 (0010 0101) gives enabled self
        /// refresh, CRC checked by the sink, IRQ_HPD on a CRC mismatch, zero for all other flags,
        /// and "00" for the reserved bits.
        /// </summary>
        public static void GET_PANEL_SELF_REFRESH_CONFIGURATION_REG_DETAILS()
        {
            uint Bit_0_Value = m_RegValues & 0b00000001u;
            uint Bit_1_Value = (m_RegValues & 0b00000010u) >> 1;
            uint Bit_2_value = (m_RegValues & 0b00000100u) >> 2;
            uint Bit_3_value = (m_RegValues & 0b00001000u) >> 3;
            uint Bit_4_value = (m_RegValues & 0b00010000u) >> 4;
            uint Bit_5_value = (m_RegValues & 0b00100000u) >> 5;
            // The two top bits are shifted down to 0..3, so the reserved row prints at most two
            // binary digits after padding.
            uint Bit_7_6_value = (m_RegValues & 0b11000000u) >> 6;
            if (Bit_0_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (Source Device Enables Self Refresh Feature in Sink Device(Disabled))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (Source Device Enables Self Refresh Feature in Sink Device(Enabled))"));
            if (Bit_1_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "0 (Source device can shut down the Main-Link transmitter after BS symbol sequence)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "1 (Main-Link transmitter remains active during PSR active state)"));
            if (Bit_2_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "0 (CRC verification is performed by the Source device)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "1 (CRC verification is performed by the Sink device)"));
            if (Bit_3_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", "0 (Sink device must capture the first active frame after PSR entry indication)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", "1 (Sink device must capture the second active frame after PSR entry indication)"));
            if (Bit_4_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", "0 (Sink device must capture the SU region, starting with the active scan line)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", "1 (Sink device must capture the selective update region, starting with the second active scan line)"));
            if (Bit_5_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", "0 (Do not generate an IRQ_HPD when there is a CRC mismatch)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", "1 (Generate an IRQ_HPD upon finding a CRC mismatch)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 : ", (Convert.ToString(Bit_7_6_value, 2)).PadLeft(2, '0') + " (RESERVED)"));
        }

        /// <summary>
        /// Decodes the decompression status byte: under-run, overflow and compressed scan line
        /// error flags in bits 0 to 2, then five reserved bits. Each flag yields one row that reads
        /// either "No error" or the error name.
        /// </summary>
        public static void GET_DECOMPRESSION_STATUS_REGISTER_REG_DETAILS()
        {
            uint Bit_0_Value = m_RegValues & 0b00000001u;
            uint Bit_1_Value = (m_RegValues & 0b00000010u) >> 1;
            uint Bit_2_value = (m_RegValues & 0b00000100u) >> 2;
            if (Bit_0_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (Decompressor Buffer Under-run(No error))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (Decompressor Buffer Under-run(Buffer under-run))"));
            if (Bit_1_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "0 (Decompressor Buffer Overflow(No error))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "1 (Decompressor Buffer Overflow(Buffer overflow))"));
            if (Bit_2_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "0 (Compressed scan line error(No error))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 2: ", "1 (Compressed scan line error(Compressed scan line error detected))"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:3 : ", (Convert.ToString((m_RegValues & 0b11111000) >> 3, 2)).PadLeft(5, '0') + " (RESERVED)"));
        }

        /// <summary>
        /// Decodes the SU/PSR error status byte: link CRC, RFB storage and VSC SDP error flags in
        /// bits 0 to 2, then bits 7:3 as reserved.
        /// </summary>
        public static void GET_SU_PSR_ERROR_STATUS_REG_DETAILS()
        {
            uint Bit_0_Value = m_RegValues & 0b00000001u;
            uint Bit_1_Value = (m_RegValues & 0b00000010u) >> 1;
            uint Bit_2_value = (m_RegValues & 0b00000100u) >> 2;
            if (Bit_0_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (LINK CRC ERROR(No CRC error))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (LINK CRC ERROR(CRC mismatch or CRC is not received))"));
            if (Bit_1_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "0 (RFB STORAGE ERROR(No internal error))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "1 (RFB STORAGE ERROR(Internal error))"));
            if (Bit_2_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "0 (VSC SDP UNCORRECTABLE ERROR)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "1 (VSC SDP UNCORRECTABLE ERROR)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:3 : ", (Convert.ToString((m_RegValues & 0b11111000) >> 3, 2)).PadLeft(5, '0') + " (RESERVED)"));
        }

        /// <summary>
        /// Decodes the SU/PSR event byte: bit 0 reports whether the sink requested a PSR/PSR2
        /// capability change, and bits 7:1 are reserved.
        /// </summary>
        public static void GET_SU_PSR_EVENT_STATUS_INDICATOR_REG_DETAILS()
        {
            uint Bit_0_Value = m_RegValues & 0b00000001u;
            if (Bit_0_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (SINK DEVICE SU/PSR CAPABILITY CHANGE(No PSR/PSR2 capability change))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (SINK DEVICE SU/PSR CAPABILITY CHANGE(sink device requested PSR/PSR2 capability change))"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", (Convert.ToString((m_RegValues & 0b11111110) >> 1, 2)).PadLeft(7, '0') + " (RESERVED)"));
        }

        /// <summary>
        /// Decodes the sink's PSR state from bits 2:0. All eight 3-bit codes have a case, so
        /// exactly one row is always added, with codes 5 and 6 labelled reserved and 7 an internal
        /// error. No row is added for bits 7:3.
        /// </summary>
        public static void GET_SINK_DEVICE_PANEL_SELF_REFRESH_STATUS_REG_DETAILS()
        {
            // Masking to three bits guarantees the value is 0..7, so the switch needs no default
            // branch.
            uint Bit_2_0_Value = (m_RegValues & 0b00000111u);
            switch (Bit_2_0_Value)
            {
                case 0b00000000:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", "000 (Sink device PSR inactive state. Default)"));
                        break;
                    }
                case 0b00000001:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", "001 (Sink device Transition to PSR active – capture and display)"));
                        break;
                    }
                case 0b00000010:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", "010 (Sink device PSR active – display from RFB)"));
                        break;
                    }
                case 0b00000011:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", "011 (Sink device PSR active – capture and display)"));
                        break;
                    }
                case 0b00000100:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", "100 (Sink device Transition to PSR inactive – capture and display; timing resync)"));
                        break;
                    }
                case 0b00000101:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", "101 (RESERVED.)"));
                        break;
                    }
                case 0b00000110:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", "110 (RESERVED)"));
                        break;
                    }
                case 0b00000111:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:0 : ", "111 (SINK DEVICE INTERNAL ERROR)"));
                        break;
                    }
            }
        }

        /// <summary>
        /// Decodes two independent 4-bit fields. The low nibble is the number of frames the sink
        /// will need to resynchronise after PSR exit, and the high nibble is the number it actually
        /// took. In both, codes 0 to 7 mean frame n+1, code 8 means more than eight frames, and 9
        /// to 15 are reserved. For example, 0x31 reads as "second frame" for bits 3:0 and "fourth
        /// frame" for bits 7:4.
        /// </summary>
        public static void GET_SYNCHRONIZATION_LATENCY_IN_SINK_REG_DETAILS()
        {
            uint Bits_3_0_Value = m_RegValues & 0b00001111u;
            // The high nibble is shifted down to 0..15 so both switches can compare against the
            // same small constants.
            uint Bits_7_4_Value = (m_RegValues & 0b11110000u) >> 4;
            switch (Bits_3_0_Value)
            {
                case 0b00000000:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", "0000 (Sink device will synchronize by the first frame received after PSR exit)"));
                        break;
                    }
                case 0b00000001:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", "0001 (Sink device will synchronize by the second frame received after PSR exit)"));
                        break;
                    }
                case 0b00000010:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", "0010 (Sink device will synchronize by the third frame received after PSR exit)"));
                        break;
                    }
                case 0b00000011:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", "0011 (Sink device will synchronize by the fourth frame received after PSR exit)"));
                        break;
                    }
                case 0b00000100:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", "0100 (Sink device will synchronize by the fifth frame received after PSR exit)"));
                        break;
                    }
                case 0b00000101:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", "0101 (Sink device will synchronize by the sixth frame received after PSR exit)"));
                        break;
                    }
                case 0b00000110:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", "0110 (Sink device will synchronize by the seventh frame received after PSR exit)"));
                        break;
                    }
                case 0b00000111:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", "0111 (Sink device will synchronize by the eighth frame received after PSR exit)"));
                        break;
                    }
                case 0b00001000:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", "1000 (Maximum number of frames for the Sink device to synchronize is more than 8 frames)"));
                        break;
                    }
                // Codes 9 to 15 land here and are printed as four padded binary digits, so 9 shows
                // as "1001".
                default:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", (Convert.ToString((long)Bits_3_0_Value, 2)).PadLeft(4, '0') + " (RESERVED)"));
                        break;
                    }
            }
            // Handled separately from the low nibble, so each nibble always produces its own row,
            // even when one is reserved and the other is not.
            switch (Bits_7_4_Value)
            {
                case 0b00000000:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", "0000 (Sink device synchronized to the first frame received after PSR exit)"));
                        break;
                    }
                case 0b00000001:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", "0001 (Sink device synchronized to the second frame received after PSR exit)"));
                        break;
                    }
                case 0b00000010:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", "0010 (Sink device synchronized to the third frame received after PSR exit)"));
                        break;
                    }
                case 0b00000011:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", "0011 (Sink device synchronized to the fourth frame received after PSR exit)"));
                        break;
                    }
                case 0b00000100:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", "0100 (Sink device synchronized to the fifth frame received after PSR exit)"));
                        break;
                    }
                case 0b00000101:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", "0101 (Sink device synchronized to the sixth frame received after PSR exit)"));
                        break;
                    }
                case 0b00000110:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", "0110 (Sink device synchronized to the seventh frame received after PSR exit)"));
                        break;
                    }
                case 0b00000111:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", "0111 (Sink device synchronized to the eighth frame received after PSR exit)"));
                        break;
                    }
                case 0b00001000:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", "1000 (Sink device took more than 8 frames to synchronize)"));
                        break;
                    }
                // As with the low nibble, codes 9 to 15 of the high nibble reach this branch.
                default:
                    {
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", (Convert.ToString((long)Bits_7_4_Value, 2)).PadLeft(4, '0') + " (RESERVED)"));
                        break;
                    }
            }
        }

        /// <summary>
        /// Echoes the last received PSR SDP flags from bits 0 to 5, with bits 7:6 reserved. Both
        /// branches of each flag use the same description, so the only thing that changes is the
        /// leading digit, which carries the bit's current value.
        /// </summary>
        public static void GET_LAST_RECEIVED_PSR_SDP_REG_DETAILS()
        {
            uint Bit_0_Value = m_RegValues & 0b00000001u;
            uint Bit_1_Value = (m_RegValues & 0b00000010u) >> 1;
            uint Bit_2_value = (m_RegValues & 0b00000100u) >> 2;
            uint Bit_3_value = (m_RegValues & 0b00001000u) >> 3;
            uint Bit_4_value = (m_RegValues & 0b00010000u) >> 4;
            uint Bit_5_value = (m_RegValues & 0b00100000u) >> 5;
            // Shifting the top two bits down gives 0..3. The (long) cast further down selects the
            // long overload of Convert.ToString.
            uint Bit_7_6_value = (m_RegValues & 0b11000000u) >> 6;
            if (Bit_0_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (PSR State Bit(Current value of the PSR State bit in the Sink))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (PSR State Bit(Current value of the PSR State bit in the Sink))"));
            if (Bit_1_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "0 (Update RFB Bit(Current value of the Update RFB bit in the Sink))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "1 (Update RFB Bit(Current value of the Update RFB bit in the Sink))"));
            if (Bit_2_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "0 (CRC Valid Bit(Current value of the CRC Valid bit in the Sink))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "1 (CRC Valid Bit(Current value of the CRC Valid bit in the Sink))"));
            if (Bit_3_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", "0 (SU Valid(Current value of SU_VALID bit in the Sink))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", "1 (SU Valid(Current value of SU_VALID bit in the Sink))"));
            if (Bit_4_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", "0 (First Scan Line of the SU Region)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", "1 (First Scan Line of the SU Region)"));
            if (Bit_5_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", "0 (Last Scan Line of the SU Region)"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", "1 (Last Scan Line of the SU Region)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 : ", (Convert.ToString((long)Bit_7_6_value, 2)).PadLeft(2, '0') + " (RESERVED)"));
        }

        /// <summary>
        /// Decodes the ALPM status byte: bit 0 is the lock timeout error flag, and bits 7:1 are
        /// reserved.
        /// </summary>
        public static void GET_RECEIVER_ADVANCED_LINK_POWER_MANAGEMENT_STATUS_REG_DETAILS()
        {
            uint Bit_0_Value = m_RegValues & 0b00000001u;
            if (Bit_0_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (ALPM Lock Timeout Error Status(No errors))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (ALPM Lock Timeout Error Status(ALPM lock timeout error))"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", (Convert.ToString((m_RegValues & 0b11111110) >> 1, 2)).PadLeft(7, '0') + " (RESERVED)"));
        }
        /// <summary>
        /// Decodes the AUX_FRAME_SYNC status byte: bit 0 is the lock error flag, and bits 7:1 are
        /// reserved.
        /// </summary>
        public static void GET_SINK_DEVICE_AUX_FRAME_SYNC_STATUS_REG_DETAILS()
        {
            uint Bit_0_Value = m_RegValues & 0b00000001u;
            if (Bit_0_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (AUX_FRAME_SYNC LOCK ERROR(No errors))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (AUX_FRAME_SYNC LOCK ERROR(Failed to achieve AUX_FRAME_SYNC lock, or could not successfully maintain lock))"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", (Convert.ToString((m_RegValues & 0b11111110) >> 1, 2)).PadLeft(7, '0') + " (RESERVED)"));
        }

        /// <summary>
        /// Unlike the single-byte decoders, this ignores m_RegValues and reads two bytes straight
        /// from m_PayloadList: index 0 as the MSB row and index 1 as the LSB row. There is no Count
        /// check, so the payload must hold at least two entries or the index access throws.
        /// </summary>
        public static void GET_VENDOR_ID_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 14:8 : ", (Convert.ToString(m_PayloadList[0], 2)).PadLeft(8, '0') + " (Vendor ID MSB)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", (Convert.ToString(m_PayloadList[1], 2)).PadLeft(8, '0') + " (Vendor ID LSB)"));
            // Advances the counter by the two bytes just described, so the next register decode
            // starts after both.
            m_RegisterStartCount = m_RegisterStartCount + 2;
        }

        /// <summary>
        /// Same two-byte layout and precondition as the vendor ID decoder: indices 0 and 1 of
        /// m_PayloadList are printed as MSB and LSB, and the counter moves on by 2.
        /// </summary>
        public static void GET_PRODUCT_ID_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 14:8 : ", (Convert.ToString(m_PayloadList[0], 2)).PadLeft(8, '0') + " (Product ID MSB)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", (Convert.ToString(m_PayloadList[1], 2)).PadLeft(8, '0') + " (Product ID LSB)"));
            m_RegisterStartCount = m_RegisterStartCount + 2;
        }

        /// <summary>
        /// Same two-byte MSB/LSB pattern as the vendor and product ID decoders, including the
        /// requirement for two payload entries and the counter advance of 2.
        /// </summary>
        public static void GET_VERSION_NUMBER_REG_DETAILS()
        {
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 14:8 : ", (Convert.ToString(m_PayloadList[0], 2)).PadLeft(8, '0') + " (Version number MSB)"));
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", (Convert.ToString(m_PayloadList[1], 2)).PadLeft(8, '0') + " (Version number LSB)"));
            m_RegisterStartCount = m_RegisterStartCount + 2;
        }

        /// <summary>
        /// Decodes the touch capability byte: two support flags in bits 0 and 1, a 5-bit
        /// MIN_IDLE_RATE in bits 6:2 printed as raw binary, and a unit flag in bit 7. Bit 7 decides
        /// whether that rate counts in 1ms or 100us units. For example, 0x8A gives (0x8A &amp;
        /// 0x7C) &gt;&gt; 2 = 2, printed "00010", with bit 7 set, so the rate reads as 2 × 100us.
        /// </summary>
        public static void GET_TOUCH_CAPABILITY_REG_DETAILS()
        {
            uint Bit_0_Value = m_RegValues & 0b00000001u;
            uint Bit_1_Value = (m_RegValues & 0b00000010u) >> 1;
            // The mask 0x7C keeps bits 6 to 2, and the shift brings them down to 0..31.
            uint Bit_6_2_value = (m_RegValues & 0b01111100u) >> 2;
            uint Bit_7_value = (m_RegValues & 0b10000000u) >> 7;
            if (Bit_0_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (TOUCH_SUPPORTED(Sink device does not support Touch))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (TOUCH_SUPPORTED(Sink device supports Touch))"));
            if (Bit_1_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "0 (eKBM_SUPPORTED(Sink device does not support embedded functions))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "1 (eKBM_SUPPORTED(Sink device supports embedded keyboard and/or mouse))"));
            // The rate is shown only as padded binary. Combining it with the unit from bit 7 is
            // left to the reader of the row.
            m_PayloadDetailsList.Add(new BitsDiscription("Bits 6:2 : ", (Convert.ToString((long)Bit_6_2_value, 2)).PadLeft(5, '0') + " (MIN_IDLE_RATE)"));
            if (Bit_7_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", "0 (100US_GRANULARITY_EN(Unit of measure for the MIN_IDLE_RATE is in 1ms units))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", "1 (100US_GRANULARITY_EN(Unit of measure for the MIN_IDLE_RATE is in 100us units))"));
        }

        /// <summary>
        /// Decodes the touch status byte as seven independent flags in bits 0 to 6, covering report
        /// availability, report-read acknowledgements, buffer overflow and command-processed
        /// states, with bit 7 reserved.
        /// </summary>
        public static void GET_TOUCH_STATUS_REG_DETAILS()
        {
            uint Bit_0_Value = m_RegValues & 0b00000001u;
            uint Bit_1_Value = (m_RegValues & 0b00000010u) >> 1;
            uint Bit_2_value = (m_RegValues & 0b00000100u) >> 2;
            uint Bit_3_value = (m_RegValues & 0b00001000u) >> 3;
            uint Bit_4_value = (m_RegValues & 0b00010000u) >> 4;
            uint Bit_5_value = (m_RegValues & 0b00100000u) >> 5;
            uint Bit_6_value = (m_RegValues & 0b01000000u) >> 6;
            uint Bit_7_value = (m_RegValues & 0b10000000u) >> 7;
            if (Bit_0_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "0 (INPUT_REPORT_AVAILABLE(Input Report is not yet available))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", "1 (INPUT_REPORT_AVAILABLE(Input Report is available in the REPORT_DATA register))"));
            if (Bit_1_Value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "0 (FEATURE_REPORT_AVAILABLE(Feature Report is not yet available))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 : ", "1 (FEATURE_REPORT_AVAILABLE(Feature Report is available in the REPORT_DATA register))"));
            if (Bit_2_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "0 (OUTPUT_REPORT_READ(Touch Sink device has not read the Output Report))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", "1 (OUTPUT_REPORT_READ(Touch Sink device has read the Output Report))"));
            if (Bit_3_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", "0 (FEATURE_REPORT_READ(Touch Sink device has not read the Feature Report))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 : ", "1 (FEATURE_REPORT_READ(Touch Sink device has read the Feature Report))"));
            if (Bit_4_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", "0 (BUFFER_OVERFLOW_ERROR(No errors))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 : ", "1 (BUFFER_OVERFLOW_ERROR(Buffer for Input Reports has overflown into the Touch Sink device))"));
            if (Bit_5_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", "0 (CONFIGURE_TOUCH_PROCESSED(CONFIGURE_TOUCH register commands are still being processed))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", "1 (CONFIGURE_TOUCH_PROCESSED(CONFIGURE_TOUCH register commands have been processed))"));
            if (Bit_6_value == 0b0000000)
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 : ", "0 (Configure eKBM processed(CONFIGURE_eKBM register commands are still being processed))"));
            else
                m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 : ", "1 (Configure eKBM processed(CONFIGURE_eKBM register commands have been processed))"));
            // Because bit 7 is shifted down to 0 or 1, ToString already gives a single digit and
            // no padding is needed.
            m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", Bit_7_value.ToString() + " (RESERVED)"));
        }


    }
}
