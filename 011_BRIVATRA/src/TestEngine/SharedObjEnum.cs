/*
 * Declares the enumerations shared by the test engine: channel operations, connector and cable
 * descriptors, report fields, common check and procedure identifiers with their error codes,
 * controller configuration commands, BIST types and API results, with no logic of their own. Many
 * attach a Description attribute whose text begins with the member's numeric value and a colon,
 * such as "2:Type-C" on TYPE_C. That text stays correct only while the member keeps that value.
 * Several enums end with a NONE or NOT_SET member that carries no Description, and a few define
 * alias names that share one value.
 */
using System;
using System.ComponentModel;
using AppFrameWork;

namespace SelvaDex
{
    /// <summary>
    /// Every value is set explicitly and in sequence from 0x00 to 0x11, so reordering or inserting
    /// members does not change the codes already in use; Unknown holds the highest code.
    /// </summary>
    [Serializable]
    public enum ChanelOpermsg
    {
        _0_6Volts = 0x00,
        _3_3Volts = 0x01,
        Float = 0x02,
        Pulse_Start = 0x03,
        Pulse_Stop = 0x04,
        Short = 0x05,
        Remove_short = 0x06,
        Resistance_applied = 0x07,
        Resistance_removed = 0x08,
        Switch_control = 0x09,
        Disconnect_DpDn = 0x0A,
        Pulse_start_30ms = 0x0B,
        Pulse_stop_30ms = 0x0C,
        Pulse_start_20ms = 0x0D,
        Pulse_stop_20ms = 0x0E,
        Vbus_Collapse = 0x0F,
        Load_Point_B = 0x10,
        Unknown = 0x11
    };

    /// <summary>
    /// D_Plus and D_Minus are 0 and 1, and Unknown is 2, so a zero-initialised value reads as
    /// D_Plus rather than Unknown.
    /// </summary>
    [Serializable]
    public enum Datachannelmsg
    {
        D_Plus = 0x00,
        D_Minus = 0x01,
        Unknown = 0x02
    };

    /// <summary>
    /// The values are separate powers of two, so they can be joined with a bitwise OR, for example
    /// PortA_VBUS | PortB_VBUS = 0x05. The enum has no Flags attribute, so ToString on such a
    /// joined value prints the number 5, not the member names, and no member has the value 0.
    /// </summary>
    public enum C2EloadInd
    {
        PortA_VBUS = 0x01,
        PortA_VCONN = 0x02,
        PortB_VBUS = 0x04,
        PortB_VCONN = 0x08
    };

    /// <summary>
    /// The first four members take implicit values 0 to 3, which match the numbers at the start of
    /// their Description texts. Inserting a member before MicroA_B would move it to 4 and make it
    /// equal to NONE.
    /// </summary>
    public enum ConnectorType
    {
        [Description("0:Type-A")]
        TYPE_A,
        [Description("1:Type-B")]
        TYPE_B,
        [Description("2:Type-C")]
        TYPE_C,
        [Description("3:Micro A/B")]
        MicroA_B,
        /// <summary>
        /// Pinned to 4 and given no Description, so it is kept apart from the four described
        /// connector codes.
        /// </summary>
        NONE = 4
    };

    public enum Cable_VBUS_Current
    {
         [Description("1:3A")]
        THREE_AMP = 0x01,
        [Description("2:5A")]
        FIVE_AMP = 0x02,

        /// <summary>
        /// Declared last but equal to 0, so an uninitialised field of this type reads as NONE
        /// rather than THREE_AMP.
        /// </summary>
        NONE = 0x00
    };

    /// <summary>
    /// Only the first member is set to 0; each later value is implicit, one above the one before,
    /// which keeps the Description prefixes in step.
    /// </summary>
    public enum ActiveCablePhysicalConnection
    {
        [Description("0:Copper")] Copper = 0,   //0 Copper
        [Description("1:Optical")] Optical,     //1 Optical
    }

    public enum ActiveCableU3U0TransMode
    {
        [Description("0:U3 to U0 direct")] direct = 0,
        [Description("1:U3 to U0 through U3S")] through_U3S,
    }

    public enum ActiveCableActiveElement
    {
        [Description("0:Active Re-driver")] Active_Re_driver = 0,   //0 Re-driver
        [Description("1:Active Re-timer")] Active_Re_timer,              //1 Re-timer
    }

