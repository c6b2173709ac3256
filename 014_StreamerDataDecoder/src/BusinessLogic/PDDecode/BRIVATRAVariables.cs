/*
 * Declares the code tables and error lists of the TelviNor namespace: cable, VCONN, charging,
 * BIST, report and command values, plus numbered check and procedure errors. Most tables attach a
 * DescriptionAttribute whose text begins with the member's own number and a colon, and in every
 * described member that number equals the member's value. Members without a Description, such as
 * NONE or NOT_SET, sit just past the described range (4 after 0 to 3, 7 after 0 to 6).
 * Cable_VBUS_Current is the exception: its NONE is 0.
 */
using AppFrameWork;
using System;
using System.ComponentModel;
namespace TelviNor
{
    /// <summary>
    /// NONE = 4 carries no Description, so any label lookup must handle a member without one; the
    /// default value of this enum is USB_2_0, not NONE.
    /// </summary>
    public enum AMA_SS_Support
    {
        [Description("0:USB 2.0 only")]
        USB_2_0 = 0,
        [Description("1:USB 3.2 Gen1")]
        USB_3_2_GEN_1 = 1,
        [Description("2:USB 3.2 Gen2")]
        USB_3_2_GEN_2 = 2,
        [Description("3:USB 2.0 Billboard Only")]
        USB_2_0_BILLBOARD_ONLY = 3,
        NONE = 4
    };

    /// <summary>
    /// Values rise with the wattage in their Descriptions, from 0:1W to 6:6W, with 1.5W at 1; NONE
    /// = 7 follows undescribed.
    /// </summary>
    public enum AMA_VCONN_POWER
    {
        [Description("0:1W")]
        _1_W = 0,
        [Description("1:1.5W")]
        _1_5_W = 1,
        [Description("2:2W")]
        _2_W = 2,
        [Description("3:3W")]
        _3_W = 3,
        [Description("4:4W")]
        _4_W = 4,
        [Description("5:5W")]
        _5_W = 5,
        [Description("6:6W")]
        _6_W = 6,
        NONE = 7
    };

    public enum ActiveCableActiveElement
    {
        [Description("0:Active Re-driver")]
        Active_Re_driver = 0,
        [Description("1:Active Re-timer")]
        Active_Re_timer = 1
    };

    public enum ActiveCablePhysicalConnection
    {
        [Description("0:Copper")]
        Copper = 0,
        [Description("1:Optical")]
        Optical = 1
    };

    /// <summary>
    /// Ordered from the largest power band at 0 (&gt;10mW) down to the smallest at 6 (&lt;50μW), so
    /// a larger value means less power.
    /// </summary>
    public enum ActiveCableU3CLdPower
    {
        [Description("0:>10mW")]
        _greaterThan_10 = 0,
        [Description("1:5-10mW")]
        _5_10 = 1,
        [Description("2:1-5mW")]
        _1_5 = 2,
        [Description("3:0.5-1mW")]
        _05_1 = 3,
        [Description("4:0.2-0.5mW")]
        _02_05 = 4,
        [Description("5:50-200μW")]
        _50_200 = 5,
        [Description("6:<50μW")]
        _lessThan_50 = 6
    };

    public enum ActiveCableU3U0TransMode
    {
        [Description("0:U3 to U0 direct")]
        direct = 0,
        [Description("1:U3 to U0 through U3S")]
        through_U3S = 1
    };

    public enum ActiveCableUSB
    {
        [Description("0:Gen1")]
        Gen_1 = 0,
        [Description("1:Gen2 or higher")]
        Gen_2 = 1
    };
    public enum ActiveCableUSBLanes
    {
        [Description("0:One_lane")]
        One_lane = 0,
        [Description("1:Two_lane")]
        Two_lane = 1
    };

    /// <summary>
    /// Only DCP is numbered explicitly; CDP, BOTH and NONE take 1, 2 and 3 implicitly. Inserting a
    /// member ahead of them renumbers them, and the numbers in their Descriptions stop matching.
    /// </summary>
    public enum BC_1_2_Charging_Port_Type
    {
        [Description("0:DCP")]
        DCP = 0,
        [Description("1:CDP")]
        CDP,
        [Description("2:Both")]
        BOTH,
        NONE

    }
    /// <summary>
    /// Here NONE = 0 is a described, real value and also the enum's default; NOT_SET = 4 is the
    /// undescribed member outside the range.
    /// </summary>
    public enum BC_1_2_Support
    {
        [Description("0:None")]
        NONE = 0,
        [Description("1:Portable Device")]
        PORTABLE_DEVICE = 1,
        [Description("2:Charging Port")]
        CHARGING_PORT = 2,
        [Description("3:Both")]
        BOTH = 3,
        NOT_SET = 4
    };

    /// <summary>
    /// Numbered explicitly from 0 to 11 with Reserved last, so reordering lines changes no value.
    /// </summary>
    public enum BIST_TYPE
    {
        BIST_Receive_Mode = 0,
        BIST_Transmit_Mode = 1,
        Returned_BIST_Counter = 2,
        BIST_Carrier_Mode0 = 3,
        BIST_Carrier_Mode1 = 4,
        BIST_Carrier_Mode2 = 5,
        BIST_Carrier_Mode3 = 6,
        BIST_Eye_Pattern = 7,
        BIST_Test_Data = 8,
        BIST_Shared_Test_Entry = 9,
        BIST_Shared_Test_Exit = 10,
        Reserved = 11
    };

