using System;
using System.ComponentModel;
using System.Linq;
using System.Text.Json.Serialization;

namespace SelvaDex

{
    public enum MeasurementUnit    // Mapped to Viavi Commands
    {
        /// <summary>
        /// Values are positional: mV is 0 and NOT_SET is 8. Inserting a member shifts every later
        /// value. NA shares 8 with NOT_SET.
        /// </summary>
        mV,
        mA,
        mW,
        msec,
        ns,
        UNKNOWN,
        V,
        A,
        NOT_SET,
        NA = NOT_SET,
    }

    [Serializable()]                // define this type is serializable when you need to pass instances of this type between a client and Remote Class Host service
    public enum MeasurementChannel    // Mapped to Viavi Commands
    {
        /// <summary>
        /// Members up to PORTB_CC1_VOLTAGE take 0 to 14 in the order shown. Inserting one here
        /// renumbers everything after it up to the explicit 18.
        /// </summary>
        PORTA_VBUS_CURRENT,
        PORTA_CC2_CURRENT, // some requests could be conflicted, becareful to align the implementation between Viavi api and localapi
        PORTA_CC1_CURRENT,

        PORTA_VBUS_VOLTAGE,
        PORTA_CC2_VOLTAGE,
        PORTA_CC1_VOLTAGE,

        PORTA_D_PLUS,
        PORTA_D_MINUS,
        PORTA_D_PLUS_CURRENT,

        PORTB_VBUS_CURRENT,
        PORTB_CC2_CURRENT,
        PORTB_CC1_CURRENT,
        
        PORTB_VBUS_VOLTAGE,
        PORTB_CC2_VOLTAGE,
        PORTB_CC1_VOLTAGE,
        /// <summary>
        /// This member is 18 while PORTA_VBUS_VOLTAGE is 3, so switches and lookups keyed on the
        /// enum treat them as separate channels. The values 15 to 17 have no name.
        /// </summary>
        PORTA_VBUS_VOLTAGE_CUST = 18,    // no difference compared with PORTA_VBUS_VOLTAGE
        PORTA_HSADC_CCLine = 40,
        /// <summary>
        /// END is 29 and PORTA_HSADC_CCLine is 40, so a range check bounded by END leaves that
        /// channel out. NONE follows END and is 30.
        /// </summary>
        END = 29,
        NONE,
    }

