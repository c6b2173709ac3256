/*
 * Turns one register byte held in the shared m_RegValues into readable bit-field descriptions,
 * with one decoder method per register. Each method masks and shifts fields out of m_RegValues,
 * picks the matching text for each field, and appends a BitsDiscription label/value pair to the
 * shared m_PayloadDetailsList in ascending bit order. The methods take no arguments and return
 * nothing. A caller must store the register value in m_RegValues before calling one, then read the
 * new entries from m_PayloadDetailsList; nothing here clears that list, so entries from earlier
 * calls stay in it. Any exception is caught and sent to the host debug logger instead of reaching
 * the caller.
 */
using AppFrameWork;
using System;
using System.Collections.Generic;

namespace NorveVo.DP_Aux_Decode
{
    public static partial class DP_ConfigRegMapping
    {


        /// <summary>
        /// Decodes bits 0 and 1 as two separate flags and adds one entry for each; bits 7:2 are not
        /// examined and produce no entry. For m_RegValues = 0x03 both flags read 1, so two entries
        /// with the "1" texts are added.
        /// </summary>
        public static void GET_PAYLOAD_TABLE_UPDATE_STATUS_REG_DETAILS()
        {
            try
            {
                // Masking with 0x01 needs no shift because the field already sits at bit 0, so the
                // result can only be 0 or 1.
                UInt32 uiVC_Payload_Table_Update_Status_Updated = (UInt32)(m_RegValues & 0x01);
                // Mask first, then shift: 0x02 isolates bit 1, and the right shift by 1 turns it
                // into 0 or 1, which is what the == 0 test below expects.
                UInt32 uiAct_Handled_Status = (UInt32)((m_RegValues & 0x02) >> 1);

                // The value text here is a fixed literal with a leading space rather than text
                // built from the bit, so the label has no trailing space; the entries with
                // computed text elsewhere put the space at the end of the label instead.
                if (uiVC_Payload_Table_Update_Status_Updated == 0)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (VC Payload Table Updated(Not updated since the last time this bit was cleared))"));
                }
                else
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (VC Payload Table Updated(Update, cleared to zero when uPacket Source writes 1))"));
                }