    /// <summary>
    /// Seven members, 0 to 6, ordered from highest to lowest idle power, so a larger value means a
    /// lower power band; for example _05_1 is 3 and matches "3:0.5-1mW".
    /// </summary>
    public enum ActiveCableU3CLdPower
    {
        [Description("0:>10mW")] _greaterThan_10 = 0,
        [Description("1:5-10mW")] _5_10,
        [Description("2:1-5mW")] _1_5,
        [Description("3:0.5-1mW")] _05_1,
        [Description("4:0.2-0.5mW")] _02_05,
        [Description("5:50-200μW")] _50_200,
        [Description("6:<50μW")] _lessThan_50,
    }


    public enum ActiveCableUSB
    {
        [Description("0:Gen1")] Gen_1 = 0,  //0  Gen 1
        [Description("1:Gen2 or higher")] Gen_2,     //1 Gen 2 or higher
    }

    public enum ActiveCableUSBLanes
    {
        [Description("0:One_lane")] One_lane = 0,  //0 One_lane
        [Description("1:Two_lane")] Two_lane,         //1 Two_lane
    }

    /// <summary>
    /// The described members run from 0 to 3, and NONE gets the implicit value 4 with no
    /// Description.
    /// </summary>
    public enum AMA_SS_Support
    {
        [Description("0:USB 2.0 only")]
        USB_2_0 = 0, //0 - USB 2.0 Only
        [Description("1:USB 3.2 Gen1")]
        USB_3_2_GEN_1, //1 - USB 3.2 SS Gen-1
        [Description("2:USB 3.2 Gen2")]
        USB_3_2_GEN_2, //2 - USB 3.2 SS Gen-2
        [Description("3:USB 2.0 Billboard Only")]
        USB_2_0_BILLBOARD_ONLY,
        NONE, // 4  - Not supported
    }

    /// <summary>
    /// The watt steps are not even (1, 1.5, 2, 3 and so on), so a value cannot be turned into watts
    /// by arithmetic; for example _1_5_W is 1 and _3_W is 3. NONE takes 7.
    /// </summary>
    public enum AMA_VCONN_POWER
    {
        [Description("0:1W")] _1_W = 0,  //0 -1 W
        [Description("1:1.5W")] _1_5_W,     //1 -1.5 W
        [Description("2:2W")] _2_W,     //2 -2 W
        [Description("3:3W")] _3_W,     //3 -3 W
        [Description("4:4W")] _4_W,     //4 -4 W
        [Description("5:5W")] _5_W,     //5 -5 W
        [Description("6:6W")] _6_W,     //6 -6 W
        NONE, // 7  - Not supported
    }

    /// <summary>
    /// USB_2_0 is pinned to 0 and the rest follow in order, so NONE is 3 and has no Description.
    /// </summary>
    public enum Cable_SS_Support
    {
        [Description("0: USB 2.0 only")]
        USB_2_0 = 0x00, //0 - USB 2.0 Only
        [Description("1:USB 3.1 Gen 1")]
        USB_3_1_GEN_1, //1 - USB 3.1 SS Gen-1
        [Description("2:USB 3.1 Gen 2")]
        USB_3_1_GEN_2, //2 - USB 3.1 SS Gen-2
        NONE, // 3  - Not supported
    }
    
    /// <summary>
    /// Discharging is an alias with the same value as DisCharging (1), so the two spellings compare
    /// equal, and turning the value 1 back into a name may give either spelling.
    /// </summary>
    public enum BatteryStatus { Charging, DisCharging, Idle, Discharging = DisCharging };

    public enum Build_Purpose
    {
        DebugMode,
        ReleaseMode,
        None
    }

    /// <summary>
    /// No values are given, so each member's value is its place in the list, from 0 to 7; adding a
    /// member anywhere but the end shifts every value after it.
    /// </summary>
    public enum CableType
    {
        BRIVATRA_SPL_CABLE,
        TYPE_C_CABLE,
        NO_CABLE,
        CAPTIVE_CABLE,
        BRIVATRA_SPL_Cable1,
        BRIVATRA_SPL_Cable2,
        USB_Type_C_Cable1,
        USB_Type_C_Cable2,
    };

    public enum Device_Max_USB2_Speed
    {
        [Description("0:Low Speed")] Low_Speed = 0, //0 - Low-Speed
        [Description("1:Full Speed")] Full_Speed,     //1 - Full-Speed
        [Description("2:High Speed")] High_Speed,             //2 - High-Speed
    }

