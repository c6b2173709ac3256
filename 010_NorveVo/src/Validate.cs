/*
 * Declares enums for checking and decoding USB PD traffic: identifiers for validation errors,
 * symbol kinds, K-code values, a selection state and product types.
 */
namespace NorveVo.AMS_validation
{
    /// <summary>
    /// Values run from 0 to 89 with no gaps. Members without an explicit value take the previous
    /// value plus one, so every integer in that range casts to a member.
    /// </summary>
    public enum PDErrorID
    {
        PreambleErr_1 = 0,
        GoodCRC_Missing_3 = 1,
        GoodCRC_Timing_Error_3 = 2,
        B15_Res_3 = 3,
        B11_9_MsgID_3 = 4,
        B8_PortPowerRole_3 = 5,
        B7_6_SpecRevision_3 = 6,
        B5_PortDataRole_3 = 7,
        B4_0_Msg_Type_3 = 8,
        DUT_GoodCRCMissing_3 = 9,
        DUT_Response_Missing_4 = 10,
        Incorrect_DUT_Response_Time_4 = 11,
        DataObjFieldInHeader_6 = 12,
        ObtByteCountAfterHeader_6 = 13,
        DataObjFldChkInHeader_8 = 14,
        //bit data objects
        B31_Reserved_8 = 15,
        B30_28_ObjPosition_8 = 16,
        B27_GiveBackFlag_8 = 17,
        B27_Reserved_8 = 18,
        /// <summary>
        /// This member has no explicit value, so it becomes 19, between B27_Reserved_8 (18) and
        /// B25_USB_Comm_Cap_8 (20).
        /// </summary>
        B26_Capability_Mismatch,
        B25_USB_Comm_Cap_8 = 20,
        B24_No_USB_Sus_8 = 21,
        B23_Unchunked_Ext_Msgs_Sup_8 = 22,
        B22_20_Reserved_8 = 23,
        B19_10_Op_Curr_8 = 24,
        B19_10_Op_Power_8 = 25,
        B_6_0_Op_Power_8 = 26,

        //svdm data objects
        SVID_Gen_9 = 27,
        SVID_Specific_9 = 28,
        VDM_Version_9 = 29,
        B12_11_Reserved_9 = 30,
        B10_8_Obj_Pos_9 = 31,
        B5_Res_9 = 32,
        B4_0_DM_Cmd_9 = 33,

        //extmsg header
        B15_Chunked_0_10 = 34,
        B15_Chunked_1_10 = 35,
        Zero_Padding_10 = 36,
        B14_11_Chunk_Number_10 = 37,
        B9_Res_10 = 38,
        B8_0_DataSize_10 = 39,
        //data objs
        B0_1_LoadStep_11 = 40,
        B_Reserved_11 = 41,
        Touch_Temp_Field_11 = 42,
        B_0_1_Src_IP_Field_11 = 43,
        B_3_7_Src_IP_Field_11 = 44,
        BatterySlot_UN_11 = 45,
        BatterySlot_LN_11 = 46,
        PDP_SRC_11 = 47,
        SCEDB_PeakCurrent_11 = 48,

        //Other Errors
        Before_ExplicitContract = 49,
        InNon_Interruptible_AMS = 50,
        Tester_GC_Delay_1 = 51,
        SRC_ONLY_INIT_3 = 52,
        SNK_ONLY_INIT_3 = 53,
        Sink_Init_4 = 54,
        Req_PRS_SRC_5 = 55,
        Req_PRS_SNK_5 = 56,
        VDMInit_PD2Mode_7 = 57,
        VDMInit_PD3Mode_7 = 58,
        Att_Disc_SOP_7 = 59,
        VDM_Init_SOP_2_7 = 60,
        VDM_CMD_Ty_7 = 61,
        VDM_Cmd_7 = 62,
        TstrResp_SOP_1_7 = 63,
        TstrResp_SOP_7 = 64,
        Captive_cab_VDM_Resp_7 = 65,
        VDM_Resp_Captive_Tstr_7 = 66,
        SOP_2_VDM_Init_7 = 67,

        /// <summary>
        /// This member is implicitly 68, one more than SOP_2_VDM_Init_7 at 67.
        /// </summary>
        DUT_Wait_tSenderResponseTimer_8,
        AttentionInit_PD2Mode_9 = 69,
        AttentionInit_PD3Mode_9 = 70,
        ModalOperationCheck_9 = 71,
        SOPCheck_9 = 72,
        VDM_CmdTyCheck_9 = 73,
        VDm_Cmd_Check_9 = 74,
        Request_WO_SourceCap_10 = 75,
        Request_Pwr_Role_Mismatch_10 = 76,
        Src_Cap_SNK_DUT_11 = 77,
        No_Accept_PDC_11 = 78,
        /// <summary>
        /// This member is implicitly 79, one more than No_Accept_PDC_11 at 78.
        /// </summary>
        No_PS_RDY_PDC_11,
        B30_28_ObjPosition_11 = 80,
        B27_GiveBackFlag_11 = 81,
        B26_Capability_Mismatch_11 = 82,
        B25_USB_Comm_Cap_11 = 83,
        B24_No_USB_Sus_11 = 84,
        B19_10_op_current_11 = 85,
        B9_0_MaxCurrent_11 = 86,
        DR_Swap_DFP = 87,
        DR_Swap_UFP = 88,
        /// <summary>
        /// NONE is 89, not 0, so a default PDErrorID is PreambleErr_1 and not NONE.
        /// </summary>
        NONE = 89,
    }
}

namespace NorveVo
{
    //Enums for the PD Symbol (these may be device specific)
    public enum PDSymbType
    {
        /// <summary>
        /// D_CODE is 0, so a default PDSymbType reads as a data symbol. K_CODE and ERROR follow as
        /// 1 and 2.
        /// </summary>
        D_CODE = 0,
        K_CODE,
        ERROR,
    };

    //Enums for the USB-PD K-CODES (these may be device specific)
    public enum PD_K_CODES
    {
        /// <summary>
        /// Every code fits in five bits, the largest being 0x19 (25). UNKNOWN is 0, which none of
        /// the listed codes use.
        /// </summary>
        SYNC1 = 0x18,
        SYNC2 = 0x11,
        RST1 = 0x7,
        RST2 = 0x19,
        EOP = 0xD,
        SYNC3 = 0x6,
        UNKNOWN = 0,
    }

    /// <summary>
    /// NONE (2) and NULL (3) are separate members beside NO (0) and YES (1), so a default value
    /// means NO.
    /// </summary>
    public enum SelectStatus
    {
        NO = 0,
        YES,
        NONE,
        NULL,
    }

    /// <summary>
    /// The values 0 through 7 fit in three bits. Undefined is 0, so a default value is Undefined.
    /// </summary>
    public enum USBPDProductType
    {
        Undefined = 0,
        Hub = 0x1,
        Peripheral = 0x2,
        Passive_Cable = 0x3,
        Active_Cable = 0x4,
        Alt_Mode_Adaptor = 0x5,
        Power_Brick = 0x6,
        Reserved = 0x7,
    }
}