    // DataOject
    // Names other folders use are aliases of the members here. Where such a name stands first (X, then ORIGINAL = X), the order is on purpose: it keeps ToString()/[Description] on the original name.
    [Serializable()]
    public enum MsgType
    {
        /// <summary>
        /// GoodCRC is 0, so a MsgType that is never assigned reads as GoodCRC rather than NONE or
        /// Unknown.
        /// </summary>
        GoodCRC,
        GotoMin,
        Accept,
        Accept_i = Accept,
        Reject,
        Reject_i = Reject,
        Ping_i,
        [Description("Interruptible")]
        Ping = Ping_i,
        PS_RDY_i,
        /// <summary>
        /// PS_RDY is declared on the next line. C# resolves this forward reference, but a chain of
        /// aliases that leads back to itself does not compile.
        /// </summary>
        PSReady = PS_RDY,
        PS_RDY = PS_RDY_i,
        /// <summary>
        /// A member with no initializer takes the value of the member just above it plus one.
        /// GetSourceCap is 6 because PS_RDY resolves to PS_RDY_i, which is 5. Each alias here names
        /// the value just introduced. Pointing an alias at an older member would make the next
        /// implicit member reuse a value already taken.
        /// </summary>
        GetSourceCap,
        [Description("Non-Interruptible")]
        Get_Source_Cap = GetSourceCap,
        GetSourceCapabilities = Get_Source_Cap,
        Get_Source_Cap_i = Get_Source_Cap,
        [Description("Non-Interruptible")]
        Get_Sink_Cap,
        GetSinkCap = Get_Sink_Cap,
        GetSinkCapabilities = Get_Sink_Cap,
        Get_Sink_Cap_i = Get_Sink_Cap,
        Data_Role_Swap_i,
        DRSwap = DR_Swap,
        [Description("Non-Interruptible")]
        DR_Swap = Data_Role_Swap_i,
        PRSwap,
        [Description("Non-Interruptible")]
        PR_Swap = PRSwap,
        PR_Swap_i = PR_Swap,
        VCONNSwap,
        [Description("Non-Interruptible")]
        VCONN_Swap = VCONNSwap,
        VCONN_Swap_i = VCONN_Swap,
        Wait_i,
        Wait = Wait_i,
        SOFT_RESET_MESSAGE,
        Soft_Reset = SoftReset,
        [Description("Non-Interruptible")]
        SoftReset = SOFT_RESET_MESSAGE,
        Source_Capabilities_i,
        Source_Capabilities = SourceCap,
        [Description("Non-Interruptible")]
        SourceCap = Source_Capabilities_i,
        eSrc_Cap = SourceCap,
        Request_i,
        [Description("Non-Interruptible")]
        Request = Request_i,
        REQUEST = Request,
        MSG_REQUEST = Request,
        [Description("Non-Interruptible")]
        BIST,
        Sink_Capabilities_i,
        Sink_Capabilities = SinkCap,
        SinkCap = Sink_Capabilities_i,
        VENDOR_DEFINED,
        [Description("Interruptible")]
        VendorDefined = VENDOR_DEFINED,
        VDM = VendorDefined,
        HardReset,
        [Description("Non-Interruptible")]
        Hard_Reset = HardReset,
        COMMAND_HARD_RESET_ORDERED_SET = Hard_Reset,
        CableReset,
        [Description("Non-Interruptible")]
        Cable_Reset = CableReset,
        Cable_Reset_i = Cable_Reset,
        COMMAND_CABLE_RESET_ORDERED_SET = Cable_Reset,
        Sink_TX,
        RESERVED,
        [Description("Non-Interruptible")]
        Reserved = RESERVED,
        Not_Supported,
        Not_Supported_i = Not_Supported,
        [Description("Non-Interruptible")]
        Get_SourceCap_Extended,
        GET_SOURCE_CAP_EXTENDED = Get_SourceCap_Extended,
        Get_Source_Cap_Extended_i = Get_SourceCap_Extended,
        [Description("Non-Interruptible")]
        Get_Status,
        Get_Status_i = Get_Status,
        FR_Swap_i,
        [Description("Non-Interruptible")]
        FR_Swap = FR_Swap_i,
        Get_PPS_Status_i,
        [Description("Non-Interruptible")]
        Get_PPS_Status = Get_PPS_Status_i,
        [Description("Non-Interruptible")]
        Get_Country_Codes,
        Get_Country_Codes_i = Get_Country_Codes,
        [Description("Non-Interruptible")]
        Get_Sink_Cap_Ext,
        Get_Sink_Cap_Extended_i = Get_Sink_Cap_Ext,
        Battery_Status_i,
        Battery_Status = Battery_Status_i,
        [Description("Non-Interruptible")]
        Alert,
        Alert_i = Alert,
        [Description("Interruptible")]
        Get_Country_Info,
        Get_Country_Info_i = Get_Country_Info,
        Source_Cap_Extended_i,
        Source_Cap_Extended = Source_Cap_Extended_i,
        Status,
        Status_i = Status,
        [Description("Non-Interruptible")]
        Get_Battery_Cap,
        Get_Battery_Cap_i = Get_Battery_Cap,
        Get_Battery_Status_i,
        [Description("Non-Interruptible")]
        Get_Battery_Status = Get_Battery_Status_i,
        Battery_Capabilities,
        Battery_Capabilities_i = Battery_Capabilities,
        [Description("Non-Interruptible")]
        Get_Manufacturer_Info,
        Get_Manufacturer_Info_i = Get_Manufacturer_Info,
        Manufacturer_Info,
        Manufacturer_Info_i = Manufacturer_Info,
        Security_Request_i,
        [Description("Interruptible")]
        Security_Request = Security_Request_i,
        Security_Response,
        Security_Response_i = Security_Response,
        [Description("Interruptible")]
        Firmware_Update_Request,
        Firmware_Update_Response,
        PPS_Status_i,
        PPS_Status = PPS_Status_i,
        Country_Codes_i,
        Country_Codes = Country_Codes_i,
        Country_Info,
        Country_Info_i = Country_Info,
        PPS_Auto_Request,
        Attach,
        Detach,
        Accept_After_SoftReset,
        Alert_Resp,
        Sink_Cap_Extended_i,
        Sink_Cap_Extended = Sink_Cap_Extended_i,
        Rp_Asserted,
        Rd_Asserted,
        Ra_Asserted,
        Rp_Detected,
        Rd_Detected,
        Ra_Detected,
        Rp_Change,
        GroupCmdTimingPkt,
        [Description("Non-Interruptible")]
        BIST_Test_Data,
        PDC_Accept,
        HDR_REV,
        VBUS_DROP_TRIGGER,      // tester side communication command
        FSM_State_Transition,   // tester side communication command
        /// <summary>
        /// Unknown is 65 here but 44 in MsgTypeSec, and other names the two enums share differ in
        /// value as well. Convert between them by name, never by casting the number.
        /// </summary>
        Unknown,
        UNKNOWN = Unknown,
        Ra_Detected_Disabled,
        Rp_Detected_Disabled,
        Rd_Detected_Disabled,
        Ra_Removed,
        Assertion_Test_Sequence,
        Test_Execution_State,
        BC_1_2_Assertion,
        Native,
        I2C,
        Enter_USB,
        Get_Revision,
        Revision,
        Get_Source_Info,
        Get_Source_Info_i = Get_Source_Info,
        EPR_Request_i,
        [Description("Non-Interruptible")]
        EPR_Request = EPR_Request_i,
        [Description("Non-Interruptible")]
        EPR_Mode,
        [Description("Non-Interruptible")]
        EPR_KeepAlive,
        EPR_KeepAlive_Ack,
        EPR_Source_Capabilities_i,
        [Description("Non-Interruptible")]
        EPR_Source_Capabilities = EPR_Source_Capabilities_i,
        Source_Info,
        Source_Info_i = Source_Info,
        [Description("Non-Interruptible")]
        Extended_Control,
        [Description("Non-Interruptible")]
        EPR_Sink_Caps,
        Vendor_Defined_Extended,
        Data_Reset_Complete,
        HPD_Asserted,
        TYPE_HPD_C2_ASSERT = HPD_Asserted,
        HPD_Removed,
        TYPE_HPD_C2_REMOVED = HPD_Removed,