    /// <summary>
    /// Values 0 to 3 rise with speed, matching the Description prefixes.
    /// </summary>
    public enum CableUSBHighestSpeed
    {
        [Description("0:USB 2 only")] USB_2 = 0, //0 - USB 2 only
        [Description("1:USB 3.2 Gen 1")] USB_3_2_Gen_1,     //1 - USB 3.2 Gen 1
        [Description("2:USB3.2/USB4 Gen2")] USB_3_2_USB_4_Gen_2,         //2 - USB 3.2/USB4 Gen 2
        [Description("3:USB4 Gen3")] USB_4_Gen_3,             //3 - USB4 Gen 3
    }

    /// <summary>
    /// NONE (0) is a described choice meaning no support, while NOT_SET (4) has no Description, so
    /// "not set" and "supports neither role" are different values.
    /// </summary>
    public enum BC_1_2_Support
    {
        [Description("0:None")] NONE = 0, //0 - None
        [Description("1:Portable Device")] PORTABLE_DEVICE, //1 - Portable Device
        [Description("2:Charging Port")] CHARGING_PORT, //2 - Charging Port
        [Description("3:Both")] BOTH, // 3 - Both
        NOT_SET // 4  - Not supported
    }

    /// <summary>
    /// BOTH is 2 and NONE takes the implicit value 3 with no Description.
    /// </summary>
    public enum BC_1_2_Charging_Port_Type
    {
        [Description("0:DCP")] DCP = 0, //0 - DCP
        [Description("1:CDP")] CDP, //1 - CDP
        [Description("2:Both")] BOTH, // 2 - DCP or CDP
        NONE // 3  - Not Supported
    }
    

    /// <summary>
    /// All four values are explicit, from 0 to 3, so their order in the list does not set them.
    /// </summary>
    public enum ConnectorTypeVDM
    {
        Reserved_For_LegacySystem = 0,
        Reserved = 1,
        USB_Type_C_Receptacle  = 2,
        USB_Type_C_Plug   = 3,    
    }

    /// <summary>
    /// Values are implicit from 0, so Source is the default and UNKNOWN is 5.
    /// </summary>
    [Serializable]
    public enum ControllerMode { Source, Sink, DRP,Type_C_Only_SRC, Type_C_Only_SNK,UNKNOWN };
    /// <summary>
    /// ONE is 1 and TWO is 2; CommPortA and PortA are aliases of ONE, and CommPortB and PortB of
    /// TWO, so ControllerPort.PortA == ControllerPort.ONE is true. No member has the value 0, so a
    /// default ControllerPort holds an unnamed value.
    /// </summary>
    [Serializable]
    public enum ControllerPort { ONE = 0X01, TWO = 0x02, CommPortA = ONE, PortA = ONE, CommPortB = TWO, PortB = TWO };
    public enum CertificationType
    {
        [Description("0:EndProduct")] EndProd = 0,
        [Description("1:Reference Platform")] ReferencePlatform,
        [Description("2:Silicon")] Silicon
    }

    /// <summary>
    /// Explicit values 0 to 9, so each report field keeps its number even if the list is reordered.
    /// </summary>
    public enum CommonReportEnums
    {
        Date_and_Time = 0,
        BRIVATRA_USB_PD_Software_Version = 1,
        BRIVATRA_USB_PD_Firmware_Version = 2,
        BRIVATRA_USB_PD_C2_Serial_No = 3,
        PD_Port_Type = 4,
        Test_Engineer = 5,
        Vendor_Name = 6,
        PD_Specification_Revision = 7,
        Five_Port_Enabled = 8,
        VIF_File_Name = 9,
    }

