/*
 * Maps an AUX transaction's register address to a DPConfigRegisterMapping member, then decodes the
 * payload bytes. For decoding it builds a method name of the form GET_<member>_REG_DETAILS and
 * passes it, with this class's type, to GetMethod. The lookup is a large switch on exact
 * addresses. Its default branch falls back to ordered range tests, and several addresses give a
 * different member depending on m_eDPFlag or IsEDP. GetMethod is called only for error-read and
 * write-request subtypes with a non-empty payload. On a multi-byte write the member is stepped
 * forward for the following bytes. The inputs are stored in static fields before any GetMethod
 * call, and text rows are appended to the caller's PayloadDetailsList.
 */
using AppFrameWork;
using SelvaDex;
using NorveVo.BaseMsg_Decode;
using System;
using System.Collections.Generic;

namespace NorveVo.DP_Aux_Decode
{
    public static partial class DP_ConfigRegMapping
	{
		/// <summary>
		/// Returns the member chosen for RegisterAddress, or INVALID when nothing matches or the
		/// lookup throws. An address of -1 skips the lookup and also yields INVALID.
		/// PayloadDetailsList is passed by ref but never reassigned here, so the rows added below
		/// land in the caller's own list. Exceptions thrown while decoding are caught and logged
		/// rather than rethrown. A null PayloadList, however, throws from the list copy before any
		/// try block.
		/// </summary>
		public static DPConfigRegisterMapping GetDPConfigReg(int RegisterAddress, ref List<BitsDiscription> PayloadDetailsList, List<byte> PayloadList, DPAuxPackets CurrentPacket, AppFrameWork.Host Host)
		{
			// These assignments happen before any call to GetMethod. Each call to this method
			// overwrites them, so the static fields describe the most recent call.
			m_RegisterAddress = RegisterAddress;
			// NONE means nothing has matched yet. After the lookup it is folded into INVALID, so
			// callers never receive NONE.
			DPConfigRegisterMapping foundMethodId = DPConfigRegisterMapping.NONE;

			// Keeps a reference to the caller's list rather than a copy, so rows appended through
			// m_PayloadDetailsList show up in PayloadDetailsList.
			m_PayloadDetailsList = PayloadDetailsList;
			// Host is used for this method's decoding-error logs; the lookup's catch logs through
			// FWAppObj.FWHost instead.
			m_Host = Host;
			// Copies the payload, so later changes to the caller's PayloadList don't affect this
			// call. A null PayloadList throws here, outside both try blocks.
			m_PayloadList = new List<byte>(PayloadList);

			// -1 means no address. The lookup is skipped and foundMethodId stays NONE, later
			// reported as INVALID. Decoding still runs, using the INVALID method name.
			if (RegisterAddress != -1)
			{
				// A failure anywhere in the lookup sets INVALID and logs the exception.
				try
				{
					// Exact addresses are matched first. An address with no case falls into
					// default, which tests ranges in a fixed order where the first matching range
					// decides the member.
					switch (RegisterAddress)
					{
						// Addresses 0x00 to 0x0F map one-to-one onto capability members; 0x10 to
						// 0x1F are left to the range tests in default.
						case 0: foundMethodId = DPConfigRegisterMapping.DPCD_REV; break;//1.4
						case 1: foundMethodId = DPConfigRegisterMapping.MAX_LINK_RATE; break;//1.1
						case 2: foundMethodId = DPConfigRegisterMapping.MAX_LANE_COUNT; break;//1.1
						case 3: foundMethodId = DPConfigRegisterMapping.MAX_DOWNSPREAD; break;//1.0
						case 4: foundMethodId = DPConfigRegisterMapping.NORP_AND_DP_PWR_VOLTAGE_CAP; break;//1.0
						case 5: foundMethodId = DPConfigRegisterMapping.DOWNSTREAMPORT_PRESENT; break;//1.0
						case 6: foundMethodId = DPConfigRegisterMapping.MAIN_LINK_CHANNEL_CODING; break;//1.1
						case 7: foundMethodId = DPConfigRegisterMapping.DOWN_STREAM_PORT_COUNT; break;//1.0
						case 8: foundMethodId = DPConfigRegisterMapping.RECEIVE_PORT0_CAP_0; break;//1.0
						case 9: foundMethodId = DPConfigRegisterMapping.RECEIVE_PORT0_CAP_1; break;//1.0
						case 0x0A: foundMethodId = DPConfigRegisterMapping.RECEIVE_PORT1_CAP_0; break;//1.1
						case 0x0B: foundMethodId = DPConfigRegisterMapping.RECEIVE_PORT1_CAP_1; break;//1.1
						case 0x0C: foundMethodId = DPConfigRegisterMapping.I2C_SPEED_CONTROL_CAPABILITIES_BIT_MAP; break;//1.1
						case 0x0D: foundMethodId = DPConfigRegisterMapping.EDP_CONFIGURATION_CAP; break;//1.1
						case 0x0E: foundMethodId = DPConfigRegisterMapping.TRAINING_AUX_RD_INTERVAL; break;//1.1
						case 0x0F: foundMethodId = DPConfigRegisterMapping.ADAPTER_CAP; break;//1.1

						// 0x20 to 0x2D map one address to one member; 0x30 to 0x3F fall to default
						// and resolve to GUID.
						case 0x20: foundMethodId = DPConfigRegisterMapping.FAUX_CAP; break;//1.3
						case 0x21: foundMethodId = DPConfigRegisterMapping.MSTM_CAP; break;//1.2  // MST Configuration Registers
						case 0x22: foundMethodId = DPConfigRegisterMapping.NUMBER_OF_AUDIO_ENDPOINTS; break;//1.2  // Source Device-Specific Field

						case 0x23: foundMethodId = DPConfigRegisterMapping.AV_SYNC_DATA_BLOCK_AV_GRANULARITY; break;//1.3
						case 0x24: foundMethodId = DPConfigRegisterMapping.AV_SYNC_DATA_BLOCK_AUD_DEC_LAT_7_0; break;//1.3
						case 0x25: foundMethodId = DPConfigRegisterMapping.AV_SYNC_DATA_BLOCK_AUD_DEC_LAT_15_8; break;//1.3
						case 0x26: foundMethodId = DPConfigRegisterMapping.AV_SYNC_DATA_BLOCK_AUD_PP_LAT_7_0; break;//1.3
						case 0x27: foundMethodId = DPConfigRegisterMapping.AV_SYNC_DATA_BLOCK_AUD_PP_LAT_15_8; break;//1.3
						case 0x28: foundMethodId = DPConfigRegisterMapping.AV_SYNC_DATA_BLOCK_VID_INTER_LAT_7_0; break;//1.3
						case 0x29: foundMethodId = DPConfigRegisterMapping.AV_SYNC_DATA_BLOCK_VID_PROG_LAT_7_0; break;//1.3
						case 0x2A: foundMethodId = DPConfigRegisterMapping.AV_SYNC_DATA_BLOCK_REP_LAT_7_0; break;//1.3
						case 0x2B: foundMethodId = DPConfigRegisterMapping.AV_SYNC_DATA_BLOCK_AUD_DEL_INS_7_0; break;//1.3
						case 0x2C: foundMethodId = DPConfigRegisterMapping.AV_SYNC_DATA_BLOCK__AUD_DEL_INS_15_8; break;//1.3
						case 0x2D: foundMethodId = DPConfigRegisterMapping.AV_SYNC_DATA_BLOCK__AUD_DEL_INS_23_16; break;//1.3
						// The first of several addresses whose meaning depends on m_eDPFlag. When
						// it is false the result is LANE2_3_STATUS_ESI, the member this method
						// gives to many addresses that lack a dedicated entry.
						case 0x2E:
							if (m_eDPFlag)
								foundMethodId = DPConfigRegisterMapping.RECEIVER_ADVANCED_LINK_POWER_MANAGEMENT_CAPABILITIES;//1.4(2.0)
							else foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;//1.1
							break;
						// Mapped to LANE2_3_STATUS_ESI whatever m_eDPFlag holds.
						case 0x2F: foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI; break;

						// 0x54 to 0x59 are matched here, between the 0x40..0x53 and 0x5A..0x6F
						// ranges that default handles.
						case 0x54: foundMethodId = DPConfigRegisterMapping.RX_GTC_VALUE_7_0; break;
						case 0x55: foundMethodId = DPConfigRegisterMapping.RX_GTC_VALUE_15_8; break;
						case 0x56: foundMethodId = DPConfigRegisterMapping.RX_GTC_VALUE_23_16; break;
						case 0x57: foundMethodId = DPConfigRegisterMapping.RX_GTC_VALUE_31_24; break;
						case 0x58: foundMethodId = DPConfigRegisterMapping.RX_GTC_MSTR_REQ; break;
						case 0x59: foundMethodId = DPConfigRegisterMapping.RX_GTC_FREQ_LOCK_DONE; break;

						// 0x100 to 0x114 map one address to one member; 0x115 to 0x117 switch on
						// m_eDPFlag the same way 0x2E does.
						case 0x100: foundMethodId = DPConfigRegisterMapping.LINK_BW_SET; break;//1.1
						case 0x101: foundMethodId = DPConfigRegisterMapping.LANE_COUNT_SET; break;//1.1
						case 0x102: foundMethodId = DPConfigRegisterMapping.TRAINING_PATTERN_SET; break;//1.1
						case 0x103: foundMethodId = DPConfigRegisterMapping.TRAINING_LANE0_SET; break;//1.1
						case 0x104: foundMethodId = DPConfigRegisterMapping.TRAINING_LANE1_SET; break;//1.1
						case 0x105: foundMethodId = DPConfigRegisterMapping.TRAINING_LANE2_SET; break;//1.1
						case 0x106: foundMethodId = DPConfigRegisterMapping.TRAINING_LANE3_SET; break;//1.1
						case 0x107: foundMethodId = DPConfigRegisterMapping.DOWNSPREAD_CTRL; break;//1.0
						case 0x108: foundMethodId = DPConfigRegisterMapping.MAIN_LINK_CHANNEL_CODING_SET; break;//1.1
						case 0x109: foundMethodId = DPConfigRegisterMapping.I2C_SPEED_CONTROL_STATUS_BIT_MAP; break;//1.0
						case 0x10A: foundMethodId = DPConfigRegisterMapping.EDP_CONFIGURATION_SET; break;//1.1
						case 0x10B: foundMethodId = DPConfigRegisterMapping.LINK_QUAL_LANE0_SET; break;//1.1
						case 0x10C: foundMethodId = DPConfigRegisterMapping.LINK_QUAL_LANE1_SET; break;//1.1
						case 0x10D: foundMethodId = DPConfigRegisterMapping.LINK_QUAL_LANE2_SET; break;//1.1
						case 0x10E: foundMethodId = DPConfigRegisterMapping.LINK_QUAL_LANE3_SET; break;//1.1
						case 0x10F: foundMethodId = DPConfigRegisterMapping.TRAINING_LANE0_1_SET2; break;//1.2
						case 0x110: foundMethodId = DPConfigRegisterMapping.TRAINING_LANE2_3_SET2; break;//1.2
						case 0x111: foundMethodId = DPConfigRegisterMapping.MSTM_CTRL; break;//1.2
						case 0x112: foundMethodId = DPConfigRegisterMapping.AUDIO_DELAY_7_0; break;//1.3
						case 0x113: foundMethodId = DPConfigRegisterMapping.AUDIO_DELAY_15_8; break;//1.3
						case 0x114: foundMethodId = DPConfigRegisterMapping.AUDIO_DELAY_23_16; break;//1.3
						case 0x115:
							if (m_eDPFlag)
								foundMethodId = DPConfigRegisterMapping.LINK_RATE_SET;//1.4(2.0)
							else foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
							break;
						case 0x116:
							if (m_eDPFlag)
								foundMethodId = DPConfigRegisterMapping.RECEIVER_ADVANCED_LINK_POWER_MANAGEMENT_CONFIGURATION; //1.4
							else foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI; //1.1 
							break;
						case 0x117:
							if (m_eDPFlag)
								foundMethodId = DPConfigRegisterMapping.SINK_DEVICE_AUX_FRAME_SYNC_CONFIGURATION; //4a
							else foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;//1.1
							break;
						case 0x118: foundMethodId = DPConfigRegisterMapping.UPSTREAM_DEVICE_DP_PWR_NEED; break;//1.2
						case 0x120: foundMethodId = DPConfigRegisterMapping.FAUX_MODE_CTRL; break;//1.3
						case 0x121: foundMethodId = DPConfigRegisterMapping.FAUX_FORWARD_CHANNEL_DRIVER_SET; break;//1.3
						case 0x122: foundMethodId = DPConfigRegisterMapping.FAUX_BACK_CHANNEL_STATUS; break;//1.3
						case 0x123: foundMethodId = DPConfigRegisterMapping.FAUX_BACK_CHANNEL_SYMBOL_ERROR_COUNT; break;//1.3
						// 0x123 and 0x124 both map to the same member, so either byte of the pair
						// selects one decoder. The same pairing recurs below for the symbol error
						// counts, the TEST_ timing values and the CRC values.
						case 0x124: foundMethodId = DPConfigRegisterMapping.FAUX_BACK_CHANNEL_SYMBOL_ERROR_COUNT; break;//1.3
						case 0x125: foundMethodId = DPConfigRegisterMapping.FAUX_BACK_CHANNEL_TRAINING_PATTERN_TIME; break;//1.3
						// 0x150 to 0x153 are matched exactly although default's 0x126..0x153 range
						// also spans them. A matching case always wins, because default runs only
						// when no case matches.
						case 0x150: foundMethodId = DPConfigRegisterMapping.TX_GTC_VALUE_7_0; break;//1.4
						case 0x151: foundMethodId = DPConfigRegisterMapping.TX_GTC_VALUE_15_8; break;//1.4
						case 0x152: foundMethodId = DPConfigRegisterMapping.TX_GTC_VALUE_23_16; break;//1.4
						case 0x153: foundMethodId = DPConfigRegisterMapping.TX_GTC_VALUE_31_24; break;//1.4
						case 0x154: foundMethodId = DPConfigRegisterMapping.RX_GTC_VALUE_PHASE_SKEW_EN; break;//1.4
						case 0x155: foundMethodId = DPConfigRegisterMapping.TX_GTC_FREQ_LOCK_DONE; break;//1.4

						case 0x1A0: foundMethodId = DPConfigRegisterMapping.ADAPTER_CTRL; break;//1.2
						case 0x1A1: foundMethodId = DPConfigRegisterMapping.BRANCH_DEVICE_CTRL; break;//1.3

						// 0x1C0 to 0x1C2 map here. Their neighbours 0x1A2..0x1BF and 0x1C3..0x1FF
						// resolve to LANE2_3_STATUS_ESI in default.
						case 0x1C0: foundMethodId = DPConfigRegisterMapping.PAYLOAD_ALLOCATE_SET; break;//1.2
						case 0x1C1: foundMethodId = DPConfigRegisterMapping.PAYLOAD_ALLOCATE_START_TIME_SLOT; break;//1.2
						case 0x1C2: foundMethodId = DPConfigRegisterMapping.PAYLOAD_ALLOCATE_TIME_SLOT_COUNT; break;//1.2

						// 0x200 to 0x207 are link and sink status members, one per address.
						case 0x200: foundMethodId = DPConfigRegisterMapping.SINK_COUNT; break;//1.0
						case 0x201: foundMethodId = DPConfigRegisterMapping.DEVICE_SERVICE_IRQ_VECTOR; break;//1.0
						case 0x202: foundMethodId = DPConfigRegisterMapping.LANE0_1_STATUS; break;//1.0
						case 0x203: foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS; break;//1.0
						case 0x204: foundMethodId = DPConfigRegisterMapping.LANE_ALIGN_STATUS_UPDATED; break;//1.0
						case 0x205: foundMethodId = DPConfigRegisterMapping.SINK_STATUS; break;//1.0
						case 0x206: foundMethodId = DPConfigRegisterMapping.ADJUST_REQUEST_LANE0_1; break;//1.0
						case 0x207: foundMethodId = DPConfigRegisterMapping.ADJUST_REQUEST_LANE2_3; break;//1.0
																										 //Sink Dev Tx post-Cursor level training
						case 0x208: foundMethodId = DPConfigRegisterMapping.TRAINING_SCORE_LANE0; break;//1.3
						case 0x209: foundMethodId = DPConfigRegisterMapping.TRAINING_SCORE_LANE1; break;//1.3
						case 0x20A: foundMethodId = DPConfigRegisterMapping.TRAINING_SCORE_LANE2; break;//1.3
						case 0x20B: foundMethodId = DPConfigRegisterMapping.TRAINING_SCORE_LANE3; break;//1.3
						case 0x20C: foundMethodId = DPConfigRegisterMapping.ADJUST_REQUEST_POST_CURSOR2; break;//1.3

						case 0x20D: foundMethodId = DPConfigRegisterMapping.FAUX_FORWARD_CHANNEL_SYMBOL_ERROR_COUNT; break;//1.3
						case 0x20E: foundMethodId = DPConfigRegisterMapping.FAUX_FORWARD_CHANNEL_SYMBOL_ERROR_COUNT; break;//1.3
						// When m_eDPFlag is false the else arm assigns LANE2_3_STATUS_ESI. The
						// break on that same line is a separate statement, so it ends the case for
						// both arms.
						case 0x20F:
							if (m_eDPFlag)
							{
								//eDP
								foundMethodId = DPConfigRegisterMapping.DECOMPRESSION_STATUS_REGISTER;//1.4a
							}
							else foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI; break;
						// Two addresses per lane map to one member; for example, 0x212 and 0x213
						// both give SYMBOL_ERROR_COUNT_LANE1.
						case 0x210: foundMethodId = DPConfigRegisterMapping.SYMBOL_ERROR_COUNT_LANE0; break;//1.3
						case 0x211: foundMethodId = DPConfigRegisterMapping.SYMBOL_ERROR_COUNT_LANE0; break;// 1.2 - 9.20.4
						case 0x212: foundMethodId = DPConfigRegisterMapping.SYMBOL_ERROR_COUNT_LANE1; break;//1.3
						case 0x213: foundMethodId = DPConfigRegisterMapping.SYMBOL_ERROR_COUNT_LANE1; break; // 1.2 - 9.20.4
						case 0x214: foundMethodId = DPConfigRegisterMapping.SYMBOL_ERROR_COUNT_LANE2; break; //1.3
						case 0x215: foundMethodId = DPConfigRegisterMapping.SYMBOL_ERROR_COUNT_LANE2; break; // 1.2 - 9.20.4
						case 0x216: foundMethodId = DPConfigRegisterMapping.SYMBOL_ERROR_COUNT_LANE3; break; //1.3
						case 0x217: foundMethodId = DPConfigRegisterMapping.SYMBOL_ERROR_COUNT_LANE3; break; // 1.2 - 9.20.4
						case 0x218: foundMethodId = DPConfigRegisterMapping.TEST_REQUEST; break; // 1.2
						case 0x219: foundMethodId = DPConfigRegisterMapping.TEST_LINK_RATE; break; // 1.2
						// The jump from 0x219 to 0x220 leaves 0x21A to 0x21F to default, which
						// maps them to LANE2_3_STATUS_ESI.
						case 0x220: foundMethodId = DPConfigRegisterMapping.TEST_LANE_COUNT; break;  // 1.2
						case 0x221: foundMethodId = DPConfigRegisterMapping.TEST_PATTERN; break; // 1.2
						case 0x222: foundMethodId = DPConfigRegisterMapping.TEST_H_TOTAL; break; // 1.3
						case 0x223: foundMethodId = DPConfigRegisterMapping.TEST_H_TOTAL; break; // 1.3
						case 0x224: foundMethodId = DPConfigRegisterMapping.TEST_V_TOTAL; break; // 1.3
						case 0x225: foundMethodId = DPConfigRegisterMapping.TEST_V_TOTAL; break; // 1.3
						case 0x226: foundMethodId = DPConfigRegisterMapping.TEST_H_START; break; // 1.3
						case 0x227: foundMethodId = DPConfigRegisterMapping.TEST_H_START; break; // 1.3
						case 0x228: foundMethodId = DPConfigRegisterMapping.TEST_V_START; break; // 1.3
						case 0x229: foundMethodId = DPConfigRegisterMapping.TEST_V_START; break; // 1.3
						case 0x22A: foundMethodId = DPConfigRegisterMapping.TEST_HSYNC; break; // 1.3
						case 0x22B: foundMethodId = DPConfigRegisterMapping.TEST_HSYNC; break; // 1.3
						case 0x22C: foundMethodId = DPConfigRegisterMapping.TEST_VSYNC; break; // 1.3
						case 0x22D: foundMethodId = DPConfigRegisterMapping.TEST_VSYNC; break; // 1.3
						case 0x22E: foundMethodId = DPConfigRegisterMapping.TEST_H_WIDTH; break; // 1.3
						case 0x22F: foundMethodId = DPConfigRegisterMapping.TEST_H_WIDTH; break; // 1.3
						case 0x230: foundMethodId = DPConfigRegisterMapping.TEST_V_HEIGHT; break; // 1.3
						case 0x231: foundMethodId = DPConfigRegisterMapping.TEST_V_HEIGHT; break; // 1.3
						case 0x232: foundMethodId = DPConfigRegisterMapping.TEST_MISC; break; // 1.3
						case 0x233: foundMethodId = DPConfigRegisterMapping.TEST_MISC; break; // 1.3
						// 0x234 is the last exact TEST_ address in this run; 0x235 to 0x23F reach
						// default's 0x235..0x24F range.
						case 0x234: foundMethodId = DPConfigRegisterMapping.TEST_REFRESH_RATE_NUMERATOR; break;    //1.2
						case 0x240: foundMethodId = DPConfigRegisterMapping.TEST_CRC_R_CR; break; // 1.3
						case 0x241: foundMethodId = DPConfigRegisterMapping.TEST_CRC_R_CR; break; // 1.3
						case 0x242: foundMethodId = DPConfigRegisterMapping.TEST_CRC_G_Y; break; // 1.3
						case 0x243: foundMethodId = DPConfigRegisterMapping.TEST_CRC_G_Y; break; // 1.3
						case 0x244: foundMethodId = DPConfigRegisterMapping.TEST_CRC_B_CB; break; // 1.3
						case 0x245: foundMethodId = DPConfigRegisterMapping.TEST_CRC_B_CB; break; // 1.3
						case 0x246: foundMethodId = DPConfigRegisterMapping.TEST_SINK_MISC; break; // 1.3
						// 0x247 and 0x24C to 0x24F are explicit LANE2_3_STATUS_ESI cases. Being
						// cases, they are decided before default's 0x235..0x24F range is tested.
						case 0x247: foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI; break; //1.1
						case 0x248: foundMethodId = DPConfigRegisterMapping.PHY_TEST_PATTERN; break; // 1.3
						case 0x249: foundMethodId = DPConfigRegisterMapping.TEST_FAUX; break; // 1.3
						case 0x24A: foundMethodId = DPConfigRegisterMapping.HBR2_COMPLIANCE_SCRAMBLER_RESET; break; // 1.3
						case 0x24B: foundMethodId = DPConfigRegisterMapping.HBR2_COMPLIANCE_SCRAMBLER_RESET; break; // 1.3
						case 0x24C: foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI; break;
						case 0x24D: foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI; break;
						case 0x24E: foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI; break;
						case 0x24F: foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI; break;
						case 0x260: foundMethodId = DPConfigRegisterMapping.TEST_RESPONSE; break;  // 1.2
						case 0x261: foundMethodId = DPConfigRegisterMapping.TEST_EDID_CHECKSUM; break; // 1.2
						case 0x262: foundMethodId = DPConfigRegisterMapping.TEST_FAUX_BACK_CHANNEL_TEST_PATTERN; break; // 1.3
						case 0x270: foundMethodId = DPConfigRegisterMapping.TEST_SINK; break;   // 1.2
						case 0x271: foundMethodId = DPConfigRegisterMapping.TEST_AUDIO_MODE; break; // 1.2
						case 0x272: foundMethodId = DPConfigRegisterMapping.TEST_AUDIO_PATTERN_TYPE; break; // 1.2
						// One member per audio channel, from 0x273 for channel 1 through 0x27A for
						// channel 8; 0x27B to 0x27F fall to default.
						case 0x273: foundMethodId = DPConfigRegisterMapping.TEST_AUDIO_PERIOD_CH_1; break; // 1.2
						case 0x274: foundMethodId = DPConfigRegisterMapping.TEST_AUDIO_PERIOD_CH_2; break; // 1.2
						case 0x275: foundMethodId = DPConfigRegisterMapping.TEST_AUDIO_PERIOD_CH_3; break; // 1.2
						case 0x276: foundMethodId = DPConfigRegisterMapping.TEST_AUDIO_PERIOD_CH_4; break; // 1.2
						case 0x277: foundMethodId = DPConfigRegisterMapping.TEST_AUDIO_PERIOD_CH_5; break; // 1.2
						case 0x278: foundMethodId = DPConfigRegisterMapping.TEST_AUDIO_PERIOD_CH_6; break; // 1.2
						case 0x279: foundMethodId = DPConfigRegisterMapping.TEST_AUDIO_PERIOD_CH_7; break; // 1.2
						case 0x27A: foundMethodId = DPConfigRegisterMapping.TEST_AUDIO_PERIOD_CH_8; break; // 1.2
						case 0x280: foundMethodId = DPConfigRegisterMapping.FAUX_FORWARD_CHANNEL_STATUS; break;//1.3
						case 0x281: foundMethodId = DPConfigRegisterMapping.FAUX_BACK_CHANNEL_DRIVER_SET; break;//1.3
						case 0x282: foundMethodId = DPConfigRegisterMapping.FAUX_BACK_CHANNEL_SYMBOL_ERROR_COUNT_CONTROL; break;//1.3

						// 0x2C0 alone is named here; 0x2C1 to 0x2FF are computed in default from
						// their offset to 0x2C0.
						case 0x2C0: foundMethodId = DPConfigRegisterMapping.PAYLOAD_TABLE_UPDATE_STATUS; break;//1.2

						// The source, sink and branch identity blocks at 0x300, 0x400 and 0x500
						// share one layout. OUI bytes sit at offsets 0 to 2, the hardware revision
						// at 9, and the firmware revisions at 0xA and 0xB. Offsets 3 to 8 go to a
						// DEVICE_ID_STRING_ member in default.
						case 0x300: foundMethodId = DPConfigRegisterMapping.IEEE_OUI_FIRST_TWO_HEX_DIGITS_SOURCE; break;//1.0
						case 0x301: foundMethodId = DPConfigRegisterMapping.IEEE_OUI_SECOND_TWO_HEX_DIGITS_SOURCE; break;//1.0
						case 0x302: foundMethodId = DPConfigRegisterMapping.IEEE_OUI_THIRD_TWO_HEX_DIGITS_SOURCE; break;//1.0
						case 0x309: foundMethodId = DPConfigRegisterMapping.HARDWARE_REVISION_SOURCE; break;//1.0
						case 0x30A: foundMethodId = DPConfigRegisterMapping.FIRMWARE_SOFTWARE_MAJOR_REVISION_SOURCE; break;//1.0
						case 0x30B: foundMethodId = DPConfigRegisterMapping.FIRMWARE_SOFTWARE_MINOR_REVISION_SOURCE; break;//1.0
						case 0x400: foundMethodId = DPConfigRegisterMapping.IEEE_OUI_FIRST_TWO_HEX_DIGITS_SINK; break;//1.0
						case 0x401: foundMethodId = DPConfigRegisterMapping.IEEE_OUI_SECOND_TWO_HEX_DIGITS_SINK; break;//1.0
						case 0x402: foundMethodId = DPConfigRegisterMapping.IEEE_OUI_THIRD_TWO_HEX_DIGITS_SINK; break;//1.0
						case 0x409: foundMethodId = DPConfigRegisterMapping.HARDWARE_REVISION_SINK; break;//1.0
						case 0x40A: foundMethodId = DPConfigRegisterMapping.FIRMWARE_SOFTWARE_MAJOR_REVISION_SINK; break;//1.0
						case 0x40B: foundMethodId = DPConfigRegisterMapping.FIRMWARE_SOFTWARE_MINOR_REVISION_SINK; break;//1.0

						case 0x500: foundMethodId = DPConfigRegisterMapping.IEEE_OUI_FIRST_TWO_HEX_DIGITS_BRANCH; break;//1.0
						case 0x501: foundMethodId = DPConfigRegisterMapping.IEEE_OUI_SECOND_TWO_HEX_DIGITS_BRANCH; break;//1.0
						case 0x502: foundMethodId = DPConfigRegisterMapping.IEEE_OUI_THIRD_TWO_HEX_DIGITS_BRANCH; break;//1.0
						case 0x509: foundMethodId = DPConfigRegisterMapping.HARDWARE_REVISION_BRANCH; break;//1.0
						case 0x50A: foundMethodId = DPConfigRegisterMapping.FIRMWARE_SOFTWARE_MAJOR_REVISION_BRANCH; break;//1.0
						case 0x50B: foundMethodId = DPConfigRegisterMapping.FIRMWARE_SOFTWARE_MINOR_REVISION_BRANCH; break;//1.0

						case 0x600: foundMethodId = DPConfigRegisterMapping.SET_POWER_SET_DP_PWR_VOLTAGE; break;//1.2

						// 0x2000 and 0x2001 share one reserved member. 0x2002 to 0x2005, 0x200E
						// and 0x200F are ESI members, one per address.
						case 0x2000: foundMethodId = DPConfigRegisterMapping.RESERVED_FOR_USB_OVER_AUX; break;
						case 0x2001: foundMethodId = DPConfigRegisterMapping.RESERVED_FOR_USB_OVER_AUX; break;
						case 0x2002: foundMethodId = DPConfigRegisterMapping.SINK_COUNT_ESI; break;
						case 0x2003: foundMethodId = DPConfigRegisterMapping.DEVICE_SERVICE_IRQ_VECTOR_ESI0; break;
						case 0x2004: foundMethodId = DPConfigRegisterMapping.DEVICE_SERVICE_IRQ_VECTOR_ESI1; break;
						case 0x2005: foundMethodId = DPConfigRegisterMapping.LINK_SERVICE_IRQ_VECTOR_ESI0; break;

						// 0x200B to 0x200D test IsEDP rather than m_eDPFlag. The two are separate
						// members, and each is read as it stands when this call runs.
						case 0x200B:
							if (IsEDP)
							{
								foundMethodId = DPConfigRegisterMapping.RECEIVER_ADVANCED_LINK_POWER_MANAGEMENT_STATUS;
							}
							else foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
							break;//2.0
						// Without IsEDP this address resolves to LANE0_1_STATUS, not to
						// LANE2_3_STATUS_ESI as its neighbours do.
						case 0x200C:
							if (IsEDP)
							{
								foundMethodId = DPConfigRegisterMapping.SINK_DEVICE_AUX_FRAME_SYNC_STATUS;
							}
							else foundMethodId = DPConfigRegisterMapping.LANE0_1_STATUS;
							break;//1.4a
						case 0x200D:
							if (IsEDP)
							{
								foundMethodId = DPConfigRegisterMapping.DECOMPRESSION_STATUS_REGISTER;
							}
							else foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
							break;//1.4a

						case 0x200E: foundMethodId = DPConfigRegisterMapping.LANE_ALIGN_STATUS_UPDATED_ESI; break;
						case 0x200F: foundMethodId = DPConfigRegisterMapping.SINK_STATUS_ESI; break;

						// Reached only when RegisterAddress has no case above. foundMethodId is
						// still NONE at this point, so the range tests below run.
						default:
							if (foundMethodId == DPConfigRegisterMapping.NONE)
							{
								// The sub-ranges of 0x010..0x19F are tested in order. An address
								// in none of them and with no case, such as 0x156 to 0x159, keeps
								// NONE and ends as INVALID.
								if (RegisterAddress >= 0x010 && RegisterAddress <= 0x19F)
								{
									if ((RegisterAddress >= 0x010) && (RegisterAddress <= 0x01F))
									{
										// When m_eDPFlag is set, every address from 0x010 to 0x01F
										// gives SUPPORTED_LINK_RATES, so the whole block decodes
										// through one member.
										if (m_eDPFlag)
											foundMethodId = DPConfigRegisterMapping.SUPPORTED_LINK_RATES;
										else foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x030) && (RegisterAddress <= 0x03F))
									{
										foundMethodId = DPConfigRegisterMapping.GUID;
									}
									else if ((RegisterAddress >= 0x040) && (RegisterAddress <= 0x053))
									{
										foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x05A) && (RegisterAddress <= 0x06F))
									{
										// Within 0x5A..0x6F, only 0x60, 0x61 and 0x62 have
										// members, and only when m_eDPFlag is set; the rest
										// resolve to LANE2_3_STATUS_ESI.
										if (m_eDPFlag)
										{
											if (RegisterAddress == 0x060)
												foundMethodId = DPConfigRegisterMapping.EDP_COMPRESSION_ALGORITHM_REVISION;
											else if (RegisterAddress == 0x061)
												foundMethodId = DPConfigRegisterMapping.RECEIVER_DECOMPRESSION_CAPABILITIES;
											else if (RegisterAddress == 0x062)
												foundMethodId = DPConfigRegisterMapping.DECOMPRESSOR_BUFFER_SIZE;
											else foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
										}
										else foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x070) && (RegisterAddress <= 0x07F))
									{
										// Same pattern for 0x70..0x7F: 0x70 and 0x71 are named
										// under m_eDPFlag, and every other address resolves to
										// LANE2_3_STATUS_ESI.
										if (m_eDPFlag)
										{
											//eDP
											if (RegisterAddress == 0x70)
											{
												foundMethodId = DPConfigRegisterMapping.PANEL_SELF_REFRESH_CAPABILITY_SUPPORTED_AND_VERSION;
											}
											else if (RegisterAddress == 0x71)
											{
												foundMethodId = DPConfigRegisterMapping.PANEL_SELF_REFRESH_CAPABILITIES;
											}
											else foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
										}
										else foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x80) && (RegisterAddress <= 0x8F))
									{
										// Every address from 0x80 to 0x8F gives the same member.
										foundMethodId = DPConfigRegisterMapping.DETAILED_CAP_INFO_AVAILABLE;
									}
									else if ((RegisterAddress >= 0x090 && RegisterAddress <= 0x0FF))
									{
										foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x119 && RegisterAddress <= 0x11F))
									{
										foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x126 && RegisterAddress <= 0x153))
									{
										foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x15A && RegisterAddress <= 0x19F))
									{
										// 0x15C is the one address in this range with its own
										// member, and only when IsEDP is true. This branch tests
										// IsEDP, while the sub-ranges above test m_eDPFlag.
										if (IsEDP && RegisterAddress == 0x15C)
											foundMethodId = DPConfigRegisterMapping.AUX_FRAME_SYNC_VALUE;
										else foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
								}
								else if (RegisterAddress >= 0x1A2 && RegisterAddress <= 0x2FF)
								{
									// Together with the exact cases, these sub-ranges cover every
									// address from 0x1A2 to 0x2FF, so none in this block is left
									// as NONE.
									if ((RegisterAddress >= 0x1A2 && RegisterAddress <= 0x1BF))
									{
										foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if (RegisterAddress >= 0x1C3 && RegisterAddress <= 0x1FF)
									{
										foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x21A && RegisterAddress <= 0x21F))
									{
										foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x235 && RegisterAddress <= 0x24F))
									{
										foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x250 && RegisterAddress <= 0x259))
									{
										// All ten addresses 0x250 to 0x259 resolve to one member.
										foundMethodId = DPConfigRegisterMapping.TEST_80BIT_CUSTOM_PATTERN;
									}
									else if ((RegisterAddress >= 0x25A && RegisterAddress <= 0x25F))
									{
										foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x263 && RegisterAddress <= 0x26F))
									{
										foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x27B && RegisterAddress <= 0x27F))
									{
										foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x283 && RegisterAddress <= 0x2BF))
									{
										foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x2C1 && RegisterAddress <= 0x2FF))
									{
										// Computed rather than listed: the offset from 0x2C0 is
										// added to 134 and cast, so 0x2C1 gives enum value 135 and
										// 0x2FF gives 197. The cast succeeds even when no member
										// has that value. In that case ToString yields the digits,
										// and the method name becomes GET_<digits>_REG_DETAILS.
										foundMethodId = (DPConfigRegisterMapping)(134 + (RegisterAddress - 0x2C0));
									}
								}
								else if (RegisterAddress >= 0x303 && RegisterAddress <= 0x17FF)
								{
									// With the identity cases at 0x300..0x302, 0x309..0x30B and
									// their sink and branch counterparts, every address from 0x303
									// to 0x17FF gets a member.
									if ((RegisterAddress >= 0x303 && RegisterAddress <= 0x308))
									{
										foundMethodId = DPConfigRegisterMapping.DEVICE_ID_STRING_SOURCE;
									}
									else if ((RegisterAddress >= 0x30C && RegisterAddress <= 0x3FF))
									{
										foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x403 && RegisterAddress <= 0x408))
									{
										foundMethodId = DPConfigRegisterMapping.DEVICE_ID_STRING_SINK;
									}
									else if ((RegisterAddress >= 0x40C && RegisterAddress <= 0x4FF))
									{
										foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
									}
									else if ((RegisterAddress >= 0x503 && RegisterAddress <= 0x508))
									{
										foundMethodId = DPConfigRegisterMapping.DEVICE_ID_STRING_BRANCH;
									}
									else if ((RegisterAddress >= 0x50C && RegisterAddress <= 0xFFF))
									{
										// Addresses in 0x50C..0xFFF get named members only under
										// IsEDP, through the nested switch. An unlisted address,
										// or any address here when IsEDP is false, resolves to
										// LANE2_3_STATUS_ESI. 0x600 never arrives here, because
										// the outer case takes it first.
										if (IsEDP)
										{
											switch (RegisterAddress)
											{
												case 0x700: foundMethodId = DPConfigRegisterMapping.EDP_DPCD_REV; break;                                      //eDP 1.3
												case 0x701: foundMethodId = DPConfigRegisterMapping.EDP_GENERAL_CAPABILITY_REGISTER_1; break;                 //eDP 1.3
												case 0x702: foundMethodId = DPConfigRegisterMapping.EDP_BACKLIGHT_ADJUSTMENT_CAPABILITIES_REGISTER; break;    //eDP 1.3
												case 0x703: foundMethodId = DPConfigRegisterMapping.EDP_GENERAL_CAPABILITY_REGISTER_2; break;                 //eDP 1.3
												case 0x704: foundMethodId = DPConfigRegisterMapping.EDP_GENERAL_CAPABILITY_REGISTER_3; break;                 //eDP 1.3
												case 0x720: foundMethodId = DPConfigRegisterMapping.EDP_DISPLAY_CONTROL_REGISTER; break;                      //eDP 1.3
												case 0x721: foundMethodId = DPConfigRegisterMapping.EDP_BACKLIGHT_MODE_SET_REGISTER; break;                   //eDP 1.3
												case 0x722: foundMethodId = DPConfigRegisterMapping.EDP_BACKLIGHT_BRIGHTNESS_MSB; break;                      //eDP 1.3
												case 0x723: foundMethodId = DPConfigRegisterMapping.EDP_BACKLIGHT_BRIGHTNESS_LSB; break;                      //eDP 1.3
												case 0x724: foundMethodId = DPConfigRegisterMapping.EDP_PWMGEN_BIT_COUNT; break;                              //eDP 1.3
												case 0x725: foundMethodId = DPConfigRegisterMapping.EDP_PWMGEN_BIT_COUNT_CAP_MIN; break;                      //eDP 1.3
												case 0x726: foundMethodId = DPConfigRegisterMapping.EDP_PWMGEN_BIT_COUNT_CAP_MAX; break;                      //eDP 1.3
												case 0x727: foundMethodId = DPConfigRegisterMapping.EDP_BACKLIGHT_CONTROL_STATUS; break;                      //eDP 1.3
												case 0x728: foundMethodId = DPConfigRegisterMapping.EDP_BACKLIGHT_FREQ_SET; break;                            //eDP 1.3
												case 0x72A: foundMethodId = DPConfigRegisterMapping.EDP_BACKLIGHT_FREQ_CAP_MIN_MSB; break;                    //eDP 1.3
												case 0x72B: foundMethodId = DPConfigRegisterMapping.EDP_BACKLIGHT_FREQ_CAP_MIN_MID; break;                    //eDP 1.3
												case 0x72C: foundMethodId = DPConfigRegisterMapping.EDP_BACKLIGHT_FREQ_CAP_MIN_LSB; break;                    //eDP 1.3
												case 0x72D: foundMethodId = DPConfigRegisterMapping.EDP_BACKLIGHT_FREQ_CAP_MAX_MSB; break;                    //eDP 1.3
												case 0x72E: foundMethodId = DPConfigRegisterMapping.EDP_BACKLIGHT_FREQ_CAP_MAX_MID; break;                    //eDP 1.3
												case 0x72F: foundMethodId = DPConfigRegisterMapping.EDP_BACKLIGHT_FREQ_CAP_MAX_LSB; break;                    //eDP 1.3
												case 0x732: foundMethodId = DPConfigRegisterMapping.EDP_DBC_MINIMUM_BRIGHTNESS_SET; break;                    //eDP 1.3
												case 0x733: foundMethodId = DPConfigRegisterMapping.EDP_DBC_MAXIMUM_BRIGHTNESS_SET; break;                    //eDP 1.3
												case 0x740: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE; break;                           //eDP 1.4
												case 0x741: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE_0; break;                         //eDP 1.4
												case 0x742: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE_1; break;                         //eDP 1.4
												case 0x743: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE_2; break;                         //eDP 1.4
												case 0x744: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE_3; break;                         //eDP 1.4
												case 0x745: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE_4; break;                         //eDP 1.4
												case 0x746: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE_5; break;                         //eDP 1.4
												case 0x747: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE_6; break;                         //eDP 1.4
												case 0x748: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE_7; break;                         //eDP 1.4
												case 0x749: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE_8; break;                         //eDP 1.4
												case 0x74A: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE_9; break;                         //eDP 1.4
												case 0x74B: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE_10; break;                        //eDP 1.4
												case 0x74C: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE_11; break;                        //eDP 1.4
												case 0x74D: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE_12; break;                        //eDP 1.4
												case 0x74E: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE_13; break;                        //eDP 1.4
												case 0x74F: foundMethodId = DPConfigRegisterMapping.REGIONAL_BACKLIGHT_BASE_14; break;                        //eDP 1.4
												default: foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI; break;

											}
										}
										else foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;

									}
									else if ((RegisterAddress >= 0x1000 && RegisterAddress <= 0x11FF))
									{
										// Each 0x200-byte window from 0x1000 to 0x17FF maps as a
										// whole to one member. Any offset inside a window, for
										// example 0x1010, gives DOWN_REQ.
										foundMethodId = DPConfigRegisterMapping.DOWN_REQ;
									}
									else if ((RegisterAddress >= 0x1200 && RegisterAddress <= 0x13FF))
									{
										foundMethodId = DPConfigRegisterMapping.UP_REP;
									}
									else if ((RegisterAddress >= 0x1400 && RegisterAddress <= 0x15FF))
									{
										foundMethodId = DPConfigRegisterMapping.DOWN_REP;
									}
									else if ((RegisterAddress >= 0x1600 && RegisterAddress <= 0x17FF))
									{
										foundMethodId = DPConfigRegisterMapping.UP_REQ;
									}
								}
								else if ((RegisterAddress >= 0x2006 && RegisterAddress <= 0x200A))
								{
									// Without IsEDP, the whole 0x2006..0x200A span collapses to
									// OPTIONAL_EDP_PSR.
									if (IsEDP)
									{
										switch (RegisterAddress)
										{
											case 0x2006: foundMethodId = DPConfigRegisterMapping.SU_PSR_ERROR_STATUS; break;                              //eDP 1.4
											case 0x2007: foundMethodId = DPConfigRegisterMapping.SU_PSR_EVENT_STATUS_INDICATOR; break;                    //eDP 1.4
											case 0x2008: foundMethodId = DPConfigRegisterMapping.SINK_DEVICE_PANEL_SELF_REFRESH_STATUS; break;            //eDP 1.4
											case 0x2009: foundMethodId = DPConfigRegisterMapping.SYNCHRONIZATION_LATENCY_IN_SINK; break;                  //eDP 1.4
											case 0x200A: foundMethodId = DPConfigRegisterMapping.LAST_RECEIVED_PSR_SDP; break;                            //eDP 1.4
											default: foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI; break;

										}
									}
									else foundMethodId = DPConfigRegisterMapping.OPTIONAL_EDP_PSR;
								}
								else if ((RegisterAddress >= 0x2010 && RegisterAddress <= 0x7FFFF))
								{
									// In the wide 0x2010..0x7FFFF span, only the listed 0x6xxxx
									// addresses get members, and only under IsEDP. 0x2010 itself
									// or 0x60001, for example, resolve to LANE2_3_STATUS_ESI.
									if (IsEDP)
									{
										switch (RegisterAddress)
										{
											case 0x60000: foundMethodId = DPConfigRegisterMapping.VENDOR_ID; break;                                       //eDP 1.3
											case 0x60002: foundMethodId = DPConfigRegisterMapping.PRODUCT_ID; break;                                      //eDP 1.3
											case 0x60004: foundMethodId = DPConfigRegisterMapping.VERSION_NUMBER; break;                                  //eDP 1.3
											case 0x60006: foundMethodId = DPConfigRegisterMapping.TOUCH_CAPABILITY; break;                                //eDP 1.3
											case 0x60007: foundMethodId = DPConfigRegisterMapping.TOUCH_STATUS; break;                                    //eDP 1.3
											case 0x60008: foundMethodId = DPConfigRegisterMapping.TOUCH_PARAMETERS; break;                                //eDP 1.3
											case 0x6000C: foundMethodId = DPConfigRegisterMapping.CONFIGURE_TOUCH; break;                                 //eDP 1.3
											case 0x6000D: foundMethodId = DPConfigRegisterMapping.CONFIGURE_eKBM; break;                                  //eDP 1.3
											case 0x6000E: foundMethodId = DPConfigRegisterMapping.IDLE_RATES; break;                                      //eDP 1.3
											case 0x6001D: foundMethodId = DPConfigRegisterMapping.FEATURE_REPORT_SIZE_MAX; break;                         //eDP 1.3
											case 0x60040: foundMethodId = DPConfigRegisterMapping.HID_CLASS_DESCRIPTORS; break;                           //eDP 1.3
											case 0x61040: foundMethodId = DPConfigRegisterMapping.REPORT_DATA; break;                                     //eDP 1.3
											case 0x61440: foundMethodId = DPConfigRegisterMapping.OUTPUT_REPORT; break;                                   //eDP 1.3
											default: foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI; break;

										}
									}
									else foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
								}
								else if ((RegisterAddress >= 0xF0000 && RegisterAddress <= 0xF02FF))
								{
									// The 0xF0000..0xF02FF tests depend on order. Reserved
									// sub-ranges are checked first, then the repeater field
									// blocks, then the wide 0x10..0x14F block. That block excludes
									// 0xF0035..0xF0045, so those addresses reach the
									// single-address tests further down.
									if ((RegisterAddress >= 0xF02D0 && RegisterAddress <= 0xF02FF)
										|| (RegisterAddress >= 0xF0293 && RegisterAddress <= 0xF0297)
										|| (RegisterAddress >= 0xF0005 && RegisterAddress <= 0xF000F)
										|| (RegisterAddress >= 0xF0019 && RegisterAddress <= 0xF002F))
									{
										foundMethodId = DPConfigRegisterMapping.RESERVED_For_LT_Tunable_PHY_Repeater;
									}
									else if (RegisterAddress >= 0xF0049 && RegisterAddress <= 0xF005F)
									{
										foundMethodId = DPConfigRegisterMapping.Vendor_Specific_Space_for_PHY_Repeater1;
									}
									else if (RegisterAddress >= 0xF0060 && RegisterAddress <= 0xF00AF)
									{
										foundMethodId = DPConfigRegisterMapping.PHY_REPEATER2_CONFIGURATION_AND_STATUS_FIELD;
									}
									else if (RegisterAddress >= 0xF00B0 && RegisterAddress <= 0xF00FF)
									{
										foundMethodId = DPConfigRegisterMapping.PHY_REPEATER3_CONFIGURATION_AND_STATUS_FIELD;
									}
									else if ((RegisterAddress >= 0xF0010 && RegisterAddress <= 0xF014F) && !(RegisterAddress >= 0xF0035 && RegisterAddress <= 0xF0045))
									{
										// Trace for 0xF0036: it lies in no reserved range or
										// repeater field above, and this test excludes it, so it
										// goes on to the 0xF0035/0xF0036 test and becomes
										// SYMBOL_ERROR_COUNT_LANE0_PHY_REPEATER1. 0xF0020, by
										// contrast, is already taken by the reserved range
										// 0xF0019..0xF002F.
										foundMethodId = DPConfigRegisterMapping.TRAINING_PATTERN_SET_PHY_REPEATER1;
									}
									else if (RegisterAddress >= 0xF0150 && RegisterAddress <= 0xF019F)
									{
										foundMethodId = DPConfigRegisterMapping.PHY_REPEATER5_CONFIGURATION_AND_STATUS_FIELD;
									}
									else if (RegisterAddress >= 0xF01A0 && RegisterAddress <= 0xF01EF)
									{
										foundMethodId = DPConfigRegisterMapping.PHY_REPEATER6_CONFIGURATION_AND_STATUS_FIELD;
									}
									else if (RegisterAddress >= 0xF01F0 && RegisterAddress <= 0xF023F)
									{
										foundMethodId = DPConfigRegisterMapping.PHY_REPEATER7_CONFIGURATION_AND_STATUS_FIELD;
									}
									else if (RegisterAddress >= 0xF0240 && RegisterAddress <= 0xF028F)
									{
										foundMethodId = DPConfigRegisterMapping.PHY_REPEATER8_CONFIGURATION_AND_STATUS_FIELD;
									}
									else if (RegisterAddress >= 0xF0298 && RegisterAddress <= 0xF029F)
									{
										foundMethodId = DPConfigRegisterMapping.FEC_PHY_REPEATER2_CONFIGURATION_AND_STATUS_FIELD;
									}
									else if (RegisterAddress >= 0xF02A0 && RegisterAddress <= 0xF02A7)
									{
										foundMethodId = DPConfigRegisterMapping.FEC_PHY_REPEATER3_CONFIGURATION_AND_STATUS_FIELD;
									}
									else if (RegisterAddress >= 0xF02A8 && RegisterAddress <= 0xF02AF)
									{
										foundMethodId = DPConfigRegisterMapping.FEC_PHY_REPEATER4_CONFIGURATION_AND_STATUS_FIELD;
									}
									else if (RegisterAddress >= 0xF02B0 && RegisterAddress <= 0xF02B7)
									{
										foundMethodId = DPConfigRegisterMapping.FEC_PHY_REPEATER5_CONFIGURATION_AND_STATUS_FIELD;
									}
									else if (RegisterAddress >= 0xF02B8 && RegisterAddress <= 0xF02BF)
									{
										foundMethodId = DPConfigRegisterMapping.FEC_PHY_REPEATER6_CONFIGURATION_AND_STATUS_FIELD;
									}
									else if (RegisterAddress >= 0xF02C0 && RegisterAddress <= 0xF02C7)
									{
										foundMethodId = DPConfigRegisterMapping.FEC_PHY_REPEATER7_CONFIGURATION_AND_STATUS_FIELD;
									}
									else if (RegisterAddress >= 0xF02C8 && RegisterAddress <= 0xF02CF)
									{
										foundMethodId = DPConfigRegisterMapping.FEC_PHY_REPEATER8_CONFIGURATION_AND_STATUS_FIELD;
									}
									else if (RegisterAddress == 0xF0291 || RegisterAddress == 0xF0292)
									{
										// 0xF0290 matches neither this pair nor any range above,
										// so it drops to the final else.
										foundMethodId = DPConfigRegisterMapping.FEC_ERROR_COUNT_PHY_REPEATER1;
									}
									else if ((RegisterAddress == 0xF0035 || RegisterAddress == 0xF0036))
									{
										foundMethodId = DPConfigRegisterMapping.SYMBOL_ERROR_COUNT_LANE0_PHY_REPEATER1;
									}
									else if ((RegisterAddress == 0xF0037 || RegisterAddress == 0xF0038))
									{
										foundMethodId = DPConfigRegisterMapping.SYMBOL_ERROR_COUNT_LANE1_PHY_REPEATER1;
									}
									else if ((RegisterAddress == 0xF0039 || RegisterAddress == 0xF003A))
									{
										foundMethodId = DPConfigRegisterMapping.SYMBOL_ERROR_COUNT_LANE2_PHY_REPEATER1;
									}
									else if ((RegisterAddress == 0xF003B || RegisterAddress == 0xF003C))
									{
										foundMethodId = DPConfigRegisterMapping.SYMBOL_ERROR_COUNT_LANE3_PHY_REPEATER1;
									}

									else if (RegisterAddress == 0xF003D ||
										RegisterAddress == 0xF003E ||
										RegisterAddress == 0xF003F)
									{
										foundMethodId = DPConfigRegisterMapping.IEEE_OUI;
									}
									else if ((RegisterAddress >= 0xF0040 && RegisterAddress <= 0xF0045))
									{
										foundMethodId = DPConfigRegisterMapping.LT_tunable_PHY_Repeater_Device_Identification_String;
									}
									else if (RegisterAddress == 0x00)
									{
										foundMethodId = DPConfigRegisterMapping.INVALID;
									}
									else
									{
										// Addresses left over here, such as 0xF0000 to 0xF0004 or
										// 0xF0290, are cast straight to the enum. The result is
										// whatever member has that numeric value, or an unnamed
										// value whose ToString is its digits.
										foundMethodId = (DPConfigRegisterMapping)RegisterAddress;
									}
								}
								else if ((RegisterAddress >= 0xF0300 && RegisterAddress <= 0xFFEFF))
								{
									// This span has no member of its own and shares
									// LANE2_3_STATUS_ESI.
									foundMethodId = DPConfigRegisterMapping.LANE2_3_STATUS_ESI;
								}
								else if ((RegisterAddress >= 0xFFF00 && RegisterAddress <= 0xFFFFF))
								{
									// 0xFFF01 is the one named address in the top 0x100-byte
									// block; the other 255 share RES_FOR_MY_DP_SPECIFIC.
									if (RegisterAddress == 0xFFF01)
									{
										foundMethodId = DPConfigRegisterMapping.MYDP_POWER_CAP;
									}
									else
									{
										foundMethodId = DPConfigRegisterMapping.RES_FOR_MY_DP_SPECIFIC;
									}
								}
								else
								{
									// Addresses outside every tested range become INVALID here.
									// Examples are 0x1800..0x1FFF, 0x80000..0xEFFFF, values above
									// 0xFFFFF, and negative values other than -1.
									foundMethodId = DPConfigRegisterMapping.INVALID;
								}
							}
							break;
					}
				}
				catch (Exception ex)
				{
					// Any exception during the lookup gives INVALID. Decoding below then runs with
					// GET_INVALID_REG_DETAILS.
					foundMethodId = DPConfigRegisterMapping.INVALID;
					FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "GetDPConfigReq -> " + ex.ToString(), DebLogIdentifierHost.HOST);
				}
			}

			string RegisterAddressString = "";/*convert hex or int to string*/
			// Folds NONE into INVALID, which covers the -1 address and unmatched gaps such as
			// 0x156..0x159. RegisterAddressString then holds the member's name, which is used in
			// the rows below.
			if (foundMethodId == DPConfigRegisterMapping.NONE)
			{
				RegisterAddressString = DPConfigRegisterMapping.INVALID.ToString();
				foundMethodId = DPConfigRegisterMapping.INVALID;
			}
			else RegisterAddressString = ((DPConfigRegisterMapping)foundMethodId).ToString();

			// For 0x101 this yields GET_LANE_COUNT_SET_REG_DETAILS.
			string MethodName = "GET_" + foundMethodId.ToString() + "_REG_DETAILS";

			// Passed to every GetMethod call in this method, alongside the method name.
			Type InvokeType = typeof(DP_ConfigRegMapping);
			DPConfigRegisterMapping RegVal = foundMethodId;//preserves the register so that following payload bytes are decoded as the next registers

			// Set only by the outer catch, and it triggers the raw byte dump after the try.
			bool ExceptionFlag = false;
			try
			{
				// Error-read request: byte 0 is shown as a length, and any further bytes are
				// listed as unexpected before the register decoder is called.
				if (CurrentPacket.m_PacketSubType == MsgTypeSec.AUX_ERR_READ_REQ && m_PayloadList.Count > 0)
				{
					byte PayloadByte = m_PayloadList[0];
					// The length shown is the byte value plus one: 0x0F prints as 1111 with
					// 16Bytes. Unlike the later rows, this binary text is not padded to eight
					// digits.
					m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 :", Convert.ToString(PayloadByte, 2) + "(Read Data Length (" + ((int)(PayloadByte + 1)).ToString() + "Bytes))"));
					for (int PayloadIndex = 1; PayloadIndex < (int)m_PayloadList.Count; PayloadIndex++)
					{
						PayloadByte = m_PayloadList[PayloadIndex];
						// Extra bytes are padded to eight binary digits, for example 0x05 prints
						// as 00000101, and are labelled with their byte index.
						m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 :", Convert.ToString(PayloadByte, 2).PadLeft(8, '0') + "(Error Read Request should not contain payload More than Byte 0(Length)( Byte " + PayloadIndex.ToString() + "))"));
					}
					// Unlike the write paths, this path sets no m_RegValues before calling
					// GetMethod.
					GetMethod(MethodName, InvokeType);
				}
				else if (CurrentPacket.m_PacketSubType == MsgTypeSec.AUX_WRITE_REQ && m_PayloadList.Count > 0)
				{
					// A packet data count of 0 or 1 decodes a single register. Larger counts go to
					// the else branch, which walks the following bytes as consecutive registers.
					if (CurrentPacket.m_PacketDataList.Count <= 1)//1.1 -----------
					{
						// A reply carries the register value in byte 0. A request carries the data
						// length in byte 0 and the value in byte 1. A request with a one-byte
						// payload therefore throws on m_PayloadList[1], and the outer catch turns
						// that into the byte dump.
						if (CurrentPacket.m_PacketDirection == CommandDirection.REPLY)
						{
							m_PayloadDetailsList.Add(new BitsDiscription("Byte 0", " - DPCD Reg: " + RegisterAddressString));
							// m_RegValues receives the register's byte before GetMethod is called.
							m_RegValues = m_PayloadList[0];
						}
						else
						{
							// A request first gets rows describing the length byte, then an empty
							// separator row, then the register row.
							m_PayloadDetailsList.Add(new BitsDiscription("Byte 0", " - Data Length"));
							m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 :", " Write Data Lenght"));
							//Added for empty
							m_PayloadDetailsList.Add(new BitsDiscription("", ""));
							m_PayloadDetailsList.Add(new BitsDiscription("Byte 1", " - DPCD Reg: " + RegisterAddressString));
							m_RegValues = m_PayloadList[1];
						}
						GetMethod(MethodName, InvokeType);
					}
					else //1.1 corrected payload analysisg if 0 > 1
					{
						// m_RegisterStartCount records the payload index of the byte just handed
						// to a decoder; the loop below starts one past it.
						m_RegisterStartCount = 0;
						if (CurrentPacket.m_PacketDirection == CommandDirection.REPLY)
						{
							m_PayloadDetailsList.Add(new BitsDiscription("Byte 0", " - DPCD Reg: " + RegisterAddressString));
							m_RegValues = m_PayloadList[0];
							m_RegisterStartCount = 0;
						}
						else
						{
							m_PayloadDetailsList.Add(new BitsDiscription("Byte 0", " - Data Length"));
							m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 :", " Write Data Lenght"));
							//Added for empty
							m_PayloadDetailsList.Add(new BitsDiscription("", ""));
							m_PayloadDetailsList.Add(new BitsDiscription("Byte 1", " - DPCD Reg: " + RegisterAddressString));
							m_RegValues = m_PayloadList[1];
							// Request path: byte 1 has just been assigned, so the loop below
							// starts at index 2.
							m_RegisterStartCount = 1;
						}
						// Decodes the first register before the loop steps through the rest.
						GetMethod(MethodName, InvokeType);
						// Trace for a request to 0x100 with a packet data count of 4: the start
						// index is 1, so indexes 2 and 3 decode with the enum values one and two
						// above LINK_BW_SET. The loop bound comes from m_PacketDataList, while the
						// bytes are read from m_PayloadList.
						for (int PayloadIndex = m_RegisterStartCount + 1; PayloadIndex < CurrentPacket.m_PacketDataList.Count; PayloadIndex++)
						{
							// Steps to the next enum value, so each byte pairs with the following
							// member rather than the following address.
							RegVal++;
							// A stepped value past 233 is replaced with INVALID for this byte.
							if ((int)RegVal > 233) RegVal = DPConfigRegisterMapping.INVALID;
							RegisterAddressString = RegVal.ToString();
							m_PayloadDetailsList.Add(new BitsDiscription("", ""));
							m_PayloadDetailsList.Add(new BitsDiscription("Byte " + PayloadIndex.ToString(), " - DPCD Reg: " + RegisterAddressString));
							// This read sits outside the inner try. An index past the end of
							// m_PayloadList throws to the outer catch, ending the loop with the
							// byte dump.
							m_RegValues = m_PayloadList[PayloadIndex];
							// Rebuilt from the stepped member's name; an unnamed value gives a
							// name made of digits.
							MethodName = "GET_" + RegisterAddressString + "_REG_DETAILS";
							try
							{
								// Set before the call so the decoder can read the current index;
								// whatever value it holds afterwards becomes the loop index.
								m_RegisterStartCount = PayloadIndex;
								GetMethod(MethodName, InvokeType);
							}
							catch (Exception Ex)
							{
								// A failure in one byte's decoder is logged through the Host
								// argument, and the loop carries on with the next byte.
								m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GetDPConfigReg()- Method for specific register not defined - " + Ex?.ToString(), DebLogIdentifierHost.HOST);
							}
							// If the decoder advanced m_RegisterStartCount, say to 4 after a
							// multi-byte register starting at 2, the loop's increment resumes at
							// 5. If not, PayloadIndex is unchanged and the next byte follows.
							PayloadIndex = m_RegisterStartCount;

						}
					}
				}
			}
			catch (Exception ex)
			{
				// Reached when anything in the try throws outside the per-byte inner catch, such
				// as a short payload on the request path.
				ExceptionFlag = true;
				m_Host.WriteToDebugLogger(DebugModeType.Error, "DP_ConfigRegMapping : GetDPConfigReg()- Method for specific register not defined - " + ex?.ToString(), DebLogIdentifierHost.HOST);
			}

			// The dump runs only when decoding threw and the lookup did not end in INVALID, so a
			// failure on an INVALID address adds no raw rows.
			if (foundMethodId != DPConfigRegisterMapping.INVALID & ExceptionFlag)
			{
				ExceptionFlag = false;
				// Lists every payload byte as eight binary digits, followed by the register name
				// and the byte value plus one. For example, 0x03 under LINK_BW_SET gives 00000011
				// (LINK_BW_SET 4Bytes)). The name is the last one set, which after the multi-byte
				// loop is the stepped member.
				for (int PayloadIndex = 0; PayloadIndex < (int)m_PayloadList.Count; PayloadIndex++)
				{
					byte PayloadByte = m_PayloadList[PayloadIndex];
					m_PayloadDetailsList.Add(new BitsDiscription("Bits 7:0 :", Convert.ToString(PayloadByte, 2).PadLeft(8, '0') + " ("
						+ RegisterAddressString + " " + ((int)(PayloadByte + 1)).ToString()
						+ "Bytes))"));
				}
			}
			// Returns the looked-up member, not the stepped RegVal, so multi-byte decoding never
			// changes the result.
			return foundMethodId;
		}
	}
}
