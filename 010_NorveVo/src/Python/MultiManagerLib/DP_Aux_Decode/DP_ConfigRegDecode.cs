/*
 * Decodes one DisplayPort configuration register byte at a time into readable bit-field rows.
 * Every method reads the current raw value from the shared m_RegValues and splits it with masks
 * and shifts. Each result is appended to the shared m_PayloadDetailsList as a BitsDiscription row,
 * made of a bit-range label plus the binary digits and their meaning; none of these methods clears
 * that list. Some layouts also depend on shared state that must be set before the call:
 * m_DPCDVersion picks the older or newer field layout, and m_eDPFlag picks embedded-only meanings.
 * GET_DOWNSTREAMPORT_PRESENT_REG_DETAILS also records a flag in m_DETAILED_CAP_INFO_AVAILABLE.
 * Exceptions are caught in each method and logged through m_Host, so rows appended before a
 * failure stay in the list.
 */
using System;
using System.Collections.Generic;
using AppFrameWork;
using DPDecoder;

namespace NorveVo.DP_Aux_Decode
{
	public static partial class DP_ConfigRegMapping
	{

		/// <summary>
		/// The whole register value is the endpoint count, so a single row shows all eight bits
		/// followed by the same number in decimal; for example, 0x02 shows "00000010" and the count
		/// 2.
		/// </summary>
		public static void GET_NUMBER_OF_AUDIO_ENDPOINTS_REG_DETAILS()
		{
			try
			{
				UInt32 regVal = m_RegValues;

				UInt32 numAudioEndPointsAvailable = m_RegValues;
				// Convert.ToString with base 2 drops leading zeros, so PadLeft(8, '0') restores
				// the full byte width; 0x02 would otherwise print as "10".
				m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (Number of audio endpoints available at this port(" + numAudioEndPointsAvailable.ToString() + "audio endpoints)"));
			}
			catch (Exception ex)
			{
				// Any exception is logged as a major error and swallowed, so the caller's only
				// trace of it is the log entry and a list that may hold fewer rows.
				m_Host.WriteToDebugLogger(DebugModeType.MAJOR_ERROR, "DP_ConfigRegMapping : GET_NUMBER_OF_AUDIO_ENDPOINTS_REG_DETAILS() - " + ex, DebLogIdentifierHost.DEC_MAIN_LOG);
			}
		}
		/// <summary>
		/// Bit 0 alone carries the capability, and bits 7:1 are shown together as one reserved
		/// group; for example, 0x03 gives a "Supports" row for bit 0 and "0000001" for the reserved
		/// bits.
		/// </summary>
		public static void GET_MSTM_CAP_REG_DETAILS()
		{
			try
			{
				// Masking with 0x01 leaves 0 or 1, so the comparison below selects exactly one of
				// the two rows.
				UInt32 Bit0 = (UInt32)(m_RegValues & 0x01);

				if (Bit0 == 0)
					m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (MSTM_CAP(Does Not Supports MST transport format and has no Branching Unit)"));
				else
					m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (MSTM_CAP(Supports MST transport format and has a Branching Unit))"));

				// Masking with 0xFE and then shifting right by 1 turns bits 7:1 into a value from
				// 0 to 127; padding to 7 digits keeps the string as wide as the bit range named in
				// the label.
				m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString((m_RegValues & 0xFE) >> 1, 2).PadLeft(7, '0') + " (RESERVED)"));
			}
			catch (Exception ex)
			{
				m_Host.WriteToDebugLogger(DebugModeType.MAJOR_ERROR, "DP_ConfigRegMapping : GET_ADAPTER_CAP_REG_DETAILS() - " + ex, DebLogIdentifierHost.DEC_MAIN_LOG);
			}
		}
		/// <summary>
		/// Uses the same layout as the MSTM capability decoder: one flag in bit 0 and reserved bits
		/// 7:1.
		/// </summary>
		public static void GET_FAUX_CAP_REG_DETAILS()
		{
			try
			{
				UInt32 Bit0 = (UInt32)(m_RegValues & 0x01);

				if (Bit0 == 0)
					m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (FAUX_CAP(Not FAUX transaction capable)"));
				else
					m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (FAUX_CAP(FAUX transaction capable))"));

				m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString((m_RegValues & 0xFE) >> 1, 2).PadLeft(7, '0') + " (RESERVED)"));
			}
			catch (Exception ex)
			{
				m_Host.WriteToDebugLogger(DebugModeType.MAJOR_ERROR, "DP_ConfigRegMapping : GET_ADAPTER_CAP_REG_DETAILS() - " + ex, DebLogIdentifierHost.DEC_MAIN_LOG);
			}
		}
		/// <summary>
		/// Decodes two independent flags in bits 0 and 1; each is masked and then shifted down, so
		/// both comparisons are against 0 or 1 whatever the bit position.
		/// </summary>
		public static void GET_ADAPTER_CAP_REG_DETAILS()
		{
			try
			{
				UInt32 Bit0 = (UInt32)(m_RegValues & 0x01);
				UInt32 Bit1 = (UInt32)((m_RegValues & 0x02) >> 1);


				if (Bit0 == 0)
					m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (FORCE_LOAD_SENSE_CAP(does not support VGA force load adapter sense mechanism)"));
				else
					m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (FORCE_LOAD_SENSE_CAP(supports VGA force load adapter sense mechanism))"));


				if (Bit1 == 0)
					m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 (ALTERNATE_I2C_PATTERN_CAP(Does not support alternate I2C patterns)"));
				else
					m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 (ALTERNATE_I2C_PATTERN_CAP(supports alternate I2C patterns))"));

				// For example, 0xA7 masked with 0xFC is 0xA4, and shifted right by 2 it becomes
				// 0x29, printed as "101001".
				m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 : ", Convert.ToString((m_RegValues & 0xFC) >> 2, 2).PadLeft(6, '0') + " (RESERVED)"));
			}
			catch (Exception ex)
			{
				m_Host.WriteToDebugLogger(DebugModeType.MAJOR_ERROR, "DP_ConfigRegMapping : GET_ADAPTER_CAP_REG_DETAILS() - " + ex, DebLogIdentifierHost.DEC_MAIN_LOG);
			}
		}
		/// <summary>
		/// The whole byte is treated as an enumerated code rather than a bit field, so the switch
		/// compares the full value.
		/// </summary>
		public static void GET_TRAINING_AUX_RD_INTERVAL_REG_DETAILS()
		{
			try
			{
				UInt32 regVal = m_RegValues;

				// Only 0x00 through 0x04 have named intervals; any other value, such as 0x05 or
				// 0x80, falls to the reserved row, and every row shows all eight bits.
				switch (regVal)
				{
					case 0x00:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (100us for the Main Link Clock Recovery phase 400us for the Main Link Channel Equalization phase and for FAUX training)"));
						break;
					case 0x01:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (4ms for all, The Main Link Clock Recovery phase,The Main Link Channel Equalization phase and for FAUX training))"));
						break;
					case 0x02:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (8ms for all, The Main Link Clock Recovery phase,The Main Link Channel Equalization phase and for FAUX training))"));
						break;
					case 0x03:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (12ms for all, The Main Link Clock Recovery phase,The Main Link Channel Equalization phase and for FAUX training))"));
						break;
					case 0x04:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (16ms for all, The Main Link Clock Recovery phase,The Main Link Channel Equalization phase and for FAUX training))"));
						break;
					default:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (RESERVED)"));
						break;
				}
			}
			catch (Exception ex)
			{
				m_Host.WriteToDebugLogger(DebugModeType.MAJOR_ERROR, "DP_ConfigRegMapping : GET_TRAINING_AUX_RD_INTERVAL_REG_DETAILS() - " + ex, DebLogIdentifierHost.DEC_MAIN_LOG);
			}
		}
		/// <summary>
		/// The layout depends on m_eDPFlag, which must already describe the current device; when it
		/// is false, the byte is shown whole as reserved with no per-bit split.
		/// </summary>
		public static void GET_EDP_CONFIGURATION_CAP_REG_DETAILS()
		{
			try
			{
				if (m_eDPFlag == true)
				{
					UInt32 Bit0 = (UInt32)(m_RegValues & 0x01);
					UInt32 Bit1 = (UInt32)((m_RegValues & 0x02) >> 1);


					if (Bit0 == 0)
						m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (ALTERNATE_SCRAMBLER_RESET_CAPABLE(Device can not use the eDP alternate scrambler reset value of FFFEh)"));
					else
						m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (ALTERNATE_SCRAMBLER_RESET_CAPABLE(Device can use alternate scrambler reset value))"));

					// This test checks for 1 first, the opposite order to the bit 0 test above,
					// but the two branches still cover both values.
					if (Bit1 == 1)
						m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 (FRAMING_CHANGE_CAPABLE(Device Uses only Enhanced Framing)"));
					else
						m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 (FRAMING_CHANGE_CAPABLE(Use of Enhanced Framing Depends on ENHANCED_FRAME_EN value of the source))"));

					m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:2 : ", Convert.ToString((m_RegValues & 0xFC) >> 2, 2).PadLeft(6, '0') + " (RESERVED)"));



				}

				else
				{

					m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (EDP_CONFIGURATION_CAP_REG(RESERVED for external receivers should be 0x00))"));
				}

			}
			catch (Exception ex)
			{
				m_Host.WriteToDebugLogger(DebugModeType.MAJOR_ERROR, "DP_ConfigRegMapping : GET_EDP_CONFIGURATION_CAP_REG_DETAILS() - " + ex, DebLogIdentifierHost.DEC_MAIN_LOG);
			}

		}
		/// <summary>
		/// This register is read as a bit map. A value with exactly one bit set names a single
		/// speed, 0x00 means there is no physical bus, and any value with two or more bits set
		/// lands in the default row. For example, 0x08 reports 100Kbps, while 0x18 (bits 3 and 4)
		/// reports multiple speeds.
		/// </summary>
		public static void GET_I2C_SPEED_CONTROL_CAPABILITIES_BIT_MAP_REG_DETAILS()
		{
			try
			{
				UInt32 regVal = m_RegValues;

				switch (regVal)
				{
					case 0x00:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (I2C speed(DP receiver does not implement a physical I2C bus))"));
						break;
					case 0x01:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (I2C speed(1Kbps))"));
						break;
					case 0x02:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (I2C speed(5Kbps))"));
						break;
					case 0x04:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (I2C speed(10Kbps))"));
						break;
					case 0x08:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (I2C speed(100Kbps))"));
						break;
					case 0x10:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (I2C speed(400Kbps))"));
						break;
					case 0x20:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (I2C speed(1Mbps))"));
						break;
					// Bits 6 and 7 are labelled reserved only when set alone; combined with other
					// bits, the value still reaches the multiple-speeds row.
					case 0x40:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (I2C speed(RESERVED))"));
						break;
					case 0x80:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (I2C speed(RESERVED))"));
						break;
					default:
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (I2C speed(multiple speeds supported))"));
						break;
				}
			}
			catch (Exception ex)
			{
				m_Host.WriteToDebugLogger(DebugModeType.MAJOR_ERROR, "DP_ConfigRegMapping : GetDPConfigReg() - " + ex, DebLogIdentifierHost.DEC_MAIN_LOG);
			}
		}
		/// <summary>
		/// Port 1 uses the same layout as port 0, so these wrappers run the port 0 decoders on the
		/// same m_RegValues.
		/// </summary>
		public static void GET_RECEIVE_PORT1_CAP_1_REG_DETAILS()
		{
			GET_RECEIVE_PORT0_CAP_1_REG_DETAILS();
		}
		public static void GET_RECEIVE_PORT1_CAP_0_REG_DETAILS()
		{
			GET_RECEIVE_PORT0_CAP_0_REG_DETAILS();
		}
		/// <summary>
		/// The buffer size is decoded as (value + 1) * 32 bytes; for example, 0x03 gives 4 * 32 =
		/// 128, and 0xFF gives 256 * 32 = 8192, which is shown unchanged because it is not above
		/// the limit.
		/// </summary>
		public static void GET_RECEIVE_PORT0_CAP_1_REG_DETAILS()
		{
			try
			{
				UInt32 regVal = m_RegValues,
					BufferSize;

				BufferSize = (regVal + 1) * 32;

				// The product exceeds 8192 only for a raw value of 256 or more, and such a value
				// is then reported as the constant assigned below instead of the product.
				if (BufferSize > 8192)
				{
					BufferSize = 8182;
				}
				m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString((long)regVal, 2).PadLeft(8, '0') + " (BUFFER_SIZE(" + BufferSize.ToString() + "Bytes))"));
			}
			catch (Exception ex)
			{
				m_Host.WriteToDebugLogger(DebugModeType.MAJOR_ERROR, "DP_ConfigRegMapping : GET_RECEIVE_PORT0_CAP_1_REG_DETAILS() - " + ex, DebLogIdentifierHost.DEC_MAIN_LOG);
			}
		}
		/// <summary>
		/// Bit 0 and bits 7:3 are printed raw as reserved, while bits 1 and 2 get meaning text; bit
		/// 0 needs no padding because it is a single digit.
		/// </summary>
		public static void GET_RECEIVE_PORT0_CAP_0_REG_DETAILS()
		{
			try
			{
				UInt32 Bit1 = (UInt32)((m_RegValues & 0x02) >> 1);
				UInt32 Bit2 = (UInt32)((m_RegValues & 0x04) >> 2);

				m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", Convert.ToString(m_RegValues & 0x01, 2) + " (RESERVED)"));


				if (Bit1 == 0)
					m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 0 (LOCAL_EDID_PRESENT(his receiver port has no local EDID)"));
				else
					m_PayloadDetailsList.Add(new BitsDiscription("Bit 1 :", " 1 (LOCAL_EDID_PRESENT(his receiver port has a local EDID))"));


				if (Bit2 == 0)
					m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 0 (ASSOCIATED_TO_PRECEDING_PORT(This port is used for main isochronous stream)"));
				else
					m_PayloadDetailsList.Add(new BitsDiscription("Bit 2 :", " 1 (ASSOCIATED_TO_PRECEDING_PORT(This port is used for secondary isochronous stream))"));

				// Mask 0xF8 keeps bits 7:3, and the shift by 3 leaves a value from 0 to 31, padded
				// to 5 digits.
				m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:3 : ", Convert.ToString((m_RegValues & 0xF8) >> 3, 2).PadLeft(5, '0') + " (RESERVED)"));
			}
			catch (Exception ex)
			{
				m_Host.WriteToDebugLogger(DebugModeType.MAJOR_ERROR, "DP_ConfigRegMapping : GET_RECEIVE_PORT0_CAP_0_REG_DETAILS() - " + ex, DebLogIdentifierHost.DEC_MAIN_LOG);
			}
		}
		/// <summary>
		/// The whole byte is reserved only when m_DPCDVersion is exactly 1.0; any other version,
		/// including values below 1.0, uses the layout with a count plus flags.
		/// </summary>
		public static void GET_DOWN_STREAM_PORT_COUNT_REG_DETAILS()
		{
			try
			{
				if (m_DPCDVersion == 1.0)
				{
					m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 : ", Convert.ToString(m_RegValues, 2).PadLeft(8, '0') + " (RESERVED)"));
				}
				else
				{
					UInt32 numberOFDownStreamPort = (UInt32)(m_RegValues & 0x0F);
					// The count field is not padded, so a count of 5 prints as "101" followed by
					// the decimal 5. For example, 0x85 gives count "101" (5), bits 5:4 "00", bit 6
					// decoded per m_eDPFlag, and bit 7 as OUI supported.
					m_PayloadDetailsList.Add(new BitsDiscription("Bits 3:0 : ", Convert.ToString((long)numberOFDownStreamPort, 2) + " (Down Stream port count(" + numberOFDownStreamPort.ToString() + "))"));
					m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:4 : ", Convert.ToString((m_RegValues & 0x30) >> 4, 2).PadLeft(2, '0') + " (RESERVED)"));

					// Bit 6 is decoded in both branches and only its meaning text changes with
					// m_eDPFlag, so eDP and non-eDP devices get the same number of rows.
					if (m_eDPFlag == true)
					{
						UInt32 Bit6 = (UInt32)((m_RegValues & 0x40) >> 6);
						if (Bit6 == 0)
							m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 0 (MSA_TIMING_PAR_IGNORED(Sink device requires the MSA timing parameters))"));
						else
							m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 1 (MSA_TIMING_PAR_IGNORED(Sink device is capable of rendering incoming video stream without these MSA timing parameters))"));

					}
					else
					{
						UInt32 Bit6_1 = (UInt32)((m_RegValues & 0x40) >> 6);
						if (Bit6_1 == 0)
							m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 0 (RESERVED(Applies only to embedded DisplayPort))"));
						else
							m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 1 (RESERVED(Applies only to embedded DisplayPort))"));
					}

					UInt32 Bit7 = (UInt32)((m_RegValues & 0x80) >> 7);

					if (Bit7 == 0)
						m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 0 (OUI Support(OUI not supported)"));
					else
						m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 1 (OUI Support(OUI supported))"));
				}
			}
			catch (Exception ex)
			{
				m_Host.WriteToDebugLogger(DebugModeType.MAJOR_ERROR, "DP_ConfigRegMapping : GET_DOWN_STREAM_PORT_COUNT_REG_DETAILS() - " + ex, DebLogIdentifierHost.DEC_MAIN_LOG);
			}
		}
		public static void GET_MAIN_LINK_CHANNEL_CODING_REG_DETAILS()
		{
			try
			{
				UInt32 Bit0 = (UInt32)(m_RegValues & 0x01);

				if (Bit0 == 0)
					m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (MAIN_LINK_CHANNEL_CODING(Main Link channel coding not as specified in ANSI X3.230-1994))"));
				else
					m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (MAIN_LINK_CHANNEL_CODING(Main Link channel coding specification as specified in ANSI X3.230-1994))"));

				m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString((m_RegValues & 0xFE) >> 1, 2).PadLeft(7, '0') + " (RESERVED)"));
			}
			catch (Exception ex)
			{
				m_Host.WriteToDebugLogger(DebugModeType.MAJOR_ERROR, "DP_ConfigRegMapping : GET_MAIN_LINK_CHANNEL_CODING_REG_DETAILS() - " + ex, DebLogIdentifierHost.DEC_MAIN_LOG);
			}
        }
        /// <summary>
        /// Bit 0 gives presence, and bits 2:1 form a two-bit type code; the switch covers all four
        /// values from 0 to 3, so exactly one type row is always added.
        /// </summary>
        public static void GET_DOWNSTREAMPORT_PRESENT_REG_DETAILS()
        {
            try
            {
                UInt32 Bit0 = (UInt32)(m_RegValues & 0x01);

                if (Bit0 == 1)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (DWN_STRM_PORT_PRESENT(Port Present))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (DWN_STRM_PORT_PRESENT(Port Absent))"));

                // Mask 0x06 keeps bits 2 and 1, and the shift by 1 brings them down to 0 through
                // 3; for example, 0x05 gives type 2 (binary 10).
                UInt32 Bits2_1 = (UInt32)((m_RegValues & 0x06) >> 1);

                switch (Bits2_1)
                {
                    case 0x00:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 00 ( DWN_STRM_PORT_TYPE(DisplayPort))"));
                        break;
                    case 0x01:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 01 ( DWN_STRM_PORT_TYPE( Analog VGA or analog video over DVI-I))"));
                        break;
                    case 0x02:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 10 ( DWN_STRM_PORT_TYPE(DVI, HDMI or DP++))"));
                        break;
                    case 0x03:
                        m_PayloadDetailsList.Add(new BitsDiscription("Bits 2:1 :", " 11 ( DWN_STRM_PORT_TYPE(Other Port Type))"));
                        break;
                }
                // For version 1.0, bits 7:3 are one reserved group and
                // m_DETAILED_CAP_INFO_AVAILABLE is left as it was; only the other branch writes
                // that flag.
                if (m_DPCDVersion == 1.0)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:3 : ", Convert.ToString((m_RegValues & 0xF8) >> 3, 2).PadLeft(5, '0') + "(RESERVED)"));
                }
                else
                {
                    UInt32 Bit3 = (UInt32)((m_RegValues & 0x08) >> 3);
                    UInt32 Bit4 = (UInt32)((m_RegValues & 0x10) >> 4);

                    if (Bit3 == 0)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 :", "0 (FORMAT_CONVERSION(Format Conversion Block Absent))"));
                    else
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 3 :", "1 (FORMAT_CONVERSION(Format Conversion Block Present))"));

                    // The shared flag is overwritten on every call that takes this branch, so it
                    // holds the bit 4 value of the most recent register decoded here with a
                    // version other than 1.0.
                    if (Bit4 == 0)
                    {
                        m_DETAILED_CAP_INFO_AVAILABLE = false;
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", "0 (DETAILED_CAP_INFO_AVAILABLE(Downstream port capability field is 1 byte per port starting from Address 00080h))"));
                    }
                    else
                    {
                        m_DETAILED_CAP_INFO_AVAILABLE = true;
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 4 :", "1 (DETAILED_CAP_INFO_AVAILABLE(Downstream port capability field is 4 bytes per port starting from Address 00080h))"));
                    }
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:5 : ", Convert.ToString((m_RegValues & 0xE0) >> 5, 2).PadLeft(3, '0') + "(RESERVED)"));
                }
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.MAJOR_ERROR, "DP_ConfigRegMapping : GET_DOWNSTREAMPORT_PRESENT_REG_DETAILS() - " + ex, DebLogIdentifierHost.DEC_MAIN_LOG);
            }
        }
        /// <summary>
        /// Bit 0 is always decoded, and the upper bits depend on the version. Below 1.2 they form
        /// one reserved group; from 1.2 on, bits 4:1 are reserved and bits 5, 6 and 7 are separate
        /// DP_PWR voltage flags. For example, 0xA1 at version 1.2 gives two receiver ports,
        /// reserved "0000", 5V capable, 12V not capable and 18V capable.
        /// </summary>
        public static void GET_NORP_AND_DP_PWR_VOLTAGE_CAP_REG_DETAILS()
        {
            try
            {
                UInt32 Bit0 = (UInt32)(m_RegValues & 0x01);

                if (Bit0 == 0)
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (Number of Receiver Ports(1 Receiver  Port))"));
                else
                    m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (Number of Receiver Ports(2 Receiver  Port))"));

                // This is an ordered comparison, so any version from 1.2 up, not only 1.2 itself,
                // selects the voltage-flag layout.
                if (m_DPCDVersion < 1.2)
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString((m_RegValues & 0xFE) >> 1, 2).PadLeft(7, '0') + " (RESERVED)"));
                }
                else
                {
                    m_PayloadDetailsList.Add(new BitsDiscription("Bits 4:1 : ", Convert.ToString((m_RegValues & 0x1E) >> 1, 2).PadLeft(4, '0') + " (RESERVED)"));

                    UInt32 Bit5 = (UInt32)((m_RegValues & 0x20) >> 5);
                    UInt32 Bit6 = (UInt32)((m_RegValues & 0x40) >> 6);
                    UInt32 Bit7 = (UInt32)((m_RegValues & 0x80) >> 7);

                    if (Bit5 == 0)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 0 (5V_DP_PWR_CAP(Downstream device not capable of producing +4.9V ~ +5.5V on the DP_PWR pin))"));
                    else
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 5 :", " 1 (5V_DP_PWR_CAP(Downstream device capable of producing +4.9V ~ +5.5V on the DP_PWR pin))"));

                    if (Bit6 == 0)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 0 (12V_DP_PWR_CAP(Downstream device not capable of producing +12V+/-10% on the DP_PWR pin of its DP connector))"));
                    else
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 1 (12V_DP_PWR_CAP(Downstream device capable of producing +12V+/-10% on the DP_PWR pin of its DP connector))"));

                    if (Bit7 == 0)
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 0 (18V_DP_PWR_CAP(Downstream device not capable of producing +18V+/-10% on the DP_PWR pin of its DP connector))"));
                    else
                        m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 :", " 1 (18V_DP_PWR_CAP(Downstream device capable of producing +18V+/-10% on the DP_PWR pin of its DP connector))"));
                }
            }
            catch (Exception ex)
            {
                m_Host.WriteToDebugLogger(DebugModeType.MAJOR_ERROR, "DP_ConfigRegMapping : GET_NORP_AND_DP_PWR_VOLTAGE_CAP_REG_DETAILS() - " + ex, DebLogIdentifierHost.DEC_MAIN_LOG);
            }
        }
        /// <summary>
        /// At version exactly 1.0, bit 0 is the only meaningful bit. Otherwise, a 0 in bit 0 is
        /// labelled invalid, bits 5:1 are reserved, bit 6 is the AUX handshake flag and bit 7 is
        /// reserved.
        /// </summary>
        public static void GET_MAX_DOWNSPREAD_REG_DETAILS()
        {
			try
			{
				if (m_DPCDVersion == 1.0)
				{
					UInt32 Bit0 = (UInt32)(m_RegValues & 0x01);
					if (Bit0 == 0)
						m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (No down spread)"));
					else
						m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (Up to 0.5% down spread)"));

					m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:1 : ", Convert.ToString((m_RegValues & 0xFE) >> 1, 2).PadLeft(7, '0') + " (RESERVED)"));
				}
				else
				{
					UInt32 Bit0 = (UInt32)(m_RegValues & 0x01);
					if (Bit0 == 0)
						m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 0 (INVALID)"));
					else
						m_PayloadDetailsList.Add(new BitsDiscription("Bit 0 :", " 1 (Up to 0.5% down spread)"));

					// Mask 0x3E keeps bits 5 to 1; for example, 0x41 gives 0 here, printed as
					// "00000", with bit 6 set and bit 0 set.
					UInt32 Bits5_1 = (UInt32)((m_RegValues & 0x3E) >> 1);

					m_PayloadDetailsList.Add(new BitsDiscription("Bits 5:1 : ", Convert.ToString((long)Bits5_1, 2).PadLeft(5, '0') + " (RESERVED)"));

					UInt32 Bit6 = (UInt32)((m_RegValues & 0x40) >> 6);
					if (Bit6 == 0)
						m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 0 (Requires AUX CH handshake to synchronize to DisplayPort transmitter)"));
					else
						m_PayloadDetailsList.Add(new BitsDiscription("Bit 6 :", " 1 (Does not require AUX CH handshake when the link configuration is already known)"));

					// Bit 7 is a single digit after the shift, so it is printed without padding.
					m_PayloadDetailsList.Add(new BitsDiscription("Bit 7 : ", Convert.ToString((m_RegValues & 0x80) >> 7, 2) + " (RESERVED)"));
                }
			}
			catch (Exception ex)
			{
				m_Host.WriteToDebugLogger(DebugModeType.MAJOR_ERROR, "DP_ConfigRegMapping : GET_MAX_DOWNSPREAD_REG_DETAILS() - " + ex, DebLogIdentifierHost.DEC_MAIN_LOG);
			}
		}
    }
}
