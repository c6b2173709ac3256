using System;
using SelvaDex;

namespace NorveVo.AMS_validation
{
    #region Common to both SNK and SRC AMS
    //AMS_[SOURCE or SINK]_XX
    //XX = numbers 1 to 20

    #region Enums

    [Serializable]
    public enum BringUpProcedure
    {
        /// <summary>
        /// Members take implicit values from 0 in declaration order, and the type is serializable.
        /// Inserting or reordering members changes what stored or compared integers mean.
        /// </summary>
        COMMON_PROC_BU_1_Bring_up_Source_UUT,
        COMMON_PROC_BU_2_Bring_up_Sink_UUT,
        COMMON_PROC_BU_3_Bring_up_Cable_Plug_UUT,
        COMMON_PROC_BU_4_Bring_up_Source_UUT_for_PPS_Test,
        COMMON_PROC_BU_5_Bring_up_Sink_UUT_for_PPS_Test,
        COMMON_PROC_BU_6_Bring_up_Sink_UUT_for_Captive_Cable_Test,
        COMMON_PROC_BU_7_Bring_up_Consumer_Provider_as_Source_UUT,
        COMMON_PROC_BU_8_Bring_up_Provider_Consumer_as_Sink_UUT,
        COMMON_PROC_BU_9_Bring_up_Consumer_Provider_as_Source_UUT_PPS,
        COMMON_PROC_BU_10_Bring_up_VPD,
        COMMON_PROC_BU_11_Bring_up_Source_UUT_for_Captive_Cable_Test,
        COMMON_PROC_BU_12_Bring_up_Provider_Consumer_as_Sink_UUT_PPS,
        NOT_REQUIRED,
        NONE
    }


    #region 16th_Nov_2023 SinkOnly_Source_Only_AMS
    /// <summary>
    /// Values are positional from 0. Adding a name anywhere but the end renumbers every member
    /// after it, including UKNOWN and NONE.
    /// </summary>
    [Serializable]
    public enum AMSName
    {
        //Common to both SNK and SRC_AMS
        Power_Negotiation,   // AMS_SOURCE_01 , AMS_SNK_01
        GotoMin,           ////AMS_SOURCE_02 , AMS_SNK_02
        Soft_Reset,         ////AMS_SOURCE_03 AMS_PPS_SOURCE_14;  ,AMS_SNK_03  AMS_PPS_SNK_14
        Data_Reset,         ///AMS_SOURCE_04   AMS_SNK_04
        Hard_Reset,         ///AMS_SOURCE_05  AMS_SNK_05
        Cable_Reset,        ///AMS_SOURCE_06   AMS_SNK_06
        Get_Source_Capabilities,    ///AMS_SOURCE_08   AMS_SNK_08
        Get_Sink_Capabilities,      ///AMS_SOURCE_09   AMS_SNK_09
        Power_Role_Swap,        ///AMS_SOURCE_10  AMS_SNK_10
        Fast_Role_Swap,     ///AMS_SOURCE_11    AMS_SNK_11
        Data_Role_Swap,     ///AMS_SOURCE_12    AMS_SNK_12
        VCONN_Swap,     ///AMS_SOURCE_13    AMS_SNK_13
        Source_Alert,       ///AMS_SOURCE_15   AMS_SNK_14
        Getting_Source_Extended_Capabilities,       ///AMS_SOURCE_16    AMS_SNK_15
        Getting_Source_Sink_Status,     ///AMS_SOURCE_17    AMS_SNK_16
        Getting_Battery_Capabilities,       ///AMS_SOURCE_18   AMS_SNK_17
        Getting_Battery_Status,     ///AMS_SOURCE_19   AMS_SNK_18
        Getting_Manufacturer_Information,       ///AMS_SOURCE_20   AMS_SNK_19
        Security,       ///AMS_SOURCE_21   AMS_SNK_20
        Firmware_Update,        ///AMS_SOURCE_21    AMS_SNK_20
        Discover_Identity,      ///AMS_SNK_22   AMS_SOURCE_22

        //Source Specific
        Source_startup_Cable_Plug_Discover_Identity,        ///AMS_SOURCE_24
        Discover_SVIDs,     ///AMS_SOURCE_26
        Discover_Modes,     ///AMS_SOURCE_28
        DFP_to_UFP_Enter_Mode,      ///AMS_SOURCE_30
        DFP_to_UFP_Exit_Mode,       ///AMS_SOURCE_31
        DFP_to_Cable_Plug_Enter_Mode1,      ///AMS_SOURCE_32
        DFP_to_Cable_Plug_Exit_Mode,        ///AMS_SOURCE_33
        Attention,                                              ///AMS_SNK_35   AMS_SOURCE_34