                if (uiAct_Handled_Status == 0)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 (ACT Handled(ACT not handled since the last time this bit was read))"));
                }
                else
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 (ACT Handled(ACT handled, cleared to zero when bit 0 is set to one))"));
                }



            }
            catch (Exception ex)
            {
                // Reached only if something in the try throws. Entries added before the throw
                // remain in m_PayloadDetailsList, so the caller can see a partial decode. The
                // exception text is logged together with the method name.
                m_Host.WriteToDebugLogger(DebugModeType.Debug, "DP_ConfigRegMapping : GET_PAYLOAD_TABLE_UPDATE_STATUS_REG_DETAILS() - " + ex, DebLogIdentifierHost.AppLayerProtoDecoder);
            }
        }

        /// <summary>
        /// Reports bits 5:0 as a raw binary value and bits 7:6 as an error-count selector. Example:
        /// 0x7F gives "111111" for bits 5:0 and selector 01, which maps to the disparity-only text.
        /// </summary>
        public static void GET_FAUX_BACK_CHANNEL_SYMBOL_ERROR_COUNT_CONTROL_REG_DETAILS()
        {
            try
            {
                // 0x3F keeps the six low bits; the value is shown in binary and not interpreted.
                UInt32 uiRV = (UInt32)(m_RegValues & 0x3F);

                // Convert.ToString with base 2 drops leading zeros, so PadLeft(6) restores a fixed
                // six-digit field; 0x05 prints as "000101" rather than "101".
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:0 : ", Convert.ToString(uiRV, 2).PadLeft(6, '0') + " (RESERVED)"));

                // 0xC0 covers bits 7 and 6, and shifting by 6 leaves a value from 0 to 3.
                UInt32 uiFAIsel = (UInt32)((m_RegValues & 0xC0) >> 6);

                // The field is two bits wide, so the four cases cover every possible value and
                // exactly one entry is added; no default branch is needed. Value 3 is labeled
                // reserved.
                switch (uiFAIsel)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 00 (FAUX_BACK_CHANNEL_SYMBOL ERROR COUNT SEL(Disparity error and Illegal Symbol error))"));
                        break;

                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 01 (FAUX_BACK_CHANNEL_SYMBOL ERROR COUNT SEL(Disparity error))"));
                        break;

                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 10 (FAUX_BACK_CHANNEL_SYMBOL ERROR COUNT SEL(Illegal Symbol error))"));
                        break;

                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 :", " 11 (FAUX_BACK_CHANNEL_SYMBOL ERROR COUNT SEL(RESERVED))"));
                        break;

                }

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Debug, "DP_ConfigRegMapping : GET_FAUX_BACK_CHANNEL_SYMBOL_ERROR_COUNT_CONTROL_REG_DETAILS() - " + ex, DebLogIdentifierHost.AppLayerProtoDecoder);
            }
        }



        /// <summary>
        /// Decodes five fields of one byte in order and adds six entries in total: a two-bit swing
        /// level, a max-swing flag, a two-bit pre-emphasis level, a max-pre-emphasis flag and two
        /// reserved bits. Tracing 0xB5 (1011 0101): bits 1:0 = 01 gives level 1, bit 2 = 1 gives
        /// max swing reached, bits 4:3 = 10 gives level 2, bit 5 = 1 gives max pre-emphasis
        /// reached, and bits 7:6 print as "10".
        /// </summary>
        public static void GET_FAUX_BACK_CHANNEL_DRIVER_SET_REG_DETAILS()
        {
            try
            {
                // Bits 1:0 need only the mask, which gives 0 to 3, so the four cases below cover
                // every value.
                UInt32 uiVSet = (UInt32)(m_RegValues & 0x03);
                switch (uiVSet)
                {
                    case 0:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 00 (FAUX_BACK_CHANNEL_VOLTAGE_SWING_SET(lEVEL 0))"));
                        break;


                    case 1:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 01 (FAUX_BACK_CHANNEL_VOLTAGE_SWING_SET(lEVEL 1))"));
                        break;


                    case 2:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 10 (FAUX_BACK_CHANNEL_VOLTAGE_SWING_SET(lEVEL 2))"));
                        break;


                    case 3:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 1:0 :", " 11 (FAUX_BACK_CHANNEL_VOLTAGE_SWING_SET(lEVEL 3))"));
                        break;

                }

                // 0x04 isolates bit 2, and the shift by 2 brings it down to 0 or 1 for the == 1
                // test.
                UInt32 uiMSR = (UInt32)((m_RegValues & 0x04) >> 2);

                if (uiMSR == 1)
                {
                    // A one-bit value prints as a single binary digit, so it needs no PadLeft,
                    // unlike the multi-bit reserved fields.
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", Convert.ToString(uiMSR, 2) + " (FAUX_BACK_CHANNEL_MAX_SWING_REACHED(Faux back channel max swing reached))"));
                }
                else
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 : ", Convert.ToString(uiMSR, 2) + " (FAUX_BACK_CHANNEL_MAX_SWING_REACHED(Faux back channel max swing not reached))"));
                }

                // 0x18 covers bits 4 and 3 (0x10 + 0x08), and shifting by 3 gives 0 to 3; for
                // example, 0xB5 & 0x18 = 0x10, which shifts to 2.
                UInt32 uiPSet = (UInt32)((m_RegValues & 0x18) >> 3);
                switch (uiPSet)
                {
                    case 0:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 00 (FAUX_BACK_CHANNEL_PRE-EMPHASIS_SET(lEVEL 0))"));
                        break;


                    case 1:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 01 (FAUX_BACK_CHANNEL_PRE-EMPHASIS_SET(lEVEL 1))"));
                        break;


                    case 2:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 10 (FAUX_BACK_CHANNEL_PRE-EMPHASIS_SET(lEVEL 2))"));
                        break;


                    case 3:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 11 (FAUX_BACK_CHANNEL_PRE-EMPHASIS_SET(lEVEL 3))"));
                        break;

                }

                // 0x20 is bit 5, and the shift by 5 yields 0 or 1.
                UInt32 uiMPR = (UInt32)((m_RegValues & 0x20) >> 5);

                if (uiMPR == 1)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", Convert.ToString(uiMPR, 2) + " (FAUX_BACK_CHANNEL_MAX_PRE-EMPHASIS_REACHED(Faux back channel max pre-emphasis reached))"));
                }
                else
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 : ", Convert.ToString(uiMPR, 2) + " (FAUX_BACK_CHANNEL_MAX_PRE-EMPHASIS_REACHED(Faux back channel max pre-emphasis not reached))"));
                }

                // 0xC0 with a shift by 6 gives the top two bits, which this register reports only
                // as reserved.
                UInt32 uiRV = (UInt32)((m_RegValues & 0xC0) >> 6);

                // PadLeft(2) keeps the reserved pair two digits wide, so a value of 1 shows as
                // "01".
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:6 : ", Convert.ToString(uiRV, 2).PadLeft(2, '0') + " (RESERVED)"));

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Debug, "DP_ConfigRegMapping : GET_FAUX_BACK_CHANNEL_DRIVE_SET_REG_DETAILS() - " + ex, DebLogIdentifierHost.AppLayerProtoDecoder);
            }
        }

        /// <summary>
        /// Decodes a lock flag at bit 0, two-bit swing and pre-emphasis request levels at bits 2:1
        /// and 4:3, two reserved bits at 6:5 and a squelch flag at bit 7, adding five entries.
        /// Tracing 0x9B (1001 1011): bit 0 = 1 gives lock done, bits 2:1 = 01 gives level 1, bits
        /// 4:3 = 11 gives level 3, bits 6:5 print as "00", and bit 7 = 1 gives squelch threshold
        /// set.
        /// </summary>
        public static void GET_FAUX_FORWARD_CHANNEL_STATUS_REG_DETAILS()
        {
            try
            {
                // Bit 0 needs only the mask; the flag is printed as its digit followed by the done
                // or not-done text.
                UInt32 uiSLD = (UInt32)(m_RegValues & 0x01);


                if (uiSLD == 1)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", Convert.ToString(uiSLD, 2) + " (FAUX_FORWARD_CHANNEL_SYMBOL_LOCK_DONE(Faux forward channel symbol lock done))"));
                }
                else
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 : ", Convert.ToString(uiSLD, 2) + " (FAUX_FORWARD_CHANNEL_SYMBOL_LOCK_DONE(Faux forward channel symbol lock not done))"));
                }


                // 0x06 covers bits 2 and 1; the shift by 1 drops bit 0, which was already
                // reported, and leaves 0 to 3.
                UInt32 uiVARA = (UInt32)((m_RegValues & 0x06) >> 1);
                switch (uiVARA)
                {
                    case 0:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 00 (FAUX_FORWARD_CHANNEL_VOLTAGE_SWING_ADJ_REQ(lEVEL 0))"));
                        break;


                    case 1:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 01 (FAUX_FORWARD_CHANNEL_VOLTAGE_SWING_ADJ_REQ(lEVEL 1))"));
                        break;


                    case 2:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 10 (FAUX_FORWARD_CHANNEL_VOLTAGE_SWING_ADJ_REQ(lEVEL 2))"));
                        break;


                    case 3:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 11 (FAUX_FORWARD_CHANNEL_VOLTAGE_SWING_ADJ_REQ(lEVEL 3))"));
                        break;

                }

                // This uses the same 0x18 mask and shift by 3 as the pre-emphasis field in the
                // drive-set decoder, so both registers read their pre-emphasis level from bits
                // 4:3.
                UInt32 uiPAR = (UInt32)((m_RegValues & 0x18) >> 3);
                switch (uiPAR)
                {
                    case 0:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 00 (FAUX_FORWARD_CHANNEL_PRE-EMPHASIS_ADJ_REQ(lEVEL 0))"));
                        break;


                    case 1:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 01 (FAUX_FORWARD_CHANNEL_PRE-EMPHASIS_ADJ_REQ(lEVEL 1))"));
                        break;


                    case 2:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 10 (FAUX_FORWARD_CHANNEL_PRE-EMPHASIS_ADJ_REQ(lEVEL 2))"));
                        break;


                    case 3:

                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:3 :", " 11 (FAUX_FORWARD_CHANNEL_PRE-EMPHASIS_ADJ_REQ(lEVEL 3))"));
                        break;

                }

                // 0x60 covers bits 6 and 5; the shift by 5 gives 0 to 3, which is shown as two
                // padded binary digits.
                UInt32 uiRV = (UInt32)((m_RegValues & 0x60) >> 5);

                m_PayloadDetailsList.Add(new BitsDiscription("Bits 6:5 : ", Convert.ToString(uiRV, 2).PadLeft(2, '0') + " (RESERVED)"));

                // 0x80 picks bit 7, the top bit of the byte; every mask in this method ignores
                // bits above 7 in m_RegValues.
                UInt32 uiSTD = (UInt32)((m_RegValues & 0x80) >> 7);

                if (uiSTD == 0)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 0 (FAUX_FORWARD_CHANNEL_SQUELCH_THRESHOLD_DONE(Squelch threshold not set))"));
                }
                else
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 1 (FAUX_FORWARD_CHANNEL_SQUELCH_THRESHOLD_DONE(Squelch threshold set))"));
                }

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Debug, "DP_ConfigRegMapping : GET_FAUX_FORWARD_CHANNEL_STATUS_REG_DETAILS() - " + ex, DebLogIdentifierHost.AppLayerProtoDecoder);
            }
        }

        /// <summary>
        /// Decodes the low nibble as a sample-period code and the high nibble as reserved, adding
        /// two entries. Codes 1 to 10 name a count that starts at 3 and doubles at each step (code
        /// 5 gives 3 × 2^4 = 48). Code 0 is unused, and codes 11 to 15 go to the default branch.
        /// The channel 7, 6, 5 and 4 decoders below use the same layout and differ only in the
        /// channel named in the text.
        /// </summary>
        public static void GET_TEST_AUDIO_PERIOD_CH_8_REG_DETAILS()
        {
            try
            {
                // 0x0F keeps bits 3:0, so the switch only ever sees values from 0 to 15.
                UInt32 uiSamples = (UInt32)(m_RegValues & 0x0F);
                switch (uiSamples)
                {
                    // Code 0 is listed as unused rather than as a sample count, so it falls
                    // outside the doubling pattern.
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0000 (TEST_AUDIO_PERIOD_CH8(Unused))"));
                        break;

                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0001 (TEST_AUDIO_PERIOD_CH8(3 Samples))"));
                        break;

                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0010 (TEST_AUDIO_PERIOD_CH8(6 Samples))"));
                        break;

                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0011 (TEST_AUDIO_PERIOD_CH8(12 Samples))"));
                        break;

                    case 0x04:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0100 (TEST_AUDIO_PERIOD_CH8(24 Samples))"));
                        break;

                    case 0x05:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0101 (TEST_AUDIO_PERIOD_CH8(48 Samples))"));
                        break;

                    case 0x06:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0110 (TEST_AUDIO_PERIOD_CH8(96 Samples))"));
                        break;


                    case 0x07:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0111 (TEST_AUDIO_PERIOD_CH8(192 Samples))"));
                        break;


                    case 0x08:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1000 (TEST_AUDIO_PERIOD_CH8(384 Samples))"));
                        break;


                    case 0x09:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1001 (TEST_AUDIO_PERIOD_CH8(768 Samples))"));
                        break;


                    case 0x0A:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1010 (TEST_AUDIO_PERIOD_CH8(1536 Samples))"));
                        break;

                    // Handles 0x0B to 0x0F. The text is built from the value, so the actual code
                    // is still shown; for example, 0x0C prints as "1100" with the reserved note.
                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(uiSamples, 2).PadLeft(4, '0') + " (TEST_AUDIO_PERIOD_CH8(RESERVED))"));
                        break;
                }

                // The high nibble is shifted down by 4 and padded to four digits. For 0x3C the two
                // entries are "1100" reserved for bits 3:0 and "0011" for bits 7:4.
                UInt32 uiRV = (UInt32)((m_RegValues & 0xF0) >> 4);
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(uiRV, 2).PadLeft(4, '0') + " (RESERVED)"));

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Debug, "DP_ConfigRegMapping : GET_TEST_AUDIO_PERIOD_CH_8_REG_DETAILS() - " + ex, DebLogIdentifierHost.AppLayerProtoDecoder);
            }
        }

        /// <summary>
        /// Channel 7 version: same masks, codes and reserved handling as the channel 8 decoder,
        /// with CH7 in every text.
        /// </summary>
        public static void GET_TEST_AUDIO_PERIOD_CH_7_REG_DETAILS()
        {
            try
            {
                UInt32 uiSamples = (UInt32)(m_RegValues & 0x0F);
                switch (uiSamples)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0000 (TEST_AUDIO_PERIOD_CH7(Unused))"));
                        break;

                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0001 (TEST_AUDIO_PERIOD_CH7(3 Samples))"));
                        break;

                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0010 (TEST_AUDIO_PERIOD_CH7(6 Samples))"));
                        break;

                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0011 (TEST_AUDIO_PERIOD_CH7(12 Samples))"));
                        break;

                    case 0x04:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0100 (TEST_AUDIO_PERIOD_CH7(24 Samples))"));
                        break;

                    case 0x05:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0101 (TEST_AUDIO_PERIOD_CH7(48 Samples))"));
                        break;

                    case 0x06:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0110 (TEST_AUDIO_PERIOD_CH7(96 Samples))"));
                        break;


                    case 0x07:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0111 (TEST_AUDIO_PERIOD_CH7(192 Samples))"));
                        break;


                    case 0x08:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1000 (TEST_AUDIO_PERIOD_CH7(384 Samples))"));
                        break;


                    case 0x09:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1001 (TEST_AUDIO_PERIOD_CH7(768 Samples))"));
                        break;


                    case 0x0A:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1010 (TEST_AUDIO_PERIOD_CH7(1536 Samples))"));
                        break;

                    default:
                        // Values 11 to 15 reach this branch; padding to four digits keeps the
                        // printed code aligned with the fixed-text cases.
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(uiSamples, 2).PadLeft(4, '0') + " (TEST_AUDIO_PERIOD_CH7(RESERVED))"));
                        break;

                }

                UInt32 uiRV = (UInt32)((m_RegValues & 0xF0) >> 4);
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(uiRV, 2).PadLeft(4, '0') + " (RESERVED)"));

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Debug, "DP_ConfigRegMapping : GET_TEST_AUDIO_PERIOD_CH_7_REG_DETAILS() - " + ex, DebLogIdentifierHost.AppLayerProtoDecoder);
            }
        }

        /// <summary>
        /// Channel 6 version of the same nibble decode. Each channel decoder keeps its own copy of
        /// the cases, so a change to the sample-count table must be repeated in every one of them.
        /// </summary>
        public static void GET_TEST_AUDIO_PERIOD_CH_6_REG_DETAILS()
        {
            try
            {
                UInt32 uiSamples = (UInt32)(m_RegValues & 0x0F);
                switch (uiSamples)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0000 (TEST_AUDIO_PERIOD_CH6(Unused))"));
                        break;

                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0001 (TEST_AUDIO_PERIOD_CH6(3 Samples))"));
                        break;

                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0010 (TEST_AUDIO_PERIOD_CH6(6 Samples))"));
                        break;

                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0011 (TEST_AUDIO_PERIOD_CH6(12 Samples))"));
                        break;

                    case 0x04:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0100 (TEST_AUDIO_PERIOD_CH6(24 Samples))"));
                        break;

                    case 0x05:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0101 (TEST_AUDIO_PERIOD_CH6(48 Samples))"));
                        break;

                    case 0x06:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0110 (TEST_AUDIO_PERIOD_CH6(96 Samples))"));
                        break;


                    case 0x07:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0111 (TEST_AUDIO_PERIOD_CH6(192 Samples))"));
                        break;


                    case 0x08:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1000 (TEST_AUDIO_PERIOD_CH6(384 Samples))"));
                        break;


                    case 0x09:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1001 (TEST_AUDIO_PERIOD_CH6(768 Samples))"));
                        break;


                    case 0x0A:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1010 (TEST_AUDIO_PERIOD_CH6(1536 Samples))"));
                        break;

                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(uiSamples, 2).PadLeft(4, '0') + " (TEST_AUDIO_PERIOD_CH6(RESERVED))"));
                        break;

                }

                UInt32 uiRV = (UInt32)((m_RegValues & 0xF0) >> 4);
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(uiRV, 2).PadLeft(4, '0') + " (RESERVED)"));

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Debug, "DP_ConfigRegMapping : GET_TEST_AUDIO_PERIOD_CH_6_REG_DETAILS() - " + ex, DebLogIdentifierHost.AppLayerProtoDecoder);
            }
        }

        /// <summary>
        /// Channel 5 version; for m_RegValues = 0x07 it adds the 192-sample text for bits 3:0 and
        /// "0000" reserved for bits 7:4.
        /// </summary>
        public static void GET_TEST_AUDIO_PERIOD_CH_5_REG_DETAILS()
        {
            try
            {
                UInt32 uiSamples = (UInt32)(m_RegValues & 0x0F);
                switch (uiSamples)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0000 (TEST_AUDIO_PERIOD_CH5(Unused))"));
                        break;

                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0001 (TEST_AUDIO_PERIOD_CH5(3 Samples))"));
                        break;

                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0010 (TEST_AUDIO_PERIOD_CH5(6 Samples))"));
                        break;

                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0011 (TEST_AUDIO_PERIOD_CH5(12 Samples))"));
                        break;

                    case 0x04:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0100 (TEST_AUDIO_PERIOD_CH5(24 Samples))"));
                        break;

                    case 0x05:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0101 (TEST_AUDIO_PERIOD_CH5(48 Samples))"));
                        break;

                    case 0x06:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0110 (TEST_AUDIO_PERIOD_CH5(96 Samples))"));
                        break;


                    case 0x07:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0111 (TEST_AUDIO_PERIOD_CH5(192 Samples))"));
                        break;


                    case 0x08:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1000 (TEST_AUDIO_PERIOD_CH5(384 Samples))"));
                        break;


                    case 0x09:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1001 (TEST_AUDIO_PERIOD_CH5(768 Samples))"));
                        break;


                    case 0x0A:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1010 (TEST_AUDIO_PERIOD_CH5(1536 Samples))"));
                        break;

                    default:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(uiSamples, 2).PadLeft(4, '0') + " (TEST_AUDIO_PERIOD_CH5(RESERVED))"));
                        break;

                }

                UInt32 uiRV = (UInt32)((m_RegValues & 0xF0) >> 4);
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(uiRV, 2).PadLeft(4, '0') + " (RESERVED)"));

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Debug, "DP_ConfigRegMapping : GET_TEST_AUDIO_PERIOD_CH_5_REG_DETAILS() - " + ex, DebLogIdentifierHost.AppLayerProtoDecoder);
            }
        }

        /// <summary>
        /// Channel 4 version, the last of the per-channel decoders here; like the others, a normal
        /// run adds exactly two entries.
        /// </summary>
        public static void GET_TEST_AUDIO_PERIOD_CH_4_REG_DETAILS()
        {
            try
            {
                UInt32 uiSamples = (UInt32)(m_RegValues & 0x0F);
                switch (uiSamples)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0000 (TEST_AUDIO_PERIOD_CH4(Unused))"));
                        break;

                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0001 (TEST_AUDIO_PERIOD_CH4(3 Samples))"));
                        break;

                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0010 (TEST_AUDIO_PERIOD_CH4(6 Samples))"));
                        break;

                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0011 (TEST_AUDIO_PERIOD_CH4(12 Samples))"));
                        break;

                    case 0x04:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0100 (TEST_AUDIO_PERIOD_CH4(24 Samples))"));
                        break;

                    case 0x05:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0101 (TEST_AUDIO_PERIOD_CH4(48 Samples))"));
                        break;

                    case 0x06:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0110 (TEST_AUDIO_PERIOD_CH4(96 Samples))"));
                        break;


                    case 0x07:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 0111 (TEST_AUDIO_PERIOD_CH4(192 Samples))"));
                        break;


                    case 0x08:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1000 (TEST_AUDIO_PERIOD_CH4(384 Samples))"));
                        break;


                    case 0x09:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1001 (TEST_AUDIO_PERIOD_CH4(768 Samples))"));
                        break;


                    case 0x0A:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 :", " 1010 (TEST_AUDIO_PERIOD_CH4(1536 Samples))"));
                        break;

                    default:
                        // As in the other channels, a low nibble of 0x0F prints "1111" followed by
                        // the CH4 reserved note.
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString(uiSamples, 2).PadLeft(4, '0') + " (TEST_AUDIO_PERIOD_CH4(RESERVED))"));
                        break;

                }

                // Bits 7:4 are reported even when they are zero, so a register with an empty high
                // nibble still produces a "0000" entry.
                UInt32 uiRV = (UInt32)((m_RegValues & 0xF0) >> 4);
                m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:4 : ", Convert.ToString(uiRV, 2).PadLeft(4, '0') + " (RESERVED)"));

            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.Debug, "DP_ConfigRegMapping : GET_TEST_AUDIO_PERIOD_CH_4_REG_DETAILS() - " + ex, DebLogIdentifierHost.AppLayerProtoDecoder);
            }
        }

    }
}