        NONE,
        Get_PPS_SourceCap,
        Get_Revision_Data_Block_GRLON,
        BIST_MODE_II,
        BIST_TX_CM0,
        BIST_TX_CM2,
        eprLoadAccepted,
        SOP1,
        SOP2,
        eResetPD,
        BIST_CARRIER_MODE2_ORDERED_SET,
        Grouped_Cmd_Assert,
        Partial_Grouped_Cmd,
        Invalid,
        PD_DATARESET_MESSAGE,
        RsvVDM,
        Stb,
        All,
        BEK_MSG,
        BEK_RESPONSE_MSG,
        TYPE_HPD_UNKNOWN,

    }

    // Names other folders use are aliases of the members here. Where such a name stands first (X, then ORIGINAL = X), the order is on purpose: it keeps ToString()/[Description] on the original name.
    [Serializable()]
    public enum MsgTypeSec
    {
        //VIAVI FSM returned states
        FSM_State_NA,
        FSM_State_Disabled,
        FSM_State_ErrorRecovery,
                                           /*  Default at bootup for sink (after Connect Self Powered)
                                            *  Also entered after Hard Reset from */
        FSM_State_Unattached_SNK,
        FSM_State_AttachWait_SNK,
        FSM_State_Attached_SNK,
        FSM_State_Try_SNK,
        FSM_State_Unattached_SRC,          /*  Default at bootup for source (after Connect Source)
                                            *   Also entered after Hard Reset from */
        FSM_State_AttachWait_SRC,
        FSM_State_Attached_SRC,
        FSM_State_Try_SRC,
        FSM_State_AudioAccessory,
        FSM_State_CABLETEST,
        /// <summary>
        /// The explicit 14 leaves 13 without a name. A returned 13 still casts to the enum without
        /// error and prints as "13". Every member below counts on from 14.
        /// </summary>
        FSM_State_Unattached_Accessory = 14,
        FSM_State_DebugAccessory_SNK,
        FSM_State_UnorientedDebugAccessory_SRC,
        FSM_State_OrientedDebugAccessory_SRC,
        FSM_State_TryWait_SRC,
        FSM_State_TryWait_SNK,
        FSM_State_AttachWait_Accessory,
        FSM_State_PoweredAccessory,
        FSM_State_Unsupported_Accessory,
        FSM_State_Audio_Adap_Acc_Mode,
        FSM_State_Debug_Test_Sys_Snk,
        FSM_State_VConn_Powered_Acc,