        Built_in_Self_Test_BIST,        ///AMS_SOURCE_35
        Sequence_of_Unstructured_VDMs,      ///AMS_SOURCE_38
        Sequence_of_Structured_VDMs_using_Vendor_Commands,      ///AMS_SOURCE_39
        Country_Info,       //AMS_PPS_SOURCE_07
        Enter_USB,      ////AMS_PPS_SOURCE_08
        Country_Codes,      ////AMS_PPS_SOURCE_09
        Get_PPS_Status,     ////AMS_PPS_SOURCE_13
        Getting_Sink_Extended_Capabilities,     ////AMS_PPS_SOURCE_15
        Get_Status,     ////AMS_PPS_SOURCE_16

        Request,    ////AMS_PPS_SNK_06
        Alert,      //AMS_PPS_SNK_13  AMS_SNK_27
        Reserved,   //AMS_SNK_32
        Ping,       //AMS_SNK_34
        DpConfigure,    //AMS_SNK_37
        DpStatusUpdate, //AMS_SNK_38
        EPR_Mode_Enter,

        EPR_Mode_Success,
        EPR_Mode_Fail,
        EPR_Mode_Exit,

        EPR_Request,
        EPR_Source_Capabilities,
        EPR_Get_Src_Cap,
        EPR_Get_Snk_Cap,
        EPR_KeepAlive,
        UnstructuredVDM,

        UKNOWN,
        NONE
    }
    #endregion


    //AMS can
    //run to completion
    //terminated by an error or because another Tester-initiated AMS with higher priority needs to run
    //interrupted by another Tester - initiated AMS with higher priority

    //Interruptible AMS : AMS that can be interrupted by other AMS with higher priority 
    //NON INTERRUPTIBLE AMS: To run to completion (ending with some unitxxxx packet with no response expected in return)
    [Serializable]
    public enum AMSType
    {
        /// <summary>
        /// default(AMSType) is INTERRUPTIBLE, not UNKNOWN, because UNKNOWN is declared last.
        /// </summary>
        INTERRUPTIBLE,
        NON_INTERRUPTIBLE,
        UNKNOWN
    }


    //"COMPLETE", "PARTIAL_TESTER_GOODCRC_MISSING", "PARTIAL_DUT_GOODCRC_MISSING",
    //"PARTIAL_TESTER_PACKET_MISSING",  "PARTIAL_DUT_PACKET_MISSING", "UNKNOWN", "NOT_VERIFIED"
    //AMS corresponding to tester_initiated transactions Or AMS containing messages that expect an immediate DUT response (Only For SRC UUT)
    [Serializable]
    public enum AMSStatus
    {
        /// <summary>
        /// Explicit values pin COMPLETE to 0, which is also the value of a field of this type that
        /// was never assigned.
        /// </summary>
        COMPLETE = 0,
        PARTIAL_TESTER_GOODCRC_MISSING = 1,
        PARTIAL_DUT_GOODCRC_MISSING = 2,
        PARTIAL_TESTER_PACKET_MISSING = 3,
        PARTIAL_DUT_PACKET_MISSING = 4,
        UNKNOWN = 5,
        NOT_VERIFIED = 6
    }

    [Serializable]
    //"NOT_SET", "COMPLETE_WAIT", "SEQUENCE_REJECTED", "UNKNOWN"
    public enum AMSStatus_Secondary
    {
        /// <summary>
        /// NOT_SET = 0 is the default, so a field of this type that was never assigned reads as
        /// NOT_SET.
        /// </summary>
        NOT_SET = 0,
        COMPLETE_WAIT = 1,
        SEQUENCE_REJECTED = 2,
        UNKNOWN=3
    }

    [Serializable]
    public enum AMSErrorType
    {
        /// <summary>
        /// There are no explicit values, so NONE is 4 and default(AMSErrorType) is
        /// PDMSG_CONTENT_ERROR, not NONE.
        /// </summary>
        PDMSG_CONTENT_ERROR,
        PDMSG_TIMING_PARAM_ERROR,
        PDMSG_SEQUENCE_ERROR,
        VOLTAGE_ERROR,
        NONE

    }
    /// <summary>
    /// This enum is not marked Serializable, unlike the others in this file. Its default value is
    /// ChunkReq (0).
    /// </summary>
    public enum ChunkTy
    {
        ChunkReq,
        ChunkResp,
        None
    }
    #endregion
    #endregion
}