    /// <summary>
    /// Values are implicit, so CommonCheckSt = 0 and the checks PD.1 to PD.13 get 1 to 13, which
    /// puts CommonCheckSp at 14. The EPR checks PD.14 to PD.17 therefore get 15 to 18, above that
    /// marker. The Description number is not the enum value: "COMMON.PROC.PD.1" sits on a member
    /// whose value is 20.
    /// </summary>
    [Serializable]
    public enum CommonValTypeEn
    {
        /// <summary>
        /// A marker member with no Description; the same holds for CommonCheckSp, CommonProcSt and
        /// CommonProcSp.
        /// </summary>
        CommonCheckSt,
        [Description("COMMON.CHECK.PD.1")]
        Common_Check_PD_1_Check_Preamble,
        [Description("COMMON.CHECK.PD.2")]
        Common_Check_PD_2_Check_Message_Header,
        [Description("COMMON.CHECK.PD.3")]
        Common_Check_PD_3_Check_GoodCRC,
        [Description("COMMON.CHECK.PD.4")]
        Common_Check_PD_4_Check_Atomic_Message_Sequence,
        [Description("COMMON.CHECK.PD.5")]
        Common_Check_PD_5_Check_Unexpected_Messages_And_Signals,
        [Description("COMMON.CHECK.PD.6")]
        Common_Check_PD_6_Control_Message,
        [Description("COMMON.CHECK.PD.7")]
        Common_Check_PD_7_Source_Capability_Message,
        [Description("COMMON.CHECK.PD.8")]
        Common_Check_PD_8_Request_Message,
        [Description("COMMON.CHECK.PD.9")]
        Common_Check_PD_9_Structured_VDM,
        [Description("COMMON.CHECK.PD.10")]
        Common_Check_PD_10_Extended_Message_Header,
        [Description("COMMON.CHECK.PD.11")]
        Common_Check_PD_11_Source_Capability_Extended_Message,
        [Description("COMMON.CHECK.PD.12")]
        Common_Check_PD_12_Check_Sink_Capabilities,
        [Description("COMMON.CHECK.PD.13")]
        Common_Check_PD_13_Check_Correct_Use_of_Rp,
        /// <summary>
        /// Value 14; the four EPR check members that follow lie outside the 0 to 14 span.
        /// </summary>
        CommonCheckSp,
        [Description("COMMON.CHECK.PD.14")]
        Common_Check_PD_14_Check_EPR_Request_Message,
        [Description("COMMON.CHECK.PD.15")]
        Common_Check_PD_15_Check_EPR_Mode_Message,
        [Description("COMMON.CHECK.PD.16")]
        Common_Check_PD_16_Check_EPR_Source_Capabilities_Message,
        [Description("COMMON.CHECK.PD.17")]
        Common_Check_PD_17_Check_EPR_Sink_Capabilities_Message,
        /// <summary>
        /// Value 19, so COMMON_PROC_PD_1 to COMMON_PROC_PD_12 are 20 to 31 and COMMON_PROC_PD3_1 is
        /// 32.
        /// </summary>
        CommonProcSt,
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
        [Description("COMMON.PROC.PD3.1")]
        COMMON_PROC_PD3_1_Sink_Start_AMS,
        /// <summary>
        /// Value 33, so procedures PD.13 to PD.17 are 34 to 38 and NONE is 39.
        /// </summary>
        CommonProcSp,
        [Description("COMMON.PROC.PD.13")]
        COMMON_PROC_PD_13_UUT_Sent_EPR_Source_Capabilities,
        [Description("COMMON.PROC.PD.14")]
        Common_PROC_PD_14_UUT_Sent_EPR_Get_Source_Cap,
        [Description("COMMON.PROC.PD.15")]
        Common_PROC_PD_15_UUT_Sent_EPR_Request,
        [Description("COMMON.PROC.PD.16")]
        COMMON_PROC_PD_16_Tester_Sent_EPR_Mode_Enter,
        [Description("COMMON.PROC.PD.17")]
        COMMON_PROC_PD_17_Tester_Sent_Vconn_swap_message,
        NONE,
    }

    /// <summary>
    /// Values are implicit from 0, so a default value of this type is PreambleErr_1, not NONE.
    /// Counting the 90 members before it, NONE is 90, and inserting a member anywhere shifts every
    /// later value by one.
    /// </summary>
    [Serializable]
    public enum CommonCheck_PD_Error
    {
        PreambleErr_1,
        FirstMsg_2,
        OtherMsg_2,
        DataObj_2,
        MsgId_2,
        PwrRle_2,
        CabPlg_2,
        DatRle_2,
        GoodCRC_Missing_3,
        GoodCRC_Timing_Error_3,
        B15_Res_3,
        B11_9_MsgID_3,
        B8_PortPowerRole_3,
        B7_6_SpecRevision_3,
        B5_PortDataRole_3,
        B4_0_Msg_Type_3,
        DUT_GoodCRCMissing_3,
        DUT_Response_Missing_4,
        Incorrect_DUT_Response_Time_4,
        UnexpSR_5,
        UnexpHR_CR_5,
        UnexpGotoMin_5,
        UnexpPkt_5,
        DataObjFieldInHeader_6,
        ObtByteCountAfterHeader_6,
        CableComm_7,
        DataObj_7,
        FirstPDO_7,
        FixedPDO_7,
        PPSCheck_7,
        PwrRules_7,
        AllPDOCons_7,
        PDOSequence_7,
        FixVltChk_7,
        VarVltChk_7,
        BatVltChk_7,
        DataObjFldChkInHeader_8,
        B30_28_ObjPosition_8,
        B27_GiveBackFlag_8,
        B27_Reserved_8,
        B26_Capability_Mismatch,
        B25_USB_Comm_Cap_8,
        B24_No_USB_Sus_8,
        B23_Unchunked_Ext_Msgs_Sup_8,
        Reserved_8,
        B19_10_Op_Curr_8,
        B19_10_Op_Power_8,
        B9_0_Max_Op_Curr_8,
        B9_0_Min_Op_Curr_8,
        B9_0_Max_Op_Pow_8,
        B9_0_Min_Op_Pow_8,
        B_6_0_Op_Curr_8,
        B_19_9_Op_Vlt_8,
        SVID_Gen_9,
        SVID_Specific_9,
        VDM_Version_9,
        B12_11_Reserved_9,
        B10_8_Obj_Pos_9,
        B5_Res_9,
        B4_0_DM_Cmd_9,
        //Extended Message header
        B15_Chunked_0_10,
        B15_Chunked_1_10,
        Zero_Padding_10,
        B14_11_Chunk_Number_10,
        B9_Res_10, 
        B8_0_DataSize_10,