        //15 Oct 2024:
        //Emulator log messages Common
        BIST_CM2_Request,    //Tester using BIST_CM2_Request to placing another device into BIST CM2 mode for testing (when we know the port is configured as a UFP or a Sink)
        BIST_CM2_Response,   //Tester using BIST_CM2_Response to acknowledging a BIST_CM2_Request 
        VDM_ID_INIT,
        VDM_ID_RESPONSE,
        VDM_SVID_INIT,
        VDM_SVID_RESPONSE,
        GRP_CMD_DPDN_ASSER,
        GRP_CMD_ELOAD,      /* Tester VIAVI API: indicating to the DUT that the tester is about to load the VBus or Vconn line.
                            *  To increase tHARDRESET/VCONN_DISCHARGE by X milliseconds.
                            */
        FSM_State_Change,
        //blackbox Rp assertion
        Rp_36k_900mA_Asserted,
        Rp_12k_1_5A_Asserted,
        Rp_4_7k_3A_Asserted,
        Rp_36k_900mA_Detected,
        Rp_12k_1_5A_Detected,
        Rp_4_7k_3A_Detected,
        Rp_To_36k_900mA,
        Rp_To_12k_1_5A,
        Rp_To_4_7k_3A,
        Unknown,

        HPD_Asserted,
        TYPE_HPD_C2_ASSERT = HPD_Asserted,
        /// <summary>
        /// Here TYPE_HPD_C2_REMOVED is declared first and HPD_Removed is its alias, the reverse of
        /// the order in MsgType.
        /// </summary>
        TYPE_HPD_C2_REMOVED,
        HPD_Removed = TYPE_HPD_C2_REMOVED,
        FR_Swap_Signal_Received,
        FR_Swap_Signal_Asserted,
        FRS_Board_Power_Disconnected,
        FRS_Err_Recovery_Rp_Asserted,
        snk_tx_ok_not_set,
        FRS_Err_Recovery_Rd_Asserted,
        FRS_Err_Recovery_Attach_Received,
        FRS_Err_Recovery_Attach_Not_Received,
        Vbus_CC_53k_Resistance_Applied,
        Vbus_CC_53k_Resistance_Removed,
        Start_Iteration_1,
        Start_Iteration_2,
        Start_Iteration_3,
        Start_Iteration_4,
        Start_Iteration_5,
        Start_Iteration_6,
        Start_Iteration_7,
        Start_Iteration_8,
        Start_Iteration_9,
        Test_Exe_To_Hlt_State,
        Test_Exe_To_Hlt_Val_Cease,
        Alternate_Mode_Val_St,
        Alternate_Mode_Val_Sp,