    public enum BatteryStatus
    {
        Charging = 0,
        DisCharging = 1,
        Idle = 2
    }
    public enum Build_Purpose
    {
        DebugMode = 0,
        ReleaseMode = 1,
        None = 2
    };

    /// <summary>
    /// Each value is a separate bit (1, 2, 4, 8), so values can be OR-ed, for example PortA_VBUS |
    /// PortB_VBUS = 5. No [Flags] attribute is applied, so ToString on such a combination prints
    /// the number.
    /// </summary>
    public enum C2EloadInd
    {
        PortA_VBUS = 1,
        PortA_VCONN = 2,
        PortB_VBUS = 4,
        PortB_VCONN = 8
    };
    public enum CableType
    {
        BRIVATRA_SPL_CABLE = 0,
        TYPE_C_CABLE = 1,
        NO_CABLE = 2,
        CAPTIVE_CABLE = 3,
        BRIVATRA_SPL_Cable1 = 4,
        BRIVATRA_SPL_Cable2 = 5,
        USB_Type_C_Cable1 = 6,
        USB_Type_C_Cable2 = 7
    };

    public enum CableUSBHighestSpeed
    {
        [Description("0:USB 2 only")]
        USB_2 = 0,
        [Description("1:USB 3.2 Gen 1")]
        USB_3_2_Gen_1 = 1,
        [Description("2:USB3.2/USB4 Gen2")]
        USB_3_2_USB_4_Gen_2 = 2,
        [Description("3:USB4 Gen3")]
        USB_4_Gen_3 = 3
    };
    public enum Cable_SS_Support
    {
        [Description("0: USB 2.0 only")]
        USB_2_0 = 0,
        [Description("1:USB 3.1 Gen 1")]
        USB_3_1_GEN_1 = 1,
        [Description("2:USB 3.1 Gen 2")]
        USB_3_1_GEN_2 = 2,
        NONE = 3
    };
    /// <summary>
    /// NONE is declared last but holds 0, so default(Cable_VBUS_Current) and any unset field read
    /// as NONE, while the described currents are 1 and 2.
    /// </summary>
    public enum Cable_VBUS_Current
    {
        [Description("1:3A")]
        THREE_AMP = 1,
        [Description("2:5A")]
        FIVE_AMP = 2,
        NONE = 0

    };

    public enum CertificationType
    {
        [Description("0:EndProduct")]
        EndProd = 0,
        [Description("1:Reference Platform")]
        ReferencePlatform = 1,
        [Description("2:Silicon")]
        Silicon = 2
    };

    /// <summary>
    /// Every member is numbered explicitly from 0 to 17 with Unknown last, so moving lines does not
    /// change any stored number.
    /// </summary>
    [Serializable]
    public enum ChanelOpermsg
    {
        _0_6Volts = 0,
        _3_3Volts = 1,
        Float = 2,
        Pulse_Start = 3,
        Pulse_Stop = 4,
        Short = 5,
        Remove_short = 6,
        Resistance_applied = 7,
        Resistance_removed = 8,
        Switch_control = 9,
        Disconnect_DpDn = 10,
        Pulse_start_30ms = 11,
        Pulse_stop_30ms = 12,
        Pulse_start_20ms = 13,
        Pulse_stop_20ms = 14,
        Vbus_Collapse = 15,
        Load_Point_B = 16,
        Unknown = 17,
    };
    /// <summary>
    /// UnChunked = 0 is described as NO and Chunked = 1 as YES, so the value reads as a yes/no
    /// chunked flag.
    /// </summary>
    public enum ChunkEnum
    {
        [Description("0:NO")]
        UnChunked = 0,
        [Description("1:YES")]
        Chunked = 1
    };

    /// <summary>
    /// Only NONE is numbered; the rest count up implicitly, so END_OF_TYPE takes 23, the value
    /// after SoftReset, and shifts if members are added before it.
    /// </summary>
    public enum CommandSubType
    {
        NONE = 0, PREAMBLE, SOP, SOP1, SOP2, HEADER, PAYLOAD, CRC, EOP, CONTROL, GoodCRC, GotoMin,
        Accept, Reject, Ping, PS_RDY, Get_Source_Cap, Get_Sink_Cap, DR_Swap, PR_Swap, VCONN_Swap, Wait, SoftReset,
        END_OF_TYPE
    };