        PDOConsistency_10,
        //Source capabilities Extended Message header
        B0_1_LoadStep_11,
        B_Reserved_11,
        Touch_Temp_Field_11,
        B_0_1_Src_IP_Field_11,
        B_3_7_Src_IP_Field_11,
        BatterySlot_UN_11,
        BatterySlot_LN_11,
        PDP_SRC_11,
        SCEDB_PeakCurrent_11,

        AMSMissing,

        DataObj_12,
        FirstSnkPDO_12,
        VIFConsistencyCheck_12,
        PowerRules_12,
        PDOSeq_12,
        FixedPDO_12,
        VariablePDO_12,
        BatteryPDO_12,
        PPSPDO_12,
        SourceAMS_13,
        AMSEnd_13,
        SinkAMS_13,
        B31_28_ObjPosition_14,
        NONE
    }

    /// <summary>
    /// Only the first two members carry Description text. Before_ExplicitContract is 0, so an
    /// uninitialised field of this type reads as that error rather than NONE.
    /// </summary>
    [Serializable]
    public enum CommonProcedure_PD_Error
    {
    //Common procedure errors

        [Description("Initiatied before Initial Bring up")]
        Before_ExplicitContract,
        [Description("Initiatied in Non Interruptible AMS")]
        InNon_Interruptible_AMS,

        Tester_GC_Delay_1,
        Tester_Resp_Missing_1,

        SRC_ONLY_INIT_2,
        TstrResp_Src_2,
        TstrResp_Snk_2,
        TstrResp_SnkDRP_2,
        DUTReq_2,
              
        SNK_ONLY_INIT_3,
        SRC_DRP_3,
        SNK_3,
        Sink_Init_4,

        Req_PRS_SRC_5,
        Req_PRS_SNK_5,

        TstrVSResp_6,
        PSRTime_6,
        DUTVSResp_6,


        VDMInit_PD2Mode_7,
        VDMInit_PD3Mode_7,
        Att_Disc_SOP_7,
        VDM_Init_SOP_2_7,
        VDM_CMD_Ty_7,
        VDM_Cmd_7,

        TstrResp_SOP_1_7,
        TstrResp_SOP_7,

        VDMInitBefTesterResp_7,
        SOP_2_VDM_Init_7,
        DUT_Wait_tSenderResponseTimer_8,

        AttentionInit_PD2Mode_9,
        AttentionInit_PD3Mode_9,
        ModalOperationCheck_9,
        SOPCheck_9,
        VDM_CmdTyCheck_9,
        VDm_Cmd_Check_9,
        Request_WO_SourceCap_10,
        Request_Pwr_Role_Mismatch_10,
        TstrAccMissing_10,
        TstrPSRdyMissing_10,
        IsSPRMode_11,
        Src_Cap_SNK_DUT_11,
        No_Accept_PDC_11,
        No_PS_RDY_PDC_11,
        B30_28_ObjPosition_11,
        B27_GiveBackFlag_11,
        B26_Capability_Mismatch_11,
        B25_USB_Comm_Cap_11,
        B24_No_USB_Sus_11,
        B19_10_op_current_11,
        B9_0_MaxCurrent_11,
        EPRKeepAliveAck_11,
        EPRSupSrc_11,
        DR_Swap_DFP,
        DR_Swap_UFP,
        RpCheck_13,
        TstrIss,
        EPRSupSnk_14,
        TstrResp_Src_SnkDRP_14,
        Request_WO_SourceCap_15,