        SUSPEND_HS_LINK,
	    SAFE_STATE_VAL,
	    HS_CONFIG_VAL,
	    SET_HS_CONFIG,
	    VBUS_TST_PT_1,
	    VBUS_TST_PT_2,
	    VBUS_TST_PT_3,
	    VBUS_TST_PT_4,
	    CABLE_CONDITION_2_0,
	    CABLE_CONDITION_3_0,
	    BC_1_2_Assertion_Msg_start,
	    TEST_CASE_ITERATION_1,
	    TEST_CASE_ITERATION_2,
	    TURN_ON_VBUS_5V,
	    TURN_OFF_VBUS_5V,
	    CONNECT_ROTG_VBUS_MIN_10KΩ__TO_VBUS,
	    CONNECT_CADP__VBUS_MAX__6_5µF___TO_VBUS,
	    CONNECT_200R_BETWEEN_Dp_AND_Dm,
	    CONNECT_GND_WITH_100K_Dp,
	    CONNECT_GND_WITH_100K_Dm,
	    CONNECT_GND_WITH_15K_Dp,
	    CONNECT_GND_WITH_15K_Dm,
	    CONNECT_0_6V_WITH_15K_Dp,
	    CONNECT_0_6V_WITH_15K_Dm,
	    CONNECT_0_7V_WITH_1_5K_Dp,
	    CONNECT_0_7V_WITH_1_5K_Dm,
	    REMOVE_ROTG_VBUS_MIN_10KΩ__TO_VBUS,
	    REMOVE_CADP__VBUS_MAX__6_5µF___TO_VBUS,
	    REMOVE_200R_BETWEEN_Dp_AND_Dm,
	    REMOVE_GND_WITH_100K_Dp,
	    REMOVE_GND_WITH_100K_Dm,
	    REMOVE_GND_WITH_15K_Dp,
	    REMOVE_GND_WITH_15K_Dm,
	    REMOVE_0_6V_WITH_15K_Dp,
	    REMOVE_0_6V_WITH_15K_Dm,
	    REMOVE_0_7V_WITH_1_5K_Dp,
	    REMOVE_0_7V_WITH_1_5K_Dm,
	    CONTINUOUS_MODE_START,
	    TEST_CASE_ABORTED,
	    PRIMARY_DETECTION,
	    SECONDARY_DETECTION,
	    DEVICE_CONNECT,
	    BC_1_2_Assertion_Msg_stop,
	    BIST_INIT,
	    BIST_END,
	    Init_GC_Msg,
	    Test_Case_Start,
	    VDP_SRC_DET_ST,
	    VDP_SRC_DET,
	    READ_CMD,
	    WRITE_CMD,
	    WRITE_STATUS_UPDATE_REQ,
	    AUX_ACK,
	    AUX_NACK,
	    AUX_DEFER,
	    I2C_ACK,
	    I2C_NACK,
	    I2C_DEFER,
	    FW_DET,
	    REG_Vbus,
	    RESERVED,
	    Ra_CC1,
	    Ra_CC2,
	    Ra_CC1_CC2,
	    Ra_None,
	    Vconn_Applied,
	    Vconn_Remove,
	    PDMTC_St,
	    PDMTC_Sp,
	    PDMTCIteration,
	    HSCapON,
	    HSCapOFF,
	    BISTCnt,
	    BISTGCCnt,
	    NoiseGrp_1_SRC,
	    NoiseGrp_2,
	    NoiseGrp_3,
	    NoiseGrp_1_SNK,		// Port A for EPR
	    Vconn_Cab_Min,
        Vconn_Cab_Mid,
        Vconn_Cab_Max,
        Vconn_VPD_Min,
        Vconn_VPD_Mid,
    	Vconn_VPD_Max,		// (tron 5230, Teseter Vconn = Cable + VPD + 125mA) for HPD Current Reduction
        TestProc_St,
        TestProc_Sp,
        NoiseGrp_1_Cable,    // Port B for EPR
        NoiseGrp_2_Cable,    // Port B for EPR
        NoiseGrp_3_Cable,    // Port B for EPR
        BusIdleNoise,        // used for BMC specs
        AlternateZerosOnes, // Used for BIST_TEST_DATA
	    ContinuousZeros,		//BIST_Test_DATA for DUT as source
	    Act_CC1,
	    Act_CC2,
        EPR_Mode_Enter,
	    [Description("Non-Interruptible")]
        Enter = EPR_Mode_Enter,
        EPR_Mode_Acknowledge,
        Enter_Acknowledged = EPR_Mode_Acknowledge,
        EPR_Mode_Enter_Acknowledged = Enter_Acknowledged,
        Enter_Succeeded,
        EPR_Mode_Success = Enter_Succeeded,
        EPR_Mode_Fail,
        [Description("Non-Interruptible")]
        Enter_Failed = EPR_Mode_Fail,
        [Description("Non-Interruptible")]
        Exit,
        EPR_Mode_Exit = Exit,
        [Description("Non-Interruptible")]
        EPR_Get_Source_Cap,
        EPR_Source_Capabilities,
        EPR_Get_Snk_Cap,
        [Description("Non-Interruptible")]
        EPR_Get_Sink_Cap = EPR_Get_Snk_Cap,
        EPR_Snk_Cap,
        EPR_Sink_Capabilities = EPR_Snk_Cap,
        [Description("Non-Interruptible")]
        EPR_KeepAlive,
        EPR_KeepAlive_Ack,
        Not_Supported,
        Test_CheckID,
        Step_ID,
        Test_Condition,
        Eload_MISC_Error,
        Eload_VBus_Error,
        Eload_VConn_Error,
        PPS_MISC_Error,
        PPS_VBus_Error,
        PPS_VConn_Error,
        Test_BringUp,
        PC_CP_Assertion,
        HltAfterPRS,
        Generic,
        /// <summary>
        /// _, NONE and Message_Type_NA all equal Generic. _ can refer to NONE before NONE is
        /// declared. AUX_ERR_READ_REQ therefore continues at Generic + 1.
        /// </summary>
        _ = NONE,
        NONE = Generic,
        Message_Type_NA = NONE,
        AUX_ERR_READ_REQ,
        AUX_WRITE_REQ,
        BIST_CP_2,
        BIST_Data_Object,
        Error,
        Grouped_Cmd_Assert_Open,
        HEADER_ERROR,
        PE_SNK_Startup,
        PE_SRC_Startup,




    }

