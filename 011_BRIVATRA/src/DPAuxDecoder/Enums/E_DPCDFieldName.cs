/*
 * Gives names to DisplayPort configuration data (DPCD) register fields for the receiver, eDP,
 * HID-over-AUX and LT-tunable PHY repeater ranges, plus a few markers that belong to no register.
 * The file holds one enum with no methods or state, so the only rules are the numbers. Members
 * from DPCD_REV through REGIONAL_BACKLIGHT_BASE_14 count up from 1 in source order, and their
 * values are positions rather than addresses. Repeater members carry explicit values equal to the
 * addresses in their trailing comments. The last group starts at 0x100000, above the 20-bit DPCD
 * address space, so it cannot clash with either scheme.
 */
namespace DPAuxDecoder.Enums
{
    using System.ComponentModel;

    // Names other folders use are aliases of the members here. Where such a name stands first (X, then ORIGINAL = X), the order is on purpose: it keeps ToString()/[Description] on the original name.
    public enum DPCDFieldName
    {
        #region DPRX部分遵从标准的寄存器

        /// <summary>
        /// Starting at 1 leaves 0 without a name, so default(DPCDFieldName) or an unset field
        /// matches no member. Each member below without an initializer takes the previous value
        /// plus one. That makes values in this region running positions, not the addresses in the
        /// trailing comments. MAX_LINK_RATE is 2 and MAX_LANE_COUNT is 3, while
        /// TRAINING_AUX_RD_INTERVAL is 15 even though its comment names 0000Eh. Inserting or
        /// removing a line here shifts every value up to SUPPORTED_LINK_RATES, which resets the
        /// count.
        /// </summary>
        DPCD_REV = 1,                                                   //DPCD00000h
        /// <summary>
        /// DescriptionAttribute comes from System.ComponentModel and is found only by reflecting on
        /// the enum field. Five members carry the text "General": this one,
        /// TRAINING_AUX_RD_INTERVAL, LANE_COUNT_SET, LANE0_1_STATUS and LANE2_3_STATUS. Every other
        /// member has no Description at all, so a reader that looks the attribute up finds nothing
        /// for them.
        /// </summary>
        [Description("General")] MAX_LINK_RATE,                         //DPCD00001h
        MAX_LANE_COUNT,                                                 //DPCD00002h
        MAX_DOWNSPREAD,                                                 //DPCD00003h
        NORP_AND_DP_PWR_VOLTAGE_CAP,                                    //DPCD00004h
        DOWNSTREAMPORT_PRESENT,                                         //DPCD00005h
        MAIN_LINK_CHANNEL_CODING,                                       //DPCD00006h
        DOWN_STREAM_PORT_COUNT,                                         //DPCD00007h
        RECEIVE_PORT0_CAP_0,                                            //DPCD00008h
        RECEIVE_PORT0_CAP_1,                                            //DPCD00009h
        RECEIVE_PORT1_CAP_0,                                            //DPCD0000Ah
        RECEIVE_PORT1_CAP_1,                                            //DPCD0000Bh
        I2C_SPEED_CONTROL_CAPABILITIES_BIT_MAP,                         //DPCD0000Ch
        EDP_CONFIGURATION_CAP,                                          //DPCD0000Dh
        /// <summary>
        /// Second of the five "General" members. Its value is 15, the fifteenth position from
        /// DPCD_REV, and this happens to match the 0Eh offset plus one.
        /// </summary>
        [Description("General")] TRAINING_AUX_RD_INTERVAL,              //DPCD0000Eh
        ADAPTER_CAP,                                                    //DPCD0000Fh
        FAUX_CAP,                                                       //DPCD00020h
        MSTM_CAP,                                                       //DPCD00021h
        NUMBER_OF_AUDIO_ENDPOINTS,                                      //DPCD00022h
        AV_SYNC_DATA_BLOCK_AV_GRANULARITY,                              //DPCD00023h
        AV_SYNC_DATA_BLOCK_AUD_DEC_LAT_7_0,                             //DPCD00024h
        AV_SYNC_DATA_BLOCK_AUD_DEC_LAT_15_8,                            //DPCD00025h
        AV_SYNC_DATA_BLOCK_AUD_PP_LAT_7_0,                              //DPCD00026h
        AV_SYNC_DATA_BLOCK_AUD_PP_LAT_15_8,                             //DPCD00027h
        AV_SYNC_DATA_BLOCK_VID_INTER_LAT_7_0,                           //DPCD00028h
        AV_SYNC_DATA_BLOCK_VID_PROG_LAT_7_0,                            //DPCD00029h
        AV_SYNC_DATA_BLOCK_REP_LAT_7_0,                                 //DPCD0002Ah
        AV_SYNC_DATA_BLOCK_AUD_DEL_INS_7_0,                             //DPCD0002Bh
        AV_SYNC_DATA_BLOCK__AUD_DEL_INS_15_8,                           //DPCD0002Ch
        AV_SYNC_DATA_BLOCK__AUD_DEL_INS_23_16,                          //DPCD0002Dh
        /// <summary>
        /// A single member stands for the whole sixteen-byte block in its comment. It takes one
        /// value, 31, and RX_GTC_VALUE_7_0 follows at 32. Multi-byte fields cost one enum value
        /// each, however wide they are.
        /// </summary>
        GUID,                                                           //DPCD00030h ~ DPCD0003F
        RX_GTC_VALUE_7_0,                                               //DPCD00040h
        RX_GTC_VALUE_15_8,                                              //DPCD00041h
        RX_GTC_VALUE_23_16,                                             //DPCD00042h
        RX_GTC_VALUE_31_24,                                             //DPCD00043h
        RX_GTC_MSTR_REQ,                                                //DPCD00044h
        RX_GTC_FREQ_LOCK_DONE,                                          //DPCD00045h
        /// <summary>
        /// The gap between 00045h and 0004Eh in the trailing comments does not show up in the
        /// values: RX_GTC_FREQ_LOCK_DONE is 37 and this member is 38.
        /// </summary>
        DETAILED_CAP_INFO_AVAILABLE,                                    //DPCD0004Eh
        /// <summary>
        /// This starts the link-configuration group at value 39, directly after 38. Jumps in
        /// address, here from 0004Eh to 00100h, never add gaps to the numbering in this region.
        /// </summary>
        LINK_BW_SET,                                                    //DPCD00100h
        /// <summary>
        /// Third "General" member, value 40.
        /// </summary>
        [Description("General")] LANE_COUNT_SET,                        //DPCD00101h
        TRAINING_PATTERN_SET,                                           //DPCD00102h
        TRAINING_LANE0_SET,                                             //DPCD00103h
        TRAINING_LANE1_SET,                                             //DPCD00104h
        TRAINING_LANE2_SET,                                             //DPCD00105h
        TRAINING_LANE3_SET,                                             //DPCD00106h
        DOWNSPREAD_CTRL,                                                //DPCD00107h
        MAIN_LINK_CHANNEL_CODING_SET,                                   //DPCD00108h
        I2C_SPEED_CONTROL_STATUS_BIT_MAP,                               //DPCD00109h
        EDP_CONFIGURATION_SET,                                          //DPCD0010Ah
        LINK_QUAL_LANE0_SET,                                            //DPCD0010B
        LINK_QUAL_LANE1_SET,                                            //DPCD0010C
        LINK_QUAL_LANE2_SET,                                            //DPCD0010D
        LINK_QUAL_LANE3_SET,                                            //DPCD0010E
        TRAINING_LANE0_1_SET2,                                          //DPCD0010F
        TRAINING_LANE2_3_SET2,                                          //DPCD00110h
        MSTM_CTRL,                                                      //DPCD00111h
        AUDIO_DELAY_7_0,                                                //DPCD00112h
        AUDIO_DELAY_15_8,                                               //DPCD00113h
        AUDIO_DELAY_23_16,                                              //DPCD00114h
        UPSTREAM_DEVICE_DP_PWR_NEED,                                    //DPCD00115h
        FAUX_MODE_CTRL,                                                 //DPCD00120h
        FAUX_FORWARD_CHANNEL_DRIVER_SET,                                //DPCD00121h
        FAUX_BACK_CHANNEL_STATUS,                                       //DPCD00122h
        FAUX_BACK_CHANNEL_SYMBOL_ERROR_COUNT,                           //DPCD00123h
        FAUX_BACK_CHANNEL_TRAINING_PATTERN_TIME,                        //DPCD00124h
        TX_GTC_VALUE_7_0,                                               //DPCD00130h
        TX_GTC_VALUE_15_8,                                              //DPCD00131h
        TX_GTC_VALUE_23_16,                                             //DPCD00132h
        TX_GTC_VALUE_31_24,                                             //DPCD00133h
        RX_GTC_VALUE_PHASE_SKEW_EN,                                     //DPCD00134h
        TX_GTC_FREQ_LOCK_DONE,                                          //DPCD00135h
        ADAPTER_CTRL,                                                   //DPCD001A0h
        BRANCH_DEVICE_CTRL,                                             //DPCD001A1h
        PAYLOAD_ALLOCATE_SET,                                           //DPCD001C0h
        PAYLOAD_ALLOCATE_START_TIME_SLOT,                               //DPCD001C1h
        PAYLOAD_ALLOCATE_TIME_SLOT_COUNT,                               //DPCD001C2h
        /// <summary>
        /// This begins the sink status group at value 77. It includes the two "General" lane status
        /// members at 79 and 80.
        /// </summary>
        SINK_COUNT,                                                     //DPCD00200h
        DEVICE_SERVICE_IRQ_VECTOR,                                      //DPCD00201h
        [Description("General")] LANE0_1_STATUS,                        //DPCD00202h
        [Description("General")] LANE2_3_STATUS,                        //DPCD00203h
        LANE_ALIGN_STATUS_UPDATED,                                      //DPCD00204h
        SINK_STATUS,                                                    //DPCD00205h
        ADJUST_REQUEST_LANE0_1,                                         //DPCD00206h
        ADJUST_REQUEST_LANE2_3,                                         //DPCD00207h
        TRAINING_SCORE_LANE0,                                           //DPCD00208h
        TRAINING_SCORE_LANE1,                                           //DPCD00209h
        TRAINING_SCORE_LANE2,                                           //DPCD0020Ah
        TRAINING_SCORE_LANE3,                                           //DPCD0020Bh
        ADJUST_REQUEST_POST_CURSOR2,                                    //DPCD0020Ch
        /// <summary>
        /// Values are positions, so this member and the next get different values, 90 and 91, even
        /// though both trailing comments name 00210h.
        /// </summary>
        FAUX_FORWARD_CHANNEL_SYMBOL_ERROR_COUNT,                        //DPCD00210h
        SYMBOL_ERROR_COUNT_LANE0,                                       //DPCD00210h
        /// <summary>
        /// The lane error counters here are two-byte fields, going by their trailing comments, but
        /// each still takes a single value: 92, 93 and 94 for lanes one to three.
        /// </summary>
        SYMBOL_ERROR_COUNT_LANE1,                                       //DPCD00212h
        SYMBOL_ERROR_COUNT_LANE2,                                       //DPCD00214h
        SYMBOL_ERROR_COUNT_LANE3,                                       //DPCD00216h
        /// <summary>
        /// Value 95. The line after it declares a second name for the same number.
        /// </summary>
        Test_Request_Field,                                                   //DPCD00218h
        /// <summary>
        /// This alias is the same constant, 95, so Test_Request_Field == TEST_REQUEST holds. A
        /// switch cannot list both as case labels, because C# rejects duplicate case constants.
        /// </summary>
        TEST_REQUEST = Test_Request_Field,
        /// <summary>
        /// Counting goes on from the alias's value, so this is 96. The alias takes no new number,
        /// and nothing after it shifts.
        /// </summary>
        TEST_LINK_RATE,                                                 //DPCD00219h
        TEST_LANE_COUNT,                                                //DPCD00220h
        TEST_PATTERN,                                                   //DPCD0021Ah
        TEST_H_TOTAL,                                                   //DPCD0021Bh
        TEST_V_TOTAL,                                                   //DPCD0021Ch
        TEST_H_START,                                                   //DPCD0021Dh
        TEST_V_START,                                                   //DPCD00220h
        TEST_HSYNC,                                                     //DPCD0021Fh
        TEST_VSYNC,                                                     //DPCD00220h
        TEST_H_WIDTH,                                                   //DPCD00221h
        TEST_V_HEIGHT,                                                  //DPCD00222h
        TEST_MISC,                                                      //DPCD00223h
        TEST_REFRESH_RATE_NUMERATOR,                                    //DPCD00224h
        /// <summary>
        /// The CRC fields span two bytes per colour, going by the comments, yet each takes one
        /// value: 109, 110 and 111.
        /// </summary>
        TEST_CRC_R_CR,                                                  //DPCD00240h
        TEST_CRC_G_Y,                                                   //DPCD00242h
        TEST_CRC_B_CB,                                                  //DPCD00244h
        TEST_SINK_MISC,                                                 //DPCD00246h
        PHY_TEST_PATTERN,                                               //DPCD00248h
        TEST_FAUX,                                                      //DPCD00249h
        HBR2_COMPLIANCE_SCRAMBLER_RESET,                                //DPCD0024Ah
        /// <summary>
        /// One member covers the ten-byte custom pattern block as a single value, 116.
        /// </summary>
        TEST_80BIT_CUSTOM_PATTERN,                                      //DPCD00250h
        TEST_RESPONSE,                                                  //DPCD00260h
        TEST_EDID_CHECKSUM,                                             //DPCD00261h
        TEST_FAUX_BACK_CHANNEL_TEST_PATTERN,                            //DPCD00262h
        TEST_SINK,                                                      //DPCD00270h
        TEST_AUDIO_MODE,                                                //DPCD00271h
        TEST_AUDIO_PATTERN_TYPE,                                        //DPCD00272h
        TEST_AUDIO_PERIOD_CH_1,                                         //DPCD00273h
        TEST_AUDIO_PERIOD_CH_2,                                         //DPCD00274h
        TEST_AUDIO_PERIOD_CH_3,                                         //DPCD00275h
        TEST_AUDIO_PERIOD_CH_4,                                         //DPCD00276h
        TEST_AUDIO_PERIOD_CH_5,                                         //DPCD00277h
        TEST_AUDIO_PERIOD_CH_6,                                         //DPCD00278h
        TEST_AUDIO_PERIOD_CH_7,                                         //DPCD00279h
        TEST_AUDIO_PERIOD_CH_8,                                         //DPCD0027Ah
        /// <summary>
        /// This starts the FAUX forward-channel group at value 131, directly after
        /// TEST_AUDIO_PERIOD_CH_8 at 130.
        /// </summary>
        FAUX_FORWARD_CHANNEL_STATUS,                                    //DPCD00280h
        FAUX_BACK_CHANNEL_DRIVER_SET,                                   //DPCD00281h
        FAUX_BACK_CHANNEL_SYMBOL_ERROR_COUNT_CONTROL,                   //DPCD00282h
        /// <summary>
        /// Value 134. The 63 slot members that follow run from 135 for SLOT_1 to 197 for SLOT_63
        /// with no gaps, one per time slot.
        /// </summary>
        PAYLOAD_TABLE_UPDATE_STATUS,                                    //DPCD002C0h
        VC_PAYLOAD_ID_SLOT_1,                                           //DPCD002C1h
        VC_PAYLOAD_ID_SLOT_2,                                           //DPCD002C2h
        VC_PAYLOAD_ID_SLOT_3,                                           //DPCD002C3h
        VC_PAYLOAD_ID_SLOT_4,                                           //DPCD002C4h
        VC_PAYLOAD_ID_SLOT_5,                                           //DPCD002C5h
        VC_PAYLOAD_ID_SLOT_6,                                           //DPCD002C6h
        VC_PAYLOAD_ID_SLOT_7,                                           //DPCD002C7h
        VC_PAYLOAD_ID_SLOT_8,                                           //DPCD002C8h
        VC_PAYLOAD_ID_SLOT_9,                                           //DPCD002C9h
        VC_PAYLOAD_ID_SLOT_10,                                          //DPCD002CAh
        VC_PAYLOAD_ID_SLOT_11,                                          //DPCD002CBh
        VC_PAYLOAD_ID_SLOT_12,                                          //DPCD002CCh
        VC_PAYLOAD_ID_SLOT_13,                                          //DPCD002CDh
        VC_PAYLOAD_ID_SLOT_14,                                          //DPCD002CEh
        VC_PAYLOAD_ID_SLOT_15,                                          //DPCD002CFh
        VC_PAYLOAD_ID_SLOT_16,                                          //DPCD002D0h
        VC_PAYLOAD_ID_SLOT_17,                                          //DPCD002D1h
        VC_PAYLOAD_ID_SLOT_18,                                          //DPCD002D2h
        VC_PAYLOAD_ID_SLOT_19,                                          //DPCD002D3h
        VC_PAYLOAD_ID_SLOT_20,                                          //DPCD002D4h
        VC_PAYLOAD_ID_SLOT_21,                                          //DPCD002D5h
        VC_PAYLOAD_ID_SLOT_22,                                          //DPCD002D6h
        VC_PAYLOAD_ID_SLOT_23,                                          //DPCD002D7h
        VC_PAYLOAD_ID_SLOT_24,                                          //DPCD002D8h
        VC_PAYLOAD_ID_SLOT_25,                                          //DPCD002D9h
        VC_PAYLOAD_ID_SLOT_26,                                          //DPCD002DAh
        VC_PAYLOAD_ID_SLOT_27,                                          //DPCD002DBh
        VC_PAYLOAD_ID_SLOT_28,                                          //DPCD002DCh
        VC_PAYLOAD_ID_SLOT_29,                                          //DPCD002DDh
        VC_PAYLOAD_ID_SLOT_30,                                          //DPCD002DEh
        VC_PAYLOAD_ID_SLOT_31,                                          //DPCD002DFh
        VC_PAYLOAD_ID_SLOT_32,                                          //DPCD002E0h
        VC_PAYLOAD_ID_SLOT_33,                                          //DPCD002E1h
        VC_PAYLOAD_ID_SLOT_34,                                          //DPCD002E2h
        VC_PAYLOAD_ID_SLOT_35,                                          //DPCD002E3h
        VC_PAYLOAD_ID_SLOT_36,                                          //DPCD002E4h
        VC_PAYLOAD_ID_SLOT_37,                                          //DPCD002E5h
        VC_PAYLOAD_ID_SLOT_38,                                          //DPCD002E6h
        VC_PAYLOAD_ID_SLOT_39,                                          //DPCD002E7h
        VC_PAYLOAD_ID_SLOT_40,                                          //DPCD002E8h
        VC_PAYLOAD_ID_SLOT_41,                                          //DPCD002E9h
        VC_PAYLOAD_ID_SLOT_42,                                          //DPCD002EAh
        VC_PAYLOAD_ID_SLOT_43,                                          //DPCD002EBh
        VC_PAYLOAD_ID_SLOT_44,                                          //DPCD002ECh
        VC_PAYLOAD_ID_SLOT_45,                                          //DPCD002EDh
        VC_PAYLOAD_ID_SLOT_46,                                          //DPCD002EEh
        VC_PAYLOAD_ID_SLOT_47,                                          //DPCD002EFh
        VC_PAYLOAD_ID_SLOT_48,                                          //DPCD002F0h
        VC_PAYLOAD_ID_SLOT_49,                                          //DPCD002F1h
        VC_PAYLOAD_ID_SLOT_50,                                          //DPCD002F2h
        VC_PAYLOAD_ID_SLOT_51,                                          //DPCD002F3h
        VC_PAYLOAD_ID_SLOT_52,                                          //DPCD002F4h
        VC_PAYLOAD_ID_SLOT_53,                                          //DPCD002F5h
        VC_PAYLOAD_ID_SLOT_54,                                          //DPCD002F6h
        VC_PAYLOAD_ID_SLOT_55,                                          //DPCD002F7h
        VC_PAYLOAD_ID_SLOT_56,                                          //DPCD002F8h
        VC_PAYLOAD_ID_SLOT_57,                                          //DPCD002F9h
        VC_PAYLOAD_ID_SLOT_58,                                          //DPCD002FAh
        VC_PAYLOAD_ID_SLOT_59,                                          //DPCD002FBh
        VC_PAYLOAD_ID_SLOT_60,                                          //DPCD002FCh
        VC_PAYLOAD_ID_SLOT_61,                                          //DPCD002FDh
        VC_PAYLOAD_ID_SLOT_62,                                          //DPCD002FEh
        VC_PAYLOAD_ID_SLOT_63,                                          //DPCD002FFh
        /// <summary>
        /// This starts the source identification group at value 198. The sink and branch groups
        /// below repeat the same seven-member pattern, at 205 and 212.
        /// </summary>
        IEEE_OUI_FIRST_TWO_HEX_DIGITS_SOURCE,                           //DPCD00300h
        IEEE_OUI_SECOND_TWO_HEX_DIGITS_SOURCE,                          //DPCD00301h
        IEEE_OUI_THIRD_TWO_HEX_DIGITS_SOURCE,                           //DPCD00302h
        /// <summary>
        /// The device ID string spans several bytes, as the next comment's 00309 shows, but it is
        /// one member, value 201.
        /// </summary>
        DEVICE_ID_STRING_SOURCE,                                        //DPCD00303h
        HARDWARE_REVISION_SOURCE,                                       //DPCD00309
        FIRMWARE_SOFTWARE_MAJOR_REVISION_SOURCE,                        //DPCD0030Ah
        FIRMWARE_SOFTWARE_MINOR_REVISION_SOURCE,                        //DPCD0030Bh
        IEEE_OUI_FIRST_TWO_HEX_DIGITS_SINK,                             //DPCD00400h
        IEEE_OUI_SECOND_TWO_HEX_DIGITS_SINK,                            //DPCD00401h
        IEEE_OUI_THIRD_TWO_HEX_DIGITS_SINK,                             //DPCD00402h
        DEVICE_ID_STRING_SINK,                                          //DPCD00403h
        HARDWARE_REVISION_SINK,                                         //DPCD00409h
        FIRMWARE_SOFTWARE_MAJOR_REVISION_SINK,                          //DPCD0040Ah
        FIRMWARE_SOFTWARE_MINOR_REVISION_SINK,                          //DPCD0040Bh
        IEEE_OUI_FIRST_TWO_HEX_DIGITS_BRANCH,                           //DPCD00500h
        IEEE_OUI_SECOND_TWO_HEX_DIGITS_BRANCH,                          //DPCD00501h
        IEEE_OUI_THIRD_TWO_HEX_DIGITS_BRANCH,                           //DPCD00502h
        DEVICE_ID_STRING_BRANCH,                                        //DPCD00503h
        HARDWARE_REVISION_BRANCH,                                       //DPCD00509h
        FIRMWARE_SOFTWARE_MAJOR_REVISION_BRANCH,                        //DPCD0050Ah
        FIRMWARE_SOFTWARE_MINOR_REVISION_BRANCH,                        //DPCD0050Bh
        /// <summary>
        /// Value 219, the last member before the message-box names.
        /// </summary>
        SET_POWER_SET_DP_PWR_VOLTAGE,                                   //DPCD00600h
        /// <summary>
        /// The four message-box names each take their own value, 220 to 223. The two REQ/REP pairs
        /// share the address comments of their partner lines but are separate members.
        /// </summary>
        DOWN_REQ,                                                       //DPCD01000h / DPCD11000h~DPCD110FFh
        UP_REQ,
        DOWN_REP,                                                       //DPCD01000h / DPCD11000h~DPCD110FFh
        UP_REP,
        /// <summary>
        /// Value 224. It comes before SINK_COUNT_ESI in source order, so it has the lower value
        /// even though its comment names a higher address.
        /// </summary>
        RESERVED_FOR_USB_OVER_AUX,                                      //DPCD02200h~DPCD022FFh
        /// <summary>
        /// The ESI group runs from 225 to 232, one value per line.
        /// </summary>
        SINK_COUNT_ESI,                                                 //DPCD02000h
        DEVICE_SERVICE_IRQ_VECTOR_ESI0,                                 //DPCD02003h
        DEVICE_SERVICE_IRQ_VECTOR_ESI1,
        LINK_SERVICE_IRQ_VECTOR_ESI0,
        LANE_ALIGN_STATUS_UPDATED_ESI,
        SINK_STATUS_ESI,                                                //DPCD02007h
        OPTIONAL_EDP_PSR,                                               //DPCD02008h
        /// <summary>
        /// Value 232. The next line sets 235 explicitly, so 233 and 234 belong to no member.
        /// </summary>
        LANE2_3_STATUS_ESI,                                             //DPCD0200Ah
        /// <summary>
        /// The explicit value restarts counting at 235. From here to REGIONAL_BACKLIGHT_BASE_14,
        /// each value is 235 plus the member's offset from this line.
        /// </summary>
        SUPPORTED_LINK_RATES = 235,                                     //DPCD02010h
        /// <summary>
        /// Value 236. The eDP capability, configuration and status members below continue one by
        /// one in source order, not grouped by address.
        /// </summary>
        RECEIVER_ADVANCED_LINK_POWER_MANAGEMENT_CAPABILITIES,           //DPCD0221Eh
        SINK_DEVICE_AUX_FRAME_SYNC_CAPABILITY,                          //DPCD0221Fh
        EDP_COMPRESSION_ALGORITHM_REVISION,                             //DPCD02200h
        RECEIVER_DECOMPRESSION_CAPABILITIES,                            //DPCD02202h
        DECOMPRESSOR_BUFFER_SIZE,                                       //DPCD02208h
        PANEL_SELF_REFRESH_CAPABILITY_SUPPORTED_AND_VERSION,            //DPCD0220Ah
        PANEL_SELF_REFRESH_CAPABILITIES,                                //DPCD02210h
        LINK_RATE_SET,                                                  //DPCD02115h
        RECEIVER_ADVANCED_LINK_POWER_MANAGEMENT_CONFIGURATION,          //DPCD0231Eh
        SINK_DEVICE_AUX_FRAME_SYNC_CONFIGURATION,                       //DPCD02230h
        AUX_FRAME_SYNC_VALUE,                                           //DPCD0223Ch
        RECEIVER_DECOMPRESSION_CONFIGURATION,                           //DPCD02282h
        PANEL_SELF_REFRESH_CONFIGURATION,                               //DPCD02284h
        DECOMPRESSION_STATUS_REGISTER,                                  //DPCD02286h
        SU_PSR_ERROR_STATUS,                                            //DPCD02288h
        SU_PSR_EVENT_STATUS_INDICATOR,                                  //DPCD02289
        SINK_DEVICE_PANEL_SELF_REFRESH_STATUS,                          //DPCD02280h
        SYNCHRONIZATION_LATENCY_IN_SINK,                                //DPCD0228Ah
        LAST_RECEIVED_PSR_SDP,                                          //DPCD0228Ch
        RECEIVER_ADVANCED_LINK_POWER_MANAGEMENT_STATUS,                 //DPCD0228Dh
        SINK_DEVICE_AUX_FRAME_SYNC_STATUS,                              //DPCD022A0h
        /// <summary>
        /// This starts the HID-over-AUX group at value 257. Its last member, OUTPUT_REPORT, is 269.
        /// </summary>
        VENDOR_ID,                                                      //DPCD03000h
        PRODUCT_ID,                                                     //DPCD03001h
        VERSION_NUMBER,                                                 //DPCD03004h
        TOUCH_CAPABILITY,                                               //DPCD03005h
        TOUCH_STATUS,                                                   //DPCD03006h
        TOUCH_PARAMETERS,                                               //DPCD03007h
        CONFIGURE_TOUCH,                                                //DPCD03008h
        CONFIGURE_eKBM,                                                 //DPCD03009h
        IDLE_RATES,                                                     //DPCD0300Ch
        FEATURE_REPORT_SIZE_MAX,                                        //DPCD0300Dh
        HID_CLASS_DESCRIPTORS,                                          //DPCD0300Eh
        REPORT_DATA,                                                    //DPCD0300Fh
        OUTPUT_REPORT,                                                  //DPCD03011h
        /// <summary>
        /// Value 270. This eDP block follows the HID block in source order, so its values are
        /// higher even though the addresses in its comments are lower.
        /// </summary>
        EDP_DPCD_REV,                                                   //DPCD00700h
        EDP_GENERAL_CAPABILITY_REGISTER_1,                              //DPCD00701h
        EDP_BACKLIGHT_ADJUSTMENT_CAPABILITIES_REGISTER,                 //DPCD00702h
        EDP_GENERAL_CAPABILITY_REGISTER_2,                              //DPCD00704h
        EDP_GENERAL_CAPABILITY_REGISTER_3,                              //DPCD00721h
        EDP_DISPLAY_CONTROL_REGISTER,                                   //DPCD00720h
        EDP_BACKLIGHT_MODE_SET_REGISTER,                                //DPCD00721h
        /// <summary>
        /// The brightness MSB and LSB bytes are separate members, 277 and 278, so a 16-bit
        /// brightness needs both.
        /// </summary>
        EDP_BACKLIGHT_BRIGHTNESS_MSB,                                   //DPCD00722h
        EDP_BACKLIGHT_BRIGHTNESS_LSB,                                   //DPCD00723h
        EDP_PWMGEN_BIT_COUNT,                                           //DPCD00724h
        EDP_PWMGEN_BIT_COUNT_CAP_MIN,                                   //DPCD00725h
        EDP_PWMGEN_BIT_COUNT_CAP_MAX,                                   //DPCD00726h
        EDP_BACKLIGHT_CONTROL_STATUS,                                   //DPCD00727h
        EDP_BACKLIGHT_FREQ_SET,                                         //DPCD00728h
        /// <summary>
        /// The three frequency bytes for each limit are separate members, 284 to 289, listed MSB
        /// first.
        /// </summary>
        EDP_BACKLIGHT_FREQ_CAP_MIN_MSB,                                 //DPCD0072Ah
        EDP_BACKLIGHT_FREQ_CAP_MIN_MID,                                 //DPCD0072Bh
        EDP_BACKLIGHT_FREQ_CAP_MIN_LSB,                                 //DPCD0072Ch
        EDP_BACKLIGHT_FREQ_CAP_MAX_MSB,                                 //DPCD0072Dh
        EDP_BACKLIGHT_FREQ_CAP_MAX_MID,                                 //DPCD0072Eh
        EDP_BACKLIGHT_FREQ_CAP_MAX_LSB,                                 //DPCD0072Fh
        EDP_DBC_MINIMUM_BRIGHTNESS_SET,                                 //DPCD00733h
        EDP_DBC_MAXIMUM_BRIGHTNESS_SET,                                 //DPCD00734h
        /// <summary>
        /// The base entry and the fifteen numbered entries after it take values 292 to 307, one per
        /// register byte.
        /// </summary>
        REGIONAL_BACKLIGHT_BASE,                                        //DPCD00740h
        REGIONAL_BACKLIGHT_BASE_0,                                      //DPCD00741h
        REGIONAL_BACKLIGHT_BASE_1,                                      //DPCD00742h
        REGIONAL_BACKLIGHT_BASE_2,                                      //DPCD00743h
        REGIONAL_BACKLIGHT_BASE_3,                                      //DPCD00744h
        REGIONAL_BACKLIGHT_BASE_4,                                      //DPCD00745h
        REGIONAL_BACKLIGHT_BASE_5,                                      //DPCD00746h
        REGIONAL_BACKLIGHT_BASE_6,                                      //DPCD00747h
        REGIONAL_BACKLIGHT_BASE_7,                                      //DPCD00748h
        REGIONAL_BACKLIGHT_BASE_8,                                      //DPCD00749h
        REGIONAL_BACKLIGHT_BASE_9,                                      //DPCD0074Ah
        REGIONAL_BACKLIGHT_BASE_10,                                     //DPCD0074Bh
        REGIONAL_BACKLIGHT_BASE_11,                                     //DPCD0074Ch
        REGIONAL_BACKLIGHT_BASE_12,                                     //DPCD0074Dh
        REGIONAL_BACKLIGHT_BASE_13,                                     //DPCD0074Eh
        /// <summary>
        /// Value 307 is the highest value counted up from DPCD_REV. The next member sets its own
        /// value.
        /// </summary>
        REGIONAL_BACKLIGHT_BASE_14,                                     //DPCD0074Fh
        #endregion
        #region repeater部分遵从标准的寄存器
        /// <summary>
        /// The explicit value starts the repeater region. Here, unlike the first region, each value
        /// equals the address in the trailing comment. The four members after it continue by one,
        /// ending with Repeater_FEC_CAPABILITY at 0xF0004.
        /// </summary>
        LT_TUNABLE_PHY_REPEATER_FIELD_DATA_STRUCTURE_REV = 0xF0000,     //DPCD F0000h
        MAX_LINK_RATE_PHY_REPEATER,
        PHY_REPEATER_CNT,
        PHY_REPEATER_MODE,
        Repeater_FEC_CAPABILITY,
        /// <summary>
        /// This jumps to 0xF0010, so 0xF0005 to 0xF000F belong to no member. The eight members
        /// after it run to LINK_QUAL_LANE3_SET_PHY_REPEATER1 at 0xF0018.
        /// </summary>
        TRAINING_PATTERN_SET_PHY_REPEATER1 = 0xF0010,                   //DPCD F0010h
        TRAINING_LANE0_SET_PHY_REPEATER1,
        TRAINING_LANE1_SET_PHY_REPEATER1,
        TRAINING_LANE2_SET_PHY_REPEATER1,
        TRAINING_LANE3_SET_PHY_REPEATER1,
        LINK_QUAL_LANE0_SET_PHY_REPEATER1,
        LINK_QUAL_LANE1_SET_PHY_REPEATER1,
        LINK_QUAL_LANE2_SET_PHY_REPEATER1,
        LINK_QUAL_LANE3_SET_PHY_REPEATER1,
        /// <summary>
        /// This jumps to 0xF0030. Implicit counting then gives 0xF0031 to 0xF0034 to the next four
        /// members and 0xF0035 to the lane 0 error counter.
        /// </summary>
        LANE0_1_STATUS_PHY_REPEATER1 = 0xF0030,                         //DPCD F0030h
        LANE2_3_STATUS_PHY_REPEATER1,
        LANE_ALIGN_STATUS_UPDATED_PHY_REPEATER1,
        ADJUST_REQUEST_LANE0_1_PHY_REPEATER1,
        ADJUST_REQUEST_LANE2_3_PHY_REPEATER1,
        SYMBOL_ERROR_COUNT_LANE0_PHY_REPEATER1,
        /// <summary>
        /// The lane error counters are two bytes wide, so each gets an explicit value two above the
        /// previous: lane 0 at 0xF0035, lane 1 at 0xF0037, lane 2 at 0xF0039 and lane 3 at 0xF003B.
        /// Implicit counting would give 0xF0036 and put lane 1 on lane 0's second byte.
        /// </summary>
        SYMBOL_ERROR_COUNT_LANE1_PHY_REPEATER1 = 0xF0037,
        SYMBOL_ERROR_COUNT_LANE2_PHY_REPEATER1 = 0xF0039,
        SYMBOL_ERROR_COUNT_LANE3_PHY_REPEATER1 = 0xF003B,
        /// <summary>
        /// This starts three bytes after lane 3's two-byte counter at 0xF003B. It spans 0xF003D to
        /// 0xF003F, so the identification string can start at 0xF0040.
        /// </summary>
        IEEE_OUI = 0xF003D,                                             //DPCD F003Dh
        /// <summary>
        /// The identification string covers 0xF0040 to 0xF0045. That is why the next member is set
        /// to 0xF0046 explicitly rather than counted on from here.
        /// </summary>
        LT_tunable_PHY_Repeater_Device_Identification_String = 0xF0040,
        /// <summary>
        /// The firmware major and minor revisions and the vendor-specific space follow by counting:
        /// 0xF0047, 0xF0048 and 0xF0049.
        /// </summary>
        Hardware_Revision = 0xF0046,                                    //DPCD F0046
        Firmware_Software_Major_Revision,
        Firmware_Software_Minor_Revision,
        Vendor_Specific_Space_for_PHY_Repeater1,
        /// <summary>
        /// Each of these seven blocks stands for a whole per-repeater field as one value, spaced
        /// 0x50 (80) apart. For example, 0xF0060 + 0x50 = 0xF00B0 for repeater 3, and so on up to
        /// 0xF0240 for repeater 8. The block for repeater 1 is the named run of members above
        /// rather than one member.
        /// </summary>
        PHY_REPEATER2_CONFIGURATION_AND_STATUS_FIELD = 0xF0060,         //DPCD F0060h~F00AFh
        PHY_REPEATER3_CONFIGURATION_AND_STATUS_FIELD = 0xF00B0,         //DPCD F00B0h~F00FFh
        PHY_REPEATER4_CONFIGURATION_AND_STATUS_FIELD = 0xF0100,         //DPCD F0100h~F014Fh
        PHY_REPEATER5_CONFIGURATION_AND_STATUS_FIELD = 0xF0150,         //DPCD F0150h~F019Fh
        PHY_REPEATER6_CONFIGURATION_AND_STATUS_FIELD = 0xF01A0,         //DPCD F01A0h~F01EFh
        PHY_REPEATER7_CONFIGURATION_AND_STATUS_FIELD = 0xF01F0,         //DPCD F01F0h~F023Fh
        PHY_REPEATER8_CONFIGURATION_AND_STATUS_FIELD = 0xF0240,         //DPCD F0240h~F028Fh
        /// <summary>
        /// FEC status is 0xF0290 and the error count member counts on to 0xF0291.
        /// </summary>
        FEC_STATUS_PHY_REPEATER1 = 0xF0290,                             //DPCD F0290h
        FEC_ERROR_COUNT_PHY_REPEATER1,                                  //DPCD F0291h
        /// <summary>
        /// An explicit value means source order does not matter. This member sits above the
        /// repeater 2 to 8 FEC blocks in the list but has the highest address of them, 0xF02D0,
        /// just past the repeater 8 block's end at 0xF02CF.
        /// </summary>
        RESERVED_For_LT_Tunable_PHY_Repeater = 0xF02D0,                 //DPCD F02D0h
        /// <summary>
        /// The FEC blocks for repeaters 2 to 8 are eight bytes apart, each one value: 0xF0298 + 8 =
        /// 0xF02A0 for repeater 3, through 0xF02C8 for repeater 8.
        /// </summary>
        FEC_PHY_REPEATER2_CONFIGURATION_AND_STATUS_FIELD = 0xF0298,     //DPCD F0298h~F029Fh
        FEC_PHY_REPEATER3_CONFIGURATION_AND_STATUS_FIELD = 0xF02A0,     //DPCD F02A0h~F02A7h
        FEC_PHY_REPEATER4_CONFIGURATION_AND_STATUS_FIELD = 0xF02A8,     //DPCD F02A8h~F02AFh
        FEC_PHY_REPEATER5_CONFIGURATION_AND_STATUS_FIELD = 0xF02B0,     //DPCD F02B0h~F02B7h
        FEC_PHY_REPEATER6_CONFIGURATION_AND_STATUS_FIELD = 0xF02B8,     //DPCD F02B8h~F02BFh
        FEC_PHY_REPEATER7_CONFIGURATION_AND_STATUS_FIELD = 0xF02C0,     //DPCD F02C0h~F02C7h
        FEC_PHY_REPEATER8_CONFIGURATION_AND_STATUS_FIELD = 0xF02C8,     //DPCD F02C8h~F02CFh
        #endregion
        /// <summary>
        /// Both members in this pair have explicit values. MYDP_POWER_CAP, at 0xFFF01, is lower
        /// than this one even though it is listed after it.
        /// </summary>
        RES_FOR_MY_DP_SPECIFIC = 0xFFFF0,
        MYDP_POWER_CAP = 0xFFF01,
        //non-dpcd enum needed to implement ui dpcd monitor
        RESERVED = 0x100004,
        /// <summary>
        /// Counting on from RESERVED gives INVALID 0x100005 and NONE 0x100006.
        /// </summary>
        INVALID,
        NONE,
        /// <summary>
        /// The four MSB markers continue the count at 0x100007 to 0x10000A, lane 0 to lane 3.
        /// </summary>
        SYMBOL_ERROR_COUNT_LANE0_MSB,
        SYMBOL_ERROR_COUNT_LANE1_MSB,
        SYMBOL_ERROR_COUNT_LANE2_MSB,
        SYMBOL_ERROR_COUNT_LANE3_MSB,
        /// <summary>
        /// The explicit value goes back below RESERVED to fill 0x100000 to 0x100003. With it, the
        /// markers cover 0x100000 to 0x10000A once each, with no two members sharing a value.
        /// </summary>
        LANE0_1_CR_STATUS = 0x100000,
        LANE2_3_CR_STATUS,
        LANE0_1_EQ_INTERLANE_STATUS,
        /// <summary>
        /// The last member is 0x100003, one below RESERVED. Adding a member after it would take
        /// 0x100004 and become an alias of RESERVED.
        /// </summary>
        LANE2_3_EQ_INTERLANE_STATUS,
    }
}