        NONE
    }
    
    /// <summary>
    /// Values are implicit in declaration order, so Sink is 0 and the default. Adding or removing a
    /// member renumbers everything after it.
    /// </summary>
    public enum ControllerConfigEnum
    {
        Sink ,
        Source ,
        DRP,
        Enable_VPD ,
        CableTester ,
        PHY_RESET ,
        CABLE_RESET ,
        HARD_RESET ,
        SOFT_RESET ,
        VBUS_CAPACITANCE_DEFAULT ,
        VBUS_CAPACITANCE_1MF ,
        VBUS_CAPACITANCE_10MF ,
        VBUS_CAPACITANCE_100MF ,

        SimulateDetach ,
        SimulateAttach ,
        SimulateCableDetach ,
        SimulateCableAttach ,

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

        Disable_Request,

        Disable_PR_Swap_PS_Ready,

        Start_FPGA_Flash,

        Stop_FPGA_Flash,
        
        Select_1K,

        Select_8K,

        PacketCapture_Enable,

        PacketCapture_Disable,

        PacketCapture_Enable_CLEAR,

        PacketCapture_Disable_CLEAR,

        Phy_Idle_BIST,

        BUSIDLE_Test_Start,
        
        BUSIDLE_Test_Stop,
        
        VDM_DiscovIdAck_Only_SOP,
 
        VDM_DiscovIdAck_All_SOP,

        Enable_AutoRetryMessage,

        Enable_SoftReset_FromDUT,

        Disble_SoftReset_FromDUT,

        Fx3_Enable_AutoRetry,
 
        Fx3_Disable_AutoRetry,

        Noise_Board_IDN,

        Streamer_Start,

        Streamer_Stop,

        SoftReset_With_PDC,

        SoftReset_Without_PDC,

        Unattached_Accessory,

        Try_SRC,

        SimulateDetach_CC1_CC2,

        RA_CC1,

        RA_CC2,

        RA_CC1_CC2,

        RA_AutoSelect_CC_Line,

        RA_1_2_K,

        Send_PR_Swap_Request,

        Send_VCONN_Swap_Config,

        Send_VCONN_Swap_Request,

        Send_DR_Swap_Config,

        Send_DR_Swap_Request,

        GoodCRC_Softreset_Recover,