    [Serializable()]
    public enum MsgCatagory
    {
        /// <summary>
        /// UNKNOWN is 0 and is also the default. PD_MSG, PDMessage_Valid and TESTER_DUT all equal
        /// PDMessage, which is 1.
        /// </summary>
        UNKNOWN,
        PDMessage,
        PD_MSG = PDMessage,
        PDMessage_Valid = PDMessage,
        TESTER_DUT = PDMessage,
        RpRdMessage,
        EloadMessage,
        DpDnAssertion,
        VbusAssertion,
        FSM_Transition,     // for tester side
        FR_swap_Assertion,
        API_Indication,
        BC1P2_Assertion,
        Functional_Assertion,
        DP_Aux_Packets,
        DPAux = DP_Aux_Packets,
        HPD_Message,        //HPD Pulsing/Debounce
        AUDIO_INFO,
        EPR_Message,
    }

    [Serializable()]
    public enum PDErrorType
    {
        /// <summary>
        /// SYMB_ERROR is 0, so a field that is never assigned reads as a symbol error. NO_ERROR is
        /// 11.
        /// </summary>
        SYMB_ERROR,
        SYM_Err = SYMB_ERROR,
        PREAMBLE_ERROR,
        BMC_Err = PREAMBLE_ERROR,
        SOP_ERROR,
        SOP_Err = SOP_ERROR,
        HEADER_ERROR,
        PAYLOAD_ERROR,
        Pdo_Err = PAYLOAD_ERROR,
        CRC_ERROR,
        CRC_Err = CRC_ERROR,
        EOP_ERROR,
        Eop_Err = EOP_ERROR,
        CODEWORD_ERROR,
        UNKNOWN_ERROR,
        EXT_HEADER_ERROR,
        ExtHeader_Err = EXT_HEADER_ERROR,
        PAYLOAD_ADDBITS,
        NO_ERROR,
        NONE = NO_ERROR,
    }

