/*
 * Defines plain enum value sets: error codes, measurement channels, message categories and kinds,
 * state and event markers, controller configuration commands, test-check identifiers and assorted
 * hardware options. It holds no logic and no shared state. Each member's number is either written
 * out or is one more than the member before it, and the first member is zero when it has no value,
 * so declaration order fixes most values. Several enums attach System.ComponentModel Description
 * attributes holding display text or an Interruptible/Non-Interruptible label, which can be read
 * through reflection. Enum values cast and serialize as their numbers, so inserting, removing or
 * reordering members changes the meaning of any stored or exchanged value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TelviNor
{
    /// <summary>
    /// Connection_Success is 0 and the next six members count up from it, so Error_Rp_Setting is 6.
    /// Unknown_Error is pinned at 100, which leaves 7 through 99 unnamed. Casting any of those
    /// numbers still produces an Error value, but it matches no member.
    /// </summary>
    [Serializable]
    public enum Error
    {
        Connection_Success = 0,
        Controller_Connection_Error,
        Error_in_Reading_Calibration_Data,
        Error_In_QC3_Mode,
        Over_Current_Error,
        Invalid_GroupCommandInfo,
        Error_Rp_Setting,
        //exceptions
        Unknown_Error = 100,
    }

    /// <summary>
    /// Channel numbers are explicit and not contiguous. The PORTA_ entries take 0 through 8, the
    /// PORTB_ entries take 9 through 14 and have no D_PLUS or D_MINUS counterparts, and 18 and 40
    /// stand alone. Casting an int such as 15 yields a value with no name, so Enum.IsDefined is the
    /// check for a real member.
    /// </summary>
    [Serializable]
    public enum MeasurementChannel
    {
        PORTA_VBUS_CURRENT = 0,
        PORTA_CC2_CURRENT = 1,
        PORTA_CC1_CURRENT = 2,
        PORTA_VBUS_VOLTAGE = 3,
        PORTA_CC2_VOLTAGE = 4,
        PORTA_CC1_VOLTAGE = 5,
        PORTA_D_PLUS = 6,
        PORTA_D_MINUS = 7,
        PORTA_D_PLUS_CURRENT = 8,
        PORTB_VBUS_CURRENT = 9,
        PORTB_CC2_CURRENT = 10,
        PORTB_CC1_CURRENT = 11,
        PORTB_VBUS_VOLTAGE = 12,
        PORTB_CC2_VOLTAGE = 13,
        PORTB_CC1_VOLTAGE = 14,

        PORTA_VBUS_VOLTAGE_CUST = 18,
        PORTA_HSADC_CCLine = 40,
        END = 29,
    }

    [Serializable]
    public enum Datachannelmsg
    {
        D_Plus = 0,
        D_Minus = 1,
        Unknown = 2,

    }

    /// <summary>
    /// Only PDMessage has an explicit value, and the rest follow it, so RpRdMessage is 2 and
    /// SBU_Packets is 13. UNKNOWN holds 0, which is the value any unset field of this type starts
    /// with.
    /// </summary>
    [Serializable]
    public enum MsgCategory
    {
        UNKNOWN = 0,
        PDMessage = 1,
        RpRdMessage,
        EloadMessage,
        DpDnAssertion,
        VbusAssertion,
        FSM_Transition,
        FR_swap_Assertion,
        API_Indication,
        BC1P2_Assertion,
        Functional_Assertion,
        DP_Aux_Packets,
        EDID_Packets,
        SBU_Packets
    }
    /// <summary>
    /// Members count from 0 in declaration order, so SetControllerMode is 7 and the trailing
    /// Unknown is 15.
    /// </summary>
    public enum GroupCommandAPIEnum
    {
        SetPdSpecificationRevision = 0,
        SetSourceCapability,
        UseTypeCCable,
        UseTesterCable,
        SetTesterVBUSCapacitance,
        SetSinkCapability,
        SetSinkRequestMessage,
        SetControllerMode,
        Attach,
        Detach,
        SendControlMessage,
        SendPdoRequestMessage,
        SendVendorDefinedMessage,
        SetVendorDefinedMessageResponse,
        ConfigureControlMessageResponse,
        Unknown,
    }

    /// <summary>
    /// UNKNOWN has no explicit value and follows Type_C_Only_SNK, so it is 5.
    /// </summary>
    [Serializable]
    public enum ControllerMode
    {
        Source = 0,
        Sink = 1,
        DRP = 2,
        Type_C_Only_SRC = 3,
        Type_C_Only_SNK = 4,
        UNKNOWN,
    }

    /// <summary>
    /// The numeric prefix in each Description text equals the member's own value, for example
    /// "2:1.5A @ 5V" on 2. A renumbered member needs its text edited to match.
    /// </summary>
    public enum FRSwap
    {
        [Description("0:FR_Swap not supported")]
        FR_Swap_Not_Supported = 0,
        [Description("1:Default USB Power")]
        Default_USB_power = 1,
        [Description("2:1.5A @ 5V")]
        FR_1_5A_5V = 2,
        [Description("3:3A @ 5V")]
        FR_3A_5V = 3,
    }
    /// <summary>
    /// As with FRSwap, each description prefix repeats the member's value, from Low_Speed at 0 to
    /// High_Speed at 2.
    /// </summary>
    public enum Device_Max_USB2_Speed
    {
        [Description("0:Low Speed")]
        Low_Speed = 0,
        [Description("1:Full Speed")]
        Full_Speed = 1,
        [Description("2:High Speed")]
        High_Speed = 2,
    }
    /// <summary>
    /// mV is 0, so a zero-initialised field of this type reads as mV, not as UNKNOWN (5) or NOT_SET
    /// (6). A field meant to show that no unit has been chosen yet must be assigned NOT_SET
    /// explicitly.
    /// </summary>
    public enum MeasurementUnit
    {
        mV = 0,
        mA,
        mW,
        msec,
        ns,
        UNKNOWN,
        NOT_SET,
    }

    /// <summary>
    /// ONE is 1 and TWO follows as 2. No member has 0, so the default value of a field of this type
    /// names neither port.
    /// </summary>
    public enum ControllerPort
    {
        ONE = 1,
        TWO,
    }

    /// <summary>
    /// Every member is implicit, starting from Sink at 0 and rising by one per line, so position
    /// alone sets each number. Counting through, INIT_SRC_CAP is 41 and VBUS_OFF is 42. Adding,
    /// removing or moving any member shifts every later value, including the capture, reset and
    /// HSADC entries further down.
    /// </summary>
    public enum ControllerConfigEnum
    {
        Sink = 0,
        Source,
        DRP,
        Enable_VPD,
        CableTester,
        PHY_RESET,
        CABLE_RESET,
        HARD_RESET,
        SOFT_RESET,
        VBUS_CAPACITANCE_DEFAULT,
        VBUS_CAPACITANCE_1MF,
        VBUS_CAPACITANCE_10MF,
        VBUS_CAPACITANCE_100MF,
        SimulateDetach,
        SimulateAttach,
        SimulateCableDetach,
        SimulateCableAttach,
        Runtime_Sink,
        Runtime_Source,
        Runtime_DRP,
        RP_36K_900mA,
        RP_12K_1500mA,
        RP_4_7K_3000mA,
        Select_Cable_RpRd,
        VCONN_TO_CC2,
        Disable_VCONN_CC2,
        DisConnect_VCONN_CC2,
        Enable_VCONN,
        Disable_VCONN,
        ERROR_Clear,
        ERROR_CRC_Before_Encode,
        ERROR_CRC_After_Encode,
        ERROR_insertion_before_4B5B,
        ERROR_Payload_Before_Encode,
        ERROR_Payload_position,
        ERROR_Payload_Data,
        ERROR_Payload_After_Encode,
        ERROR_CRC_ResSymb_Enable,
        VDMConfig_TesterSrc_Default_NAK,
        VDMConfig_TesterSrc_ACK,
        DRALELOR_RESET,
        INIT_SRC_CAP,
        //For PowerSupply configuration:
        VBUS_OFF,
        VBUS_5V,
        VBUS_12V,
        VBUS_20V,
        Enable_EloadMod_CN1,
        Disable_EloadMod_CN1,
        Enable_EloadMod_CN2,
        Disable_EloadMod_CN2,
        Enable_VDM,
        Disable_VDM,
        Enable_Ra,
        Enable_Ra_CC1,
        Disable_Ra,
        Enable_GoodCRC,
        Disable_GoodCRC,
        Disable_Accept_Hardreset_Recover,
        Enable_Accept_Hardreset,
        Disble_Accept_No_Hardreset_Recover,
        Enable_GoodCRC_Request,
        Disable_GoodCRC_Request,
        Init_Configuration,
        Clear_Config,
        Disable_Tester_GetSinkCap,
        //Bypass rpRd with relays
        Disable_Request,
        Disable_PR_Swap_PS_Ready,
        //FPGA start flash writing and readback test
        Start_FPGA_Flash,
        Stop_FPGA_Flash,
        Select_1K,
        Select_8K,

        //########Macros for capture manager
        PacketCapture_Enable,
        PacketCapture_Disable,
        PacketCapture_Enable_CLEAR,
        PacketCapture_Disable_CLEAR,
        //########Phy Idle BIST macros
        Phy_Idle_BIST,
        BUSIDLE_Test_Start,
        BUSIDLE_Test_Stop,
        VDM_DiscovIdAck_Only_SOP,
        VDM_DiscovIdAck_All_SOP,
        Enable_AutoRetryMessage,
        Enable_SoftReset_FromDUT,
        Disble_SoftReset_FromDUT,
        //BFR Fx3 USB rx glitch fix
        Fx3_Enable_AutoRetry,
        Fx3_Disable_AutoRetry,
        Noise_Board_IDN,
        Streamer_Start,
        Streamer_Stop,
        //soft reset
        SoftReset_With_PDC,
        SoftReset_Without_PDC,

        //*******************TRY.Src feature******//
        Unattached_Accessory,
        Try_SRC,
        //****end TRY.Src feature************//

        //****Simulate Cable detach and grounding pin***//
        SimulateDetach_CC1_CC2,
        RA_CC1,
        RA_CC2,
        RA_CC1_CC2,
        //Grounding pin auto select feature//
        RA_AutoSelect_CC_Line,
        RA_1_2_K,

        Send_PR_Swap_Request,
        Send_VCONN_Swap_Config,
        Send_VCONN_Swap_Request,
        Send_DR_Swap_Config,
        Send_DR_Swap_Request,

        //BFR for GoodCRC or Softreset recovery issue
        GoodCRC_Softreset_Recover,
        Clear_Softreset_Config,

        //BFR for recovery issue, PDC does not reassert after softreset
        FW_FPGA_FullReset,
        FW_FullReset,
        Access_SD_Card,
        Disable_SD_Card,

        DisableEload,
        Enable_VCONN_CC2,
        Enable_VCONN_CC1,
        Disable_VCONN_BOTH,
        ADCConfig,
        HSADC_CC1,
        HSADC_CC2,
        HSADC_DMA_PORT1,
        HSADC_DMA_PORT2,
        HSADC_CC1_Port2,
        HSADC_CC2_Port2,
        HSADC_AutoContol,
        FW_FPGA_FullReset_PortB,
        V_OPEN_CC1,
        V_OPEN_CC2,
        V_OPEN_BOTH,
        /// <summary>
        /// With all values implicit, NONE is both the last member and the highest value, one above
        /// V_OPEN_BOTH.
        /// </summary>
        NONE,
    };

    /// <summary>
    /// Values run implicitly from FSM_State_NA at 0, so FSM_State_CABLETEST is 12. Several names
    /// also appear in MsgType, such as Not_Supported and EPR_KeepAlive, but they carry different
    /// numbers. An int taken from one of these two types does not mean the same member in the
    /// other.
    /// </summary>
    [Serializable]
    public enum MsgTypeSec
    {
        FSM_State_NA = 0,
        FSM_State_Disabled,
        FSM_State_ErrorRecovery,
        FSM_State_Unattached_SNK,
        FSM_State_AttachWait_SNK,
        FSM_State_Attached_SNK,
        FSM_State_Try_SNK,
        FSM_State_Unattached_SRC,
        FSM_State_AttachWait_SRC,
        FSM_State_Attached_SRC,
        FSM_State_Try_SRC,
        FSM_State_AudioAccessory,
        FSM_State_CABLETEST,
        /// <summary>
        /// Pinning this member at 14 leaves 13 unnamed, and every later implicit member counts on
        /// from 14. That makes FSM_State_VConn_Powered_Acc 25 and BIST_CM2_Request 26.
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
        BIST_CM2_Request,
        BIST_CM2_Response,
        VDM_ID_INIT,
        VDM_ID_RESPONSE,
        VDM_SVID_INIT,
        VDM_SVID_RESPONSE,

        GRP_CMD_DPDN_ASSER,
        GRP_CMD_ELOAD,
        FSM_State_Change,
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
        /// <summary>
        /// The nine Start_Iteration members are consecutive, so Start_Iteration_1 plus n minus 1
        /// gives iteration n. This holds only while nothing is inserted between them.
        /// </summary>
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
        /// <summary>
        /// These member names contain the non-ASCII characters Ω and µ, so references to them need
        /// those characters rather than ASCII lookalikes.
        /// </summary>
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
        // Signal send at the time start/stop of traffic for PDMC test, helps in PD Stack identification
        PDMTC_St,
        PDMTC_Sp,
        // Signal send at the time of iteration of traffic for PDMC test, current controller is dependent on this signal for sending the traffic
        PDMTCIteration,

        HSCapON,
        HSCapOFF,
        // PD Spec 3.2 Items
        BISTCnt,
        BISTGCCnt,

        //Swing 20vppn, noise trigger
        NoiseGrp_1_SRC,
        NoiseGrp_2,
        NoiseGrp_3,
        NoiseGrp_1_SNK,

        //Vconn Group command
        Vconn_Cab_Min,
        Vconn_Cab_Mid,
        Vconn_Cab_Max,
        Vconn_VPD_Min,
        Vconn_VPD_Mid,
        Vconn_VPD_Max,

        TestProc_St,
        TestProc_Sp,

        NoiseGrp_1_Cable,
        NoiseGrp_2_Cable,
        NoiseGrp_3_Cable,

        //PD Noise Test BusidleNoise trigger
        BusIdleNoise,
        AlternateZerosOnes,
        ContinuousZeros,

        //Used in CheckUSB20OperationalSpeedSource
        Act_CC1,
        Act_CC2,

        /// <summary>
        /// Only some members in this group carry the Non-Interruptible label. Enter_Acknowledged,
        /// Enter_Succeeded, EPR_Source_Capabilities, EPR_Sink_Capabilities and EPR_KeepAlive_Ack
        /// have none, so a reflection lookup of the attribute returns null for them.
        /// </summary>
        [Description("Non-Interruptible")]
        Enter,
        Enter_Acknowledged,
        Enter_Succeeded,
        [Description("Non-Interruptible")]
        Enter_Failed,
        [Description("Non-Interruptible")]
        Exit,
        [Description("Non-Interruptible")]
        EPR_Get_Source_Cap,
        EPR_Source_Capabilities,
        [Description("Non-Interruptible")]
        EPR_Get_Sink_Cap,
        EPR_Sink_Capabilities,
        [Description("Non-Interruptible")]
        EPR_KeepAlive,
        EPR_KeepAlive_Ack,
        Not_Supported,
        Test_CheckID,

        /// <summary>
        /// NONE is the last and highest value of this type.
        /// </summary>
        NONE
    };

    /// <summary>
    /// Counting from GoodCRC at 0, Reserved is 21 and Not_Supported is 22. Descriptions fall into
    /// three cases: "Interruptible" (Ping, VendorDefined and others), "Non-Interruptible", and no
    /// attribute at all (GoodCRC, Accept, PS_RDY, Wait, SinkCap and more). Any classification read
    /// from Description has to handle the missing case.
    /// </summary>
    [Serializable]
    public enum MsgType
    {
        GoodCRC = 0,
        GotoMin,
        Accept,
        Reject,
        [Description("Interruptible")]
        Ping,
        PS_RDY,
        [Description("Non-Interruptible")]
        Get_Source_Cap,
        [Description("Non-Interruptible")]
        Get_Sink_Cap,
        [Description("Non-Interruptible")]
        DR_Swap,
        [Description("Non-Interruptible")]
        PR_Swap,
        [Description("Non-Interruptible")]
        VCONN_Swap,
        Wait,
        [Description("Non-Interruptible")]
        SoftReset,
        [Description("Non-Interruptible")]
        SourceCap,
        [Description("Non-Interruptible")]
        Request,
        [Description("Non-Interruptible")]
        BIST,
        SinkCap,
        [Description("Interruptible")]
        VendorDefined,
        [Description("Non-Interruptible")]
        Hard_Reset,
        [Description("Non-Interruptible")]
        Cable_Reset,
        Sink_TX,
        [Description("Non-Interruptible")]
        Reserved,
        // PD3.0 MESSAGES order is based on Goodcrc broadcast message
        Not_Supported,
        [Description("Non-Interruptible")]
        Get_SourceCap_Extended,
        [Description("Non-Interruptible")]
        Get_Status,
        [Description("Non-Interruptible")]
        FR_Swap,
        [Description("Non-Interruptible")]
        Get_PPS_Status,
        [Description("Non-Interruptible")]
        Get_Country_Codes,
        [Description("Non-Interruptible")]
        Get_Sink_Cap_Ext,
        Battery_Status,
        [Description("Non-Interruptible")]
        Alert,
        [Description("Interruptible")]
        Get_Country_Info,
        Source_Cap_Extended,
        Status,
        [Description("Non-Interruptible")]
        Get_Battery_Cap,
        [Description("Non-Interruptible")]
        Get_Battery_Status,
        Battery_Capabilities,
        [Description("Non-Interruptible")]
        Get_Manufacturer_Info,
        Manufacturer_Info,
        [Description("Interruptible")]
        Security_Request,
        Security_Response,
        [Description("Interruptible")]
        Firmware_Update_Request,
        Firmware_Update_Response,
        PPS_Status,
        Country_Codes,
        Country_Info,
        PPS_Auto_Request,
        Attach,
        Detach,
        Accept_After_SoftReset,
        Alert_Resp,
        Sink_Cap_Extended,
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
        VBUS_DROP_TRIGGER,
        FSM_State_Transition,
        Unknown,
        Ra_Detected_Disabled,
        Rp_Detected_Disabled,
        Rd_Detected_Disabled,
        Ra_Removed,
        Assertion_Test_Sequence,
        Test_Execution_State,
        BC_1_2_Assertion,
        NATIVE_AUX,
        I2C_TRANSACTION,
        Enter_USB,
        Get_Revision,
        Revision,
        Get_Source_Info,     // Not supported msg type in FX3 FW.
        [Description("Non-Interruptible")]
        EPR_Request,
        [Description("Non-Interruptible")]
        EPR_Mode,
        [Description("Non-Interruptible")]
        EPR_KeepAlive,
        EPR_KeepAlive_Ack,
        [Description("Non-Interruptible")]
        EPR_Source_Capabilities,
        Source_Info,       // Not supported msg type in FX3 FW.
        [Description("Non-Interruptible")]
        Extended_Control,
        [Description("Non-Interruptible")]
        EPR_Sink_Caps,
        Vendor_Defined_Extended,
        Data_Reset_Complete,
        Change,
        Miscellaneous,
        AUX,
        SBU,
        EDID,
        HPD_Asserted,
        HPD_Removed,

        /// <summary>
        /// NONE is the last and highest value of this type.
        /// </summary>
        NONE,
    };

    /// <summary>
    /// CommonCheckSt is 0 and CommonCheckSp is 14, so the 13 check members between them take 1
    /// through 13.
    /// </summary>
    [Serializable]
    public enum CommonValTypeEn
    {
        CommonCheckSt = 0,

        /// <summary>
        /// For the check members the number in the Description matches the value:
        /// "COMMON.Check.PD.1" is on 1 and "COMMON.Check.PD.13" is on 13.
        /// </summary>
        [Description("COMMON.Check.PD.1")]
        Common_Check_PD_1_Check_Preamble,
        [Description("COMMON.Check.PD.2")]
        Common_Check_PD_2_Check_Message_Header,
        [Description("COMMON.Check.PD.3")]
        Common_Check_PD_3_Check_GoodCRC,
        [Description("COMMON.Check.PD.4")]
        Common_Check_PD_4_Check_Atomic_Message_Sequence,
        [Description("COMMON.Check.PD.5")]
        Common_Check_PD_5_Check_Unexpected_Messages_And_Signals,
        [Description("COMMON.Check.PD.6")]
        Common_Check_PD_6_Control_Message,
        [Description("COMMON.Check.PD.7")]
        Common_Check_PD_7_Source_Capability_Message,
        [Description("COMMON.Check.PD.8")]
        Common_Check_PD_8_Request_Message,
        [Description("COMMON.Check.PD.9")]
        Common_Check_PD_9_Structured_VDM,
        [Description("COMMON.Check.PD.10")]
        Common_Check_PD_10_Extended_Message_Header,
        [Description("COMMON.Check.PD.11")]
        Common_Check_PD_11_Source_Capability_Extended_Message,
        [Description("COMMON.Check.PD.12")]
        Common_Check_PD_12_Check_Sink_Capabilities,
        [Description("COMMON.Check.PD.13")]
        Common_Check_PD_13_Check_Correct_Use_of_Rp,

        CommonCheckSp,
        /// <summary>
        /// CommonProcSt is 15, so the procedure members start at 16. For PD.1 through PD.13 the
        /// Description number n sits on value 15 + n; for example,
        /// COMMON_PROC_PD_12_UUT_Sent_DR_Swap is 27 and Common_Proc_PD3_1_Sink_Start_AMS is 28.
        /// CommonProcSp follows as 29.
        /// </summary>
        CommonProcSt,

        //Common.Proc
        [Description("COMMON.PROC.PD.1")]
        COMMON_PROC_PD_1_Tester_Sends_GoodCRC,
        [Description("COMMON.PROC.PD.2")]
        COMMON_PROC_PD_2_UUT_Sent_Get_Source_Cap,
        [Description("COMMON.PROC.PD.3")]
        COMMON_PROC_PD_3_UUT_Sent_Get_Sink_Cap,
        [Description("COMMON.PROC.PD.4")]
        COMMON_PROC_PD_4_UUT_Sent_Ping,
        [Description("COMMON.PROC.PD.5")]
        COMMON_PROC_PD_5_UUT_Sent_PR_Swap,
        [Description("COMMON.PROC.PD.6")]
        COMMON_PROC_PD_6_UUT_Sent_VCONN_Swap,
        [Description("COMMON.PROC.PD.7")]
        COMMON_PROC_PD_7_UUT_Sent_Discover_Identity_Request,
        [Description("COMMON.PROC.PD.8")]
        COMMON_PROC_PD_8_UUT_Sent_Discover_SVIDs_Request,
        [Description("COMMON.PROC.PD.9")]
        COMMON_PROC_PD_9_UUT_Sent_Attention,
        [Description("COMMON.PROC.PD.10")]
        COMMON_PROC_PD_10_UUT_Sent_Request,
        [Description("COMMON.PROC.PD.11")]
        COMMON_PROC_PD_11_UUT_Sent_Source_Capabilities,
        [Description("COMMON.PROC.PD.12")]
        COMMON_PROC_PD_12_UUT_Sent_DR_Swap,
        [Description("COMMON.PROC.PD.13")]
        Common_Proc_PD3_1_Sink_Start_AMS,
        CommonProcSp,

        /// <summary>
        /// Because this member is declared after CommonProcSp, its value is 30, and NONE ends the
        /// type at 31.
        /// </summary>
        [Description("COMMON.PROC.PD.14")]
        COMMON_PROC_PD_13_UUT_Sent_EPR_Source_Capabilities,

        NONE
    }

    /// <summary>
    /// Each description prefix equals the member's value, 0 through 3, and NONE follows as 4.
    /// </summary>
    public enum ConnectorType
    {
        [Description("0:Type-A")]
        TYPE_A = 0,
        [Description("1:Type-B")]
        TYPE_B,
        [Description("2:Type-C")]
        TYPE_C,
        [Description("3:Micro A/B")]
        MicroA_B,
        //Max Value
        NONE
    };

    //Baseline Calibration Cable types
    public enum IrDropCableTypes
    {
        Cable = 0,
        ExtensionBoard,
        BothCableExtBoard,
    };
    //Types of IrDrop Board Locations
    public enum IrDropCableLocation
    {
        Default = 0,    //Default when UsbcCableLoss is not used or raw measurement are not required.
        /// <summary>
        /// Loc_1 through Loc_4 take 1 through 4, so each Loc_n has the value n, while 0 stays with
        /// Default.
        /// </summary>
        Loc_1,
        Loc_2,
        Loc_3,
        Loc_4,
    };

    /// <summary>
    /// All values are implicit from CC_Mode at 0, so Disable is 5 and Others is 6. A
    /// zero-initialised field reads as CC_Mode, not Disable.
    /// </summary>
    public enum EloadMode
    {
        CC_Mode,
        CP_Mode,
        CR_Mode,
        CV_Mode,
        CR_Mode2,
        Disable,
        Others,
    };

    /// <summary>
    /// VBUS is 1 and VCONN is 2. Nothing has 0, so the default value of this type names neither
    /// channel.
    /// </summary>
    [Serializable]
    public enum EloadChannel
    {
        VBUS = 1,
        VCONN = 2,
    };

    /// <summary>
    /// Each description prefix equals the member's value, 0 through 3. The _SOP variant below
    /// starts at Reserved = 1 and has no member for 0, whereas ConnectorTypeVDM names 0. The three
    /// types share values 1 to 3 but are distinct, so converting between them needs an explicit
    /// cast.
    /// </summary>
    public enum IDHeaderConnetorType
    {
        [Description("0:Cable")]
        Cable = 0,
        [Description("1:Reserved")]
        Reserved = 1,
        [Description("2:USB Type-C Receptacle")]
        USB_Type_C_Receptacle = 2,
        [Description("3:USB Type-C Plug")]
        USB_Type_C_Plug = 3,
    };

    public enum IDHeaderConnetorType_SOP
    {
        [Description("Reserved")]
        Reserved = 1,
        [Description("2:USB Type-C Receptacle")]
        USB_Type_C_Receptacle = 2,
        [Description("3:USB Type-C Plug")]
        USB_Type_C_Plug = 3,
    };

    public enum ConnectorTypeVDM
    {
        Reserved_For_LegacySystem = 0,
        Reserved = 1,
        USB_Type_C_Receptacle = 2,
        USB_Type_C_Plug = 3,
    };

    /// <summary>
    /// Each description prefix equals the member's value, from 0 for _20_V to 3 for _50_V. NONE
    /// follows as 4.
    /// </summary>
    public enum Max_VBUS_Vlt_VDM_V2
    {
        [Description("0: 20V")]
        _20_V = 0,
        [Description("1:30V (deprecated)")]
        _30_V = 1,
        [Description("2:40V (deprecated)")]
        _40_V = 2,
        [Description("3:50V")]
        _50_V = 3,
        NONE
    };

    /// <summary>
    /// CN_1 is 0 and CN_2 is 1, so each value is one less than the number in the name. NONE is 2.
    /// </summary>
    public enum EloadCN
    {
        [Description("0:CN-1")]
        CN_1 = 0,
        [Description("1:CN-2")]
        CN_2 = 1,
        //Max Value
        NONE
    };

    /// <summary>
    /// This type and EmulateCableOn both give CC1 the value 0 and CC2 the value 1, but only this
    /// one has NONE (2). Converting between them needs a cast, and NONE cast to EmulateCableOn
    /// yields an unnamed value.
    /// </summary>
    public enum Emulation_CCLine
    {
        [Description("0:CC1")]
        CC1 = 0,
        [Description("1:CC2")]
        CC2 = 1,
        //Max Value
        NONE
    };

    public enum EmulateCableOn
    {
        CC1 = 0,
        CC2 = 1,
    };

    /// <summary>
    /// EprModeEnter is 0, EprModeExit is 1 and NONE is 2, so a zero-initialised field reads as
    /// EprModeEnter rather than NONE.
    /// </summary>
    public enum EPR_Contract_Status
    {
        EprModeEnter,
        EprModeExit,
        NONE
    };
}