        Clear_Softreset_Config,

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
        /// NONE is not last; each member declared after it gets a larger value.
        /// </summary>
        NONE,
        /// <summary>
        /// The first of the members placed after NONE, so its value is one above NONE's.
        /// </summary>
        ADC_RATE_CONFIG_16MS,
        ADC_RATE_CONFIG_32MS,
        AUTO_CRC_HW_DISABLE_FAST_MODE,
        AUTO_CRC_HW_DISABLE_FAST_MODE_SIDEBAND,
        AUTO_CRC_HW_DISABLE_REDAH,
        AUTO_CRC_HW_DISABLE_REDAH_SIDEBAND,
        AUTONETGOTIATE_ONLY,
        BIST_CARRIER_MODE2,
        BMC_Mask_VBUS_3V_present,
        BMC_Mask_VBUS_DROP,
        BMC_Mask_VBus_LDO_drop_detect,
        BMC_Rx_DIS,
        BMC_Rx_EN,
        BMC_Send_Data_316_78,
        BMC_Send_Data_416_25,
        BMC_WAIT_312_500,
        BMC_WAIT_3479,
        CABLE_RESET_VBUS_0,
        CABLE_RESET_VBUS_1,
        COMM_MODE_3,
        COMM_MODE_4,
        COMM_MODE_5,
        COMM_MODE_5_ALT,
        COMM_MODE_6,
        COMM_MODE_7,
        CONFIG_CABLE_TESTER,
        CONFIG_CONTROLER_TERM_ON,
        CONFIG_CURRENT_5P1_ON,
        CONFIG_DEBUG_ON,
        CONFIG_INITIATE,
        CONFIG_MODE_ATTACHED_SNK,
        CONFIG_MODE_CABLETESTER,
        CPU_ANALOG_ADC_5P5,
        CPU_ANALOG_ON_RESET_GPIO_Reset,
        CPU_ANALOG_ON_RESET_GPIO_SetHigh,
        CPU_ANALOG_ON_RESET_GPIO_SetLow,
        CPU_ANALOG_ON_RESET_GPIO_UnReset,
        DISABLE_CONFIGURATION,
        EMARKER_DISABLE,
        EMARKER_ENABLE,
        ERP2p0_TX_DIS,
        ERR_REC_HARD_RESET_REQUEST,
        ERR_REC_NONE_ESTOP,
        ETHERNET_DEGRADE,
        Expert_Mode_ERP1p0_16,
        GEN2_PHY_12V_CAP_VAL,
        GEN2_PHY_9V_CAP_VAL,
        GEN2_PHY_CAP_VAL_DEFAULT,
        GENERAL_RESET,
        HARDRESET_AUTONETGOTIATE,
        HIGH_SPEED,
        HPD_Extend_Mask_En,
        HRESET_REPETITION_1_TIME,
        HRESET_REPETITION_2_TIME,
        HRESET_REPETITION_3_TIME,
        HRESET_REPETITION_DISABLE,
        I2C_DEGRADE,
        I2C_DEGRADE_DISABLE,
        LOW_SPEED,
        Manual_Psource_OCP,
        ModeIntegrationTest2,
        ModeIntegrationTest3,
        Normal_CC,
        Normal_VCONN,
        PHY_DATA_VERIFICATION_16_01,
        PHY_DATA_VERIFICATION_20_4,
        PHY_DATA_VERIFICATION_DIS,
        PPS_TIMER_10ms,
        PPS_TIMER_125ms,
        PPS_TIMER_135ms,
        PPS_TIMER_145ms,
        PPS_TIMER_150ms,
        PPS_TIMER_30ms,
        PPS_TIMER_90ms,
        PPS_TIMER_DEFAULT,
        RESER_TESTER_EOP,
        RX1P8_CHANGE,
        SEND_HARD_RESET_IN_FAULT_0,
        SEND_HARD_RESET_IN_FAULT_1,
        SEND_RESET_0,
        SEND_RESET_1,
        TEST_DATA_OBJECT_01100,
        TEST1_ACTIVATION_CAPMEAS,
        TEST1_DEACTIVATION_CAPMEAS,
        TEST3_ACTIVATION_CAPMEAS,
        TEST3_DEACTIVATION_CAPMEAS,
        TESTER_CABLERESET_NO,
        TESTER_GCRCSENT_DIS,
        TESTER_GCRCSENT_EN,
        TESTER_RESPONSE_ALL,
        TESTER_RESPONSE_ALL_BYPASS_HR_R_X,
        TESTER_RESPONSE_ALL_PDC_PSR,
        TESTER_RESPONSE_CLEAR_HARD_RESET,
        TESTER_RESPONSE_NONE,
        TESTER_RESPONSE_NONE_NO_PSR,
        TESTER_RESPONSE_NONE_NO_SR,
        TESTER_RESPONSE_NONE_PDC_PSR,
        TESTER_RESPONSE_NONE_PDC_PSR_BYPASS_HR,
        TESTER_RESPONSE_NONE_R_X,
        TESTER_TYPE_C_1_5_ENABLE,
        TesterPortRole_Source,
        TRAFFIC_GEN_ACTIVE_HIGH_CC1,
        TRAFFIC_GEN_ACTIVE_HIGH_CC2,
        TRAFFIC_GEN_ACTIVE_LOW_CC1,
        TRAFFIC_GEN_ACTIVE_LOW_CC2,
        TRANSMIT_A2_PACKET,
        TRANSMIT_A3_PACKET,
        TX_INV_POLARITY_HIGH,
        TX_INV_POLARITY_LOW,
        USB_HID,
        USB_I2C,
        USBCOMMCONTROL_BMC5_CLK,
        USBCOMMCONTROL_CLK_DEFAULT,
        USBCOMMCONTROL_CLK_SELECTION,
        USBPD_VBUS_CTRL_12V,
        USBPD_VBUS_CTRL_5V,
        USBPD_VBUS_CTRL_8P5V,
        USBPD_VBUS_CTRL_Down,
        USBPD_VBUS_CTRL_Up,
        USBPDPHY_ENABLE,
        VBUS_12V_Config,
        VBUS_20V_Config,
        VBUS_5V_Config,
        VBUS_CTRL_15V,
        VBUS_CTRL_20V,
        VBUS_CTRL_Down,
        VBUS_CTRL_Down_pion_values,
        VBUS_CTRL_Up,
        VDM_MODE_ALL_RESPONSE_ENABLE,
        VDM_RESP_Alter_port_mode_asbled_NAK,
    };