    /// <summary>
    /// Each explicit number starts a group whose suffix names the group, and it equals what
    /// implicit counting would have given, for example DatRle_2 = 7 then GoodCRC_Missing_3 = 8.
    /// Adding a member inside a group therefore gives it the same value as the next group's first
    /// member; NONE ends at 89.
    /// </summary>
    [Serializable]
    public enum CommonCheck_PD_Error
    {
        PreambleErr_1 = 0,
        FirstMsg_2 = 1,
        OtherMsg_2,
        DataObj_2,
        MsgId_2,
        PwrRle_2,
        CabPlg_2,
        DatRle_2,
        GoodCRC_Missing_3 = 8,
        GoodCRC_Timing_Error_3,
        B15_Res_3,
        B11_9_MsgID_3,
        B8_PortPowerRole_3,
        B7_6_SpecRevision_3,
        B5_PortDataRole_3,
        B4_0_Msg_Type_3,
        DUT_GoodCRCMissing_3,
        DUT_Response_Missing_4 = 17,
        Incorrect_DUT_Response_Time_4,
        UnexpSR_5 = 19,
        UnexpHR_CR_5,
        UnexpGotoMin_5,
        UnexpPkt_5,
        DataObjFieldInHeader_6 = 23,
        ObtByteCountAfterHeader_6,
        CableComm_7 = 25,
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
        DataObjFldChkInHeader_8 = 36,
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
        SVID_Gen_9 = 53,
        SVID_Specific_9,
        VDM_Version_9,
        B12_11_Reserved_9,
        B10_8_Obj_Pos_9,
        B5_Res_9,
        B4_0_DM_Cmd_9,
        B15_Chunked_0_10 = 60,
        B15_Chunked_1_10,
        Zero_Padding_10,
        B14_11_Chunk_Number_10,
        B9_Res_10,
        B8_0_DataSize_10,
        PDOConsistency_10,
        B0_1_LoadStep_11 = 67,
        B_Reserved_11,
        Touch_Temp_Field_11,
        B_0_1_Src_IP_Field_11,
        B_3_7_Src_IP_Field_11,
        BatterySlot_UN_11,
        BatterySlot_LN_11,
        PDP_SRC_11,
        SCEDB_PeakCurrent_11,
        AMSMissing = 76,
        DataObj_12,
        FirstSnkPDO_12,
        VIFConsistencyCheck_12,
        PowerRules_12,
        PDOSeq_12,
        FixedPDO_12,
        VariablePDO_12,
        BatteryPDO_12,
        PPSPDO_12,
        SourceAMS_13 = 86,
        AMSEnd_13,
        SinkAMS_13,
        NONE,
    };

    /// <summary>
    /// Numbered the same way as CommonCheck_PD_Error: each explicit group start matches the
    /// implicit count before it, for example DUTReq_2 = 8 then SNK_ONLY_INIT_3 = 9. NONE ends at
    /// 56.
    /// </summary>
    [Serializable]
    public enum CommonProcedure_PD_Error
    {
        /// <summary>
        /// Only the first two members carry Descriptions; every other member has none.
        /// </summary>
        [Description("Initiatied before Initial Bring up")]
        Before_ExplicitContract = 0,
        [Description("Initiatied in Non Interruptible AMS")]
        InNon_Interruptible_AMS,
        Tester_GC_Delay_1 = 2,
        Tester_Resp_Missing_1,
        SRC_ONLY_INIT_2 = 4,
        TstrResp_Src_2,
        TstrResp_Snk_2,
        TstrResp_SnkDRP_2,
        DUTReq_2,
        SNK_ONLY_INIT_3 = 9,
        SRC_DRP_3,
        SNK_3,
        Sink_Init_4 = 12,
        Req_PRS_SRC_5 = 13,
        Req_PRS_SNK_5,
        TstrVSResp_6,
        PSRTime_6,
        DUTVSResp_6,
        VDMInit_PD2Mode_7 = 18,
        VDMInit_PD3Mode_7,
        Att_Disc_SOP_7,
        VDM_Init_SOP_2_7,
        VDM_CMD_Ty_7,
        VDM_Cmd_7,
        TstrResp_SOP_1_7,
        TstrResp_SOP_7,
        VDMInitBefTesterResp_7,
        SOP_2_VDM_Init_7,
        DUT_Wait_tSenderResponseTimer_8 = 28,
        AttentionInit_PD2Mode_9 = 29,
        AttentionInit_PD3Mode_9,
        ModalOperationCheck_9,
        SOPCheck_9,
        VDM_CmdTyCheck_9,
        VDm_Cmd_Check_9,
        Request_WO_SourceCap_10 = 35,
        Request_Pwr_Role_Mismatch_10,
        TstrAccMissing_10,
        TstrPSRdyMissing_10,
        IsSPRMode_11 = 39,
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
        DR_Swap_DFP = 52,
        DR_Swap_UFP,
        RpCheck_13 = 54,
        TstrIss,
        NONE,
    };

    /// <summary>
    /// No member after Date_and_Time = 0 is numbered, so the line order fixes each value, 0 to 9.
    /// </summary>
    public enum CommonReportEnums
    {
        Date_and_Time = 0,
        BRIVATRA_USB_PD_Software_Version,
        BRIVATRA_USB_PD_Firmware_Version,
        BRIVATRA_USB_PD_C2_Serial_No,
        PD_Port_Type,
        Test_Engineer,
        Vendor_Name,
        PD_Specification_Revision,
        Five_Port_Enabled,
        VIF_File_Name,
    };
}