    [Serializable()]
    public enum EloadChannel
    {
        /// <summary>
        /// No member is 0, so default(EloadChannel) is an unnamed value. The values are explicit,
        /// so members added above them do not move them.
        /// </summary>
        VBUS = 1,
        VCONN = 2
    }

    /// <summary>
    /// remoteAPI enum passed in for Programmable Power Supply
    /// </summary>
    public enum EmulateCableOn
    {
        CC1,
        CC2
    }
    
    /// <summary>
    /// remoteAPI enum passed in for Programmable Power Supply
    /// </summary>
    public enum ExecutionState
    {
        /// <summary>
        /// Numbering starts at 3, so Hold is 4 and Stop is 5. The default value 0 has no name.
        /// </summary>
        Start = 3,
        Hold,
        Stop
    }

    /// <summary>
    /// to set the Load Mode of E-Load V1
    /// </summary>
    public enum EloadMode
    {
        CC_Mode = 0,
        CP_Mode,
        CR_Mode,
        CV_Mode,
        CR_Mode2,
        Disable,
        Others,
    }

    public enum GroupCommandAPIEnum     //using for handle group command's using API
    {
        /// <summary>
        /// Values run from 0 to 15 in declaration order, with Unknown at 15. Inserting a member
        /// renumbers every member after it.
        /// </summary>
        SetPdSpecificationRevision = 0,
        SetSourceCapability,     //(int controllerId, int[] sourceCapabilityValues, bool autoReplyWithAccept, int validateRequestTimeoutMsec)
        UseTypeCCable,
        UseTesterCable,
        SetTesterVBUSCapacitance,
        SetSinkCapability,
        SetSinkRequestMessage,
        SetControllerMode,
        Attach,         //Set CC lines to appropriate termination and turn on VBUS;
        Detach,         //Remove CC line termnation and turn VBUS off;
        SendControlMessage,
        SendPdoRequestMessage,
        SendVendorDefinedMessage,
        SetVendorDefinedMessageResponse,
        ConfigureControlMessageResponse,
        Unknown
    }
    //2022-07-10: Ir Tester New feature support for dedicated cable location

    public enum IrDropCableTypes
    {
	    Cable,
	    ExtensionBoard,
	    BothCableExtBoard,
	    Post_IrDrop_Normal,
    }
    // Similar to Max_VBUS_Voltage
    public enum IrDropCableLocation
    {
        Default,
        Loc_1,
        Loc_2,
        Loc_3,
        Loc_4,
        RP_CABLE,
        RC_CABLE,
        RP_CABLE_DEBUG,
        RC_CABLE_DEBUG,
        REI,
        REW,
    }

    /// <summary>
    /// uses in DEV environment for upgrading LSADC's serial clock rate
    /// </summary>
    public enum LSADC_SPI_CLOCK
    {
        Default,
        CLK_48MHZ_2p5MSPS,
        CLK_25MHZ_1p50MSPS,
        CLK_12MHZ_0p75MSPS,
        SPI_CLK_DIV20,
    }

    /// <summary>
    /// Start In (Sink) or Out (Sink) of the host/devices
    /// </summary>
    public enum OperationSet
    {
        /// <summary>
        /// The ConfigN aliases do not carry the value N. Config1 is 2 (Reset), Config2 is 0 and
        /// Config3 is 1.
        /// </summary>
        Enable = 0, //Turn On/Set
        Config2 = Enable,
        WRITE = Enable,
        Disable,    //Turn Off/Clear
        Config3 = Disable,
        StopTest = Disable,
        Reset,      //Turn off first, Wait, Turn On/Set
        Config1 = Reset,
        RESET = Reset,
    }