    /// <summary>
    /// Aliases share a value without using up a new one: BIST_Carrier_Mode2 is 5,
    /// BIST_Carrier_Mode_2 is also 5, and BIST_Carrier_Mode3 then takes 6.
    /// </summary>
    public enum BIST_TYPE
    {
        BIST_Receive_Mode = 0x00,
        BIST_Transmit_Mode,
        Returned_BIST_Counter,
        BIST_Carrier_Mode0,
        BIST_Carrier_Mode1,
        BIST_Carrier_Mode2,
        BIST_Carrier_Mode_2 = BIST_Carrier_Mode2,
        BIST_Carrier_Mode3,
        BIST_Eye_Pattern,
        BIST_Test_Data,
        BIST_Shared_Test_Entry,
        /// <summary>
        /// An alias of BIST_Shared_Test_Entry (9), so BIST_Shared_Test_Exit is 10, Reserved is 11
        /// and BIST_TYPE_NONE is 12.
        /// </summary>
        BIST_Shared_Test_Mode_Entry = BIST_Shared_Test_Entry,
        BIST_Shared_Test_Exit,
        Reserved,
        BIST_TYPE_NONE,
    }

    /// <summary>
    /// Connection_Success is 0, so a default value means success, and the named errors take 1 to 6.
    /// </summary>
    [Serializable]
    public enum C2APIError
    {
        Connection_Success = 0,
        Controller_Connection_Error,
        Error_in_Reading_Calibration_Data,
        Error_In_QC3_Mode,
        Over_Current_Error,
        Invalid_GroupCommandInfo,
        Error_Rp_Setting,
        /// <summary>
        /// Pinned to 100, leaving 7 to 99 unnamed, so new errors added above it keep their small
        /// numbers and this code does not move.
        /// </summary>
        Unknown_Error = 100

    };

    public enum ChunkEnum
    {
        /// <summary>
        /// UnChunked is 0 and the default, described as "0:NO"; Chunked is 1, described as "1:YES".
        /// </summary>
        [Description("0:NO")] UnChunked = 0,
        [Description("1:YES")] Chunked,
    };

    /// <summary>
    /// NONE is set to 0 and the rest count up from it, so SoftReset is 22.
    /// </summary>
    public enum CommandSubType
    {
        NONE = 0,
        PREAMBLE,
        SOP,
        SOP1,
        SOP2,
        HEADER,
        PAYLOAD,
        CRC,
        EOP,
        CONTROL,
        GoodCRC,
        GotoMin,
        Accept,
        Reject,
        Ping,
        PS_RDY,
        Get_Source_Cap,
        Get_Sink_Cap,
        DR_Swap,
        PR_Swap,
        VCONN_Swap,
        Wait,
        SoftReset,
        /// <summary>
        /// END_OF_TYPE is 23 even though more members follow it, starting with PRL_HR_SOP_RESET1 at
        /// 24.
        /// </summary>
        END_OF_TYPE,
        PRL_HR_SOP_RESET1,
        PRL_HR_PRLIDLE,
        PRL_HR_CRC_FAIL_SOP,
        PRL_HR_CRC_FAIL_SOPP,
        PRL_HR_CRC_FAIL_SOPPP,
        PRL_HC_SOP_GOODCRC,
        PRL_HR_SOPP_HARDRESET,
        PRL_HC_SOPP_GOODCRC,
        PRL_CR_CABLERESET,
        PRL_CR_SOP_RECV_INVALID,
        PRL_CR_SOPP_RECV_INVALID,
        PRL_CR_SOPPP_RECV_INVALID,
        PRL_CR_SOPP_UNSUPPORTED,
        PRL_CR_SOPPP_UNSUPPORTED,
        PRL_ESOP_SOP_VDM,
        PRL_ESOPP_SOPP_VDM,
        PRL_ESOPP_SOP_VDM_RSP,
        PRL_ESOPP_SOPP_VDM_RSP,
        PRL_ES_SOP_SENDER_RESPONSETYPE,
        PRL_ES_SOPJ_VDM_BUSY,
        PRL_ES_SOP_VDM_RSP,
        DRP_UNATTACHED,
        DRP_ATTACHED,
        PRL_CR_CABLERESET_COLLIDE,
    };

    /// <summary>
    /// Explicit 0 and 1, so Send is the default value.
    /// </summary>
    [Serializable]
    public enum ConfigActionEnum
    {
        Send = 0,
        Configure = 1,
    };
}