    public enum FRSwap      //EC_FRSwap_Current
    {
        /// <summary>
        /// Each Description begins with the member's numeric value. A renumbered member needs its
        /// text changed to match.
        /// </summary>
        [Description("0:FR_Swap not supported")]
        FR_Swap_Not_Supported = 0,
        [Description("1:Default USB Power")]
        Default_USB_power = 1,
        [Description("2:1.5A @ 5V")]
        FR_1_5A_5V = 2,
        [Description("3:3A @ 5V")]
        FR_3A_5V = 3,
    }

    public enum Max_VBUS_Vlt_VDM_V2    //EC_Max_VBUS_Voltage
    {
        /// <summary>
        /// 0: 20V
        /// </summary>
        [Description("0: 20V")]
        _20_V = 0,

        /// <summary>
        /// 1:30V (deprecated)
        /// </summary>
        [Description("1:30V (deprecated)")]
        _30_V = 1,

        /// <summary>
        /// 2:40V (deprecated)
        /// </summary>
        [Description("2:40V (deprecated)")]
        _40_V = 2,

        /// <summary>
        /// 3:50V
        /// </summary>
        [Description("3:50V")]
        _50_V = 3,
        /// <summary>
        /// NONE is 4, one past the described range of 0 to 3, and has no Description.
        /// </summary>
        NONE = 4
    }

    public enum IDHeaderConnetorType_SOP // PD SOP* header Connector Type - [07-06]
    {
        /// <summary>
        /// This enum has no member for 0, unlike IDHeaderConnetorType, so its default is an unnamed
        /// value.
        /// </summary>
        [Description("Reserved")]
        Reserved = 1,
        [Description("2:USB Type-C Receptacle")]
        USB_Type_C_Receptacle = 2,
        [Description("3:USB Type-C Plug")]
        USB_Type_C_Plug = 3,
    }

    public enum IDHeaderConnetorType // PD SOP'/SOP'' header Connector Type - [08-27]
    {
        [Description("0:Cable")]
        Cable = 0,
        [Description("1:Reserved")]
        Reserved = 1,
        [Description("2:USB Type-C Receptacle")]
        USB_Type_C_Receptacle = 2,
        [Description("3:USB Type-C Plug")]
        USB_Type_C_Plug = 3,
    }

    #region Error_Clear
    // Enum that indicates the requested Operation
    public enum Error_Clear
    {
        /// <summary>
        /// Do not clear the errors - just turn OFF the eload
        /// </summary>
        OFF = 0,

        /// <summary>
        /// Clear the Miscellaneous Faults / Errors. Disable/Discharge Current Sense Load
        /// </summary>
        CLEAR_MISC = 1,

        /// <summary>
        /// Clear the Vbus and Vconn errors. Turn OFF - Vonn. Turn ON Vbus
        /// </summary>
        CLEAR_VBUS_VCONN = 2,

        /// <summary>
        /// Turn ON Vconn AND Vbus, both at the minimum voltage
        /// </summary>
        ON = 3,
        /// <summary>
        /// None is 4, not 0. The zero value, and so the default, is OFF, which turns the eload off.
        /// The three members after None are 5, 6 and 7.
        /// </summary>
        None,
        OC_OT__PDO_READ,
        PDO_READ,
        OC_OT,
    }
    #endregion

    public enum EPR_Contract_Status
    {
        /// <summary>
        /// EprModeEnter is 0, so an unassigned status reads as EprModeEnter rather than NONE, which
        /// is 2.
        /// </summary>
        EprModeEnter,
        EprModeExit,
        NONE,
        EPR_NONE = NONE,
        Source_PDO_Not_Received,
        Source_PDO_Synced,
        EPR_Contract_Established,
    }
}
