/*
 * Defines the value types and enumerations that a message decoder fills in and reads back. A
 * decoded field is held as a PDOElement, which carries its enum kind, a raw number, a second
 * number, a text and a bit range, and owns a list of child elements so one field can hold nested
 * fields. Lookups go one level down through GetPDOSub_Element. UsbPdBit records one received bit
 * with the two positions it was taken from and an error flag. The enums name message categories,
 * message and command types, field kinds, error kinds and line codes, and several depend on
 * explicit numbers or gaps, so reordering their members changes their numeric values.
 */
using AppFrameWork;
using Brivatra.Core.CC.Decode;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivatra.Core.CC.Decode
{
    /// <summary>
    /// A node in a tree of decoded fields; there are no parent links, so a node only knows its
    /// children.
    /// </summary>
    public class PDOElement
    {
        public PDOEnum PdoType = PDOEnum.Unknown;
        /// <summary>
        /// Raw field value; uint.MaxValue marks an element made by the parameterless constructor.
        /// </summary>
        public uint ParamValue = 0;
        /// <summary>
        /// Second numeric form of the field, set by the caller apart from ParamValue; -1 in an
        /// element from the parameterless constructor.
        /// </summary>
        public double DecValue = 0;
        public string Desc = "";
        /// <summary>
        /// Only joined onto the output of getBitIndex; nothing here parses it.
        /// </summary>
        public string BitIndexRange = "";
        
        /// <summary>
        /// Created per instance, so elements never share a child list. GetPDOSub_Element takes the
        /// first child of a kind, so a second child with the same PdoType is never found by it.
        /// </summary>
        public List<PDOElement> SubElementList = new List<PDOElement>();

        /// <summary>
        /// Field initializers run before this body, which then replaces ParamValue and DecValue
        /// with uint.MaxValue and -1; BitIndexRange keeps its empty string. Callers can test these
        /// values to spot a missing child, though an element built with the same numbers looks
        /// identical.
        /// </summary>
        public PDOElement()
        {
            PdoType = PDOEnum.Unknown;
            ParamValue = uint.MaxValue;
            DecValue = -1;
            Desc = "";
        }
        /// <summary>
        /// All optional arguments default to zero or empty strings, so new
        /// PDOElement(PDOEnum.Voltage, 100) gives DecValue 0, Desc "" and BitIndexRange "". The
        /// child list starts empty and is filled through SubElementList.
        /// </summary>
        public PDOElement(PDOEnum en, uint paramVal, double devVal = 0, string str = "", string strBitIndex = "")
        {
            PdoType = en;
            ParamValue = paramVal;
            DecValue = devVal;
            Desc = str;
            BitIndexRange = strBitIndex;
        }
        /// <summary>
        /// Scans only the direct children in list order and returns the first whose PdoType equals
        /// en; grandchildren are not searched. An empty list or no match returns a new sentinel
        /// element instead of null, so chained reads like x.GetPDOSub_Element(k).ParamValue never
        /// throw, but writes to that sentinel are lost because it is never added to the list.
        /// </summary>
        public PDOElement GetPDOSub_Element(PDOEnum en)
        {
            // Built before the loop, so every call allocates one, even when a match is found.
            PDOElement a = new PDOElement();
            foreach (PDOElement c in SubElementList)
            {
                if (c.PdoType == en) return c;
            }
            return a;
        }
        /// <summary>
        /// Joins the name of the given kind, not this element's own PdoType, with this element's
        /// BitIndexRange and one space between: en = Voltage with BitIndexRange "9..0" gives
        /// "Voltage 9..0". With an empty range the text still ends in the space. Renaming a PDOEnum
        /// member changes this text.
        /// </summary>
        public string getBitIndex(PDOEnum en)
        {
            string str = "";
            str = en.ToString() + " " + BitIndexRange;
            return str;
        }
        public override string ToString()
        {
            string str = "";
            // PdoType Voltage, ParamValue 100 and DecValue 5 give "Voltage ParVal:100 DecVal:5";
            // Desc, BitIndexRange and children are left out. No format provider is passed, so a
            // fractional DecValue follows the current culture, such as "2,5" instead of "2.5".
            str = String.Format("{0} ParVal:{1} DecVal:{2}", this.PdoType, this.ParamValue, this.DecValue);
            return str;
        }
    }
    /// <summary>
    /// One decoded bit with the positions it came from; positions are doubles, so they can hold
    /// fractional values.
    /// </summary>
    public class UsbPdBit
    {
        /// <summary>
        /// Only the first constructor takes a value from the caller and stores any short; the other
        /// two set 0 or 1.
        /// </summary>
        public short BitValue = 0;
        public double StartBitIndex = 0;
        /// <summary>
        /// Equals StartBitIndex for a bit built by the one-position constructor.
        /// </summary>
        public double MidBitIndex = 0;
        /// <summary>
        /// False unless a constructor is given true.
        /// </summary>
        public bool BitError;
        /// <summary>
        /// The only constructor that stores a caller-chosen bit value.
        /// </summary>
        public UsbPdBit(short bitVal, double startIndex, double midIndex, bool error = false)
        {
            BitValue = bitVal;
            StartBitIndex = startIndex;
            MidBitIndex = midIndex;
            BitError = error;
        }
        /// <summary>
        /// Zero bit: only one position is known, so MidBitIndex repeats StartBitIndex. new
        /// UsbPdBit(12.0, true) binds here because the second argument is bool.
        /// </summary>
        public UsbPdBit(double startIndex, bool error = false)
        {
            BitValue = 0;
            StartBitIndex = startIndex;
            MidBitIndex = startIndex;
            BitError = error;
        }
        /// <summary>
        /// One bit with two positions. new UsbPdBit(12.0, 15.5) binds here and gives BitValue 1; an
        /// int second argument also converts to double and lands here, so a zero bit must be built
        /// with one argument or with a bool.
        /// </summary>
        public UsbPdBit(double startIndex, double midIndex, bool error = false)
        {
            BitValue = 1;
            StartBitIndex = startIndex;
            MidBitIndex = midIndex;
            BitError = error;
        }
        /// <summary>
        /// Gives "0" or "1" for bits from the two fixed-value constructors, leaving out positions
        /// and the error flag.
        /// </summary>
        public override string ToString()
        {
            return BitValue.ToString();
        }
    }
}
// One built copy of the DP-AUX enums, in 002's namespace, where 002, 014 and PDMessage see it
namespace DPAuxDecoder.Enums
{
    /// <summary>
    /// Byte-backed, so values lie in 0 to 255; None is 0 and is the value of an unset field.
    /// </summary>
    public enum AUXMessageType : byte
    {
        None,
        Req,
        Res,
        FW_Assert
    }
    /// <summary>
    /// Byte-backed; members run from None = 0 to TestProc = 19 in order, so inserting one shifts
    /// every later value.
    /// </summary>
    public enum AuxCommandType : byte
    {
        None,
        Wr,
        Rd,
        WriteStatusUpdateRequest,
        ACK_A,
        NAK_A,
        DEF_A,
        ACK_I,
        NAK_I,
        DEF_I,
        DecodeError,
        Reserved,
        HPD_Asserted,
        HPD_Removed,
        TestStart,
        TestRunning,
        TestStop,
        SourceRemoved,
        SourceDetect,
        TestProc
    }
}
namespace Brivatra.Core.CC.Decode
{
    /// <summary>
    /// BIST_Receive_Mode is 0 and so the default; Reserved is last at 11.
    /// </summary>
    public enum BIST_TYPE
    {
        BIST_Receive_Mode,
        BIST_Transmit_Mode,
        Returned_BIST_Counter,
        BIST_Carrier_Mode0,
        BIST_Carrier_Mode1,
        BIST_Carrier_Mode2,
        BIST_Carrier_Mode3,
        BIST_Eye_Pattern,
        BIST_Test_Data,
        BIST_Shared_Test_Entry,
        BIST_Shared_Test_Exit,
        Reserved
    }
    /// <summary>
    /// Members run from _0_6Volts = 0 to Unknown = 17, so an unset value reads as _0_6Volts, not
    /// Unknown.
    /// </summary>
    [global::System.Serializable]
    public enum ChanelOpermsg
    {
        _0_6Volts,
        _3_3Volts,
        Float,
        Pulse_Start,
        Pulse_Stop,
        Short,
        Remove_short,
        Resistance_applied,
        Resistance_removed,
        Switch_control,
        Disconnect_DpDn,
        Pulse_start_30ms,
        Pulse_stop_30ms,
        Pulse_start_20ms,
        Pulse_stop_20ms,
        Vbus_Collapse,
        Load_Point_B,
        Unknown
    }
    /// <summary>
    /// Each Description starts with the member's number and a colon, "0:NO" for 0 and "1:YES" for
    /// 1.
    /// </summary>
    public enum ChunkEnum
    {
        [Description("0:NO")]
        UnChunked = 0,
        [Description("1:YES")]
        Chunked = 1
    }
    /// <summary>
    /// Reserved_For_LegacySystem is 0 and the default; USB_Type_C_Plug is 3.
    /// </summary>
    public enum ConnectorTypeVDM
    {
        Reserved_For_LegacySystem,
        Reserved,
        USB_Type_C_Receptacle,
        USB_Type_C_Plug
    }
    /// <summary>
    /// D_Plus is 0 and the default; Unknown is 2.
    /// </summary>
    [global::System.Serializable]
    public enum Datachannelmsg
    {
        D_Plus,
        D_Minus,
        Unknown
    }
    /// <summary>
    /// Each Description starts with the member's number, as FR_1_5A_5V = 2 has "2:1.5A @ 5V".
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
        FR_3A_5V = 3
    }
    /// <summary>
    /// UNKNOWN is 0, so an unset category reads as UNKNOWN; DP_Aux_Packets is 11.
    /// </summary>
    [global::System.Serializable]
    public enum MsgCatagory
    {
        UNKNOWN,
        PDMessage,
        RpRdMessage,
        EloadMessage,
        DpDnAssertion,
        VbusAssertion,
        FSM_Transition,
        FR_swap_Assertion,
        API_Indication,
        BC1P2_Assertion,
        Functional_Assertion,
        DP_Aux_Packets
    }
    /// <summary>
    /// Numbered from 0 in order, GoodCRC 0, GotoMin 1 and so on, so inserting a member shifts all
    /// later values. Only some members carry a Description, always "Interruptible" or
    /// "Non-Interruptible"; the rest have none. Unknown and NONE are separate members with
    /// different values.
    /// </summary>
    public enum MsgType
    {
        GoodCRC,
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
        Get_Source_Info,
        [Description("Non-Interruptible")]
        EPR_Request,
        [Description("Non-Interruptible")]
        EPR_Mode,
        [Description("Non-Interruptible")]
        EPR_KeepAlive,
        EPR_KeepAlive_Ack,
        [Description("Non-Interruptible")]
        EPR_Source_Capabilities,
        Source_Info,
        [Description("Non-Interruptible")]
        Extended_Control,
        [Description("Non-Interruptible")]
        EPR_Sink_Caps,
        NONE
    }
    /// <summary>
    /// FSM_State_NA is 0 and the default; numbering runs in order up to FSM_State_AudioAccessory =
    /// 11.
    /// </summary>
    public enum MsgTypeSec
    {
        FSM_State_NA,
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
        /// <summary>
        /// Jumps to 14, so 12 and 13 name nothing and FSM_State_DebugAccessory_SNK is 15. Adding
        /// more than two members above this line makes FSM_State_AudioAccessory move past 13 and
        /// share a value with this one, which C# accepts without error.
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
        /// <summary>
        /// The Ω and µ characters are Unicode letters, legal in C# identifiers, and Enum.ToString
        /// returns them unchanged.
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
        NoiseGrp_1_SNK,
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
        BusIdleNoise,
        AlternateZerosOnes,
        ContinuousZeros,
        Act_CC1,
        Act_CC2,
        /// <summary>
        /// One of the few members here with a Description, all "Non-Interruptible".
        /// </summary>
        [Description("Non-Interruptible")]
        Enter,
        Enter_Acknowledged,
        Enter_Succeeded,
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
        NONE
    }
    /// <summary>
    /// NO_ERROR is last at 11, so the zero default reads as SYMB_ERROR; an unset field looks like a
    /// symbol error rather than no error.
    /// </summary>
    [global::System.Serializable]
    public enum PDErrorType
    {
        SYMB_ERROR,
        PREAMBLE_ERROR,
        SOP_ERROR,
        HEADER_ERROR,
        PAYLOAD_ERROR,
        CRC_ERROR,
        EOP_ERROR,
        CODEWORD_ERROR,
        UNKNOWN_ERROR,
        EXT_HEADER_ERROR,
        PAYLOAD_ADDBITS,
        NO_ERROR
    }
    /// <summary>
    /// Each listed value fits in five bits, at most 0x1F, with its bits shown in the trailing
    /// comments; UNKNOWN = 0 matches none of the listed patterns.
    /// </summary>
    public enum PD_K_CODES
    {
        SYNC1 = 0x18,//11000
        SYNC2 = 0x11,//10001
        RST1 = 0x7,//00111
        RST2 = 0x19,//11001
        EOP = 0xd,//01101
        SYNC3 = 0x6,//00110
        UNKNOWN = 0
    }
    /// <summary>
    /// UFP is 0 and the default; NONE is 3 with an empty Description.
    /// </summary>
    [global::System.Serializable]
    public enum PD_PORT_Type
    {
        [Description("UFP")]
        UFP,
        [Description("DFP")]
        DFP,
        [Description("DRP")]
        DRP,
        [Description("")]
        NONE
    }
    /// <summary>
    /// Explicit numbers 0 to 4; the Descriptions are short labels, and NONE's is empty.
    /// </summary>
    [global::System.Serializable]
    public enum Port_Power_Role
    {
        [Description("SNK")] Sink = 0,
        [Description("SRC")] Source = 1,
        [Description("DFP_UFP")] DFP_UFP = 2,
        [Description("CablePlug")] CablePlug = 3,
        [Description("")] NONE = 4
    }
    /// <summary>
    /// Message_Type is 0, so an element would start as Message_Type without the explicit Unknown
    /// set in PDOElement. Members are numbered in order, so inserting one shifts every later value.
    /// </summary>
    [Serializable]
    public enum PDOEnum
    {
        Message_Type,
        Port_Data_Role,
        Spec_Rev,
        Cable_Plug,
        Port_Power_Role,
        Message_ID,
        No_of_Data_objects,
        Supply_Type,
        Dual_Role_Power,
        Higher_Capability,
        USB_Suspend_Supported,
        USB_Communications_Capable,
        Data_Role_Swap,
        Peak_Current,
        Voltage,
        Max_Voltage,
        Min_Voltage,
        Max_Current,
        Min_Current,
        Operational_Current,
        Operational_Power,
        Max_Power,
        Object_Position,
        Give_Back_Flag,
        Capability_Mismatch,
        No_USB_Suspend,
        BIST_TYPE,
        BIST_Counter,
        Vendor_ID,
        VDM_Type,
        Vendor_Use,
        VDM_Version,
        Command_Type,
        Command,
        QC_CMD0,
        QC_CMD1,
        Data_Capable_as_USB_Host,
        Data_Capable_as_USB_Device,
        Product_Type_UFP_Cable,
        Product_Type_DFP,
        ModalOperation_supported,
        USB_Vendor_ID,
        TID,
        USB_Product_ID,
        bcdDevice,
        HW_Version,
        FW_Version,
        TypeC_Plug_To_TypeA_B_C_Captive,
        TypeC_Plug_To_PlugOrReceptacle,
        Cable_Latency,
        Cable_Termination_Type,
        SSTX1_Directionality_Support,
        SSTX2_Directionality_Support,
        SSRX1_Directionality_Support,
        SSRX2_Directionality_Support,
        VBUS_Current_Handling_Capability,
        VBUS_through_cable,
        SOP_PP_Controller_present,
        USB_Superspeed_Signalling_Support,
        VCONN_Power,
        VCONN_Required,
        VBUS_Required,
        SBU_Type,
        SBU_Support,
        SVID1,
        SVID2,
        SVID3,
        SVID4,
        SVID5,
        SVID6,
        SVID7,
        SVID8,
        SVID9,
        SVID10,
        SVID11,
        SVID12,
        Mode1,
        Mode2,
        Mode3,
        Mode4,
        Mode5,
        Mode6,
        Max_Op_Temp,
        Shutdown_Temp,
        U3_Power,
        U3_U0_Transition_Mode,
        USB_2_0_Hub_Hops_Consumed,
        USB_2_0_Supported,
        SS_Supported,
        SS_Lanes_Supported,
        SS_Signalling,
        Optically_Isolated_Active_Cable,
        Charge_Through_Supp,
        Ground_Imp,
        VBus_Imp,
        //DP
        Port_Capability,
        Displayport_Signaling,
        Receptacle_Indication,
        USB_r2_Signaling,
        DFP_D_Pin_Assignments,
        UFP_D_Pin_Assignments,
        DFPD_UFPD_Connected,
        Power_Low,
        Adaptor_Functionality_Enabled,
        Multi_Function_Preferred,
        USB_Config_Request,
        Exit_Mode_Request,
        HPD_State,
        IRQ_HPD,
        Select_Config,
        Config_UFPU_with_DFPD_Pin_Assignments,
        Config_UFPU_with_UFPD_Pin_Assignments,
        Extended,
        Extended_Header,
        Chunked,
        Chunk_Number,
        Request_Chunk,
        DataSize,
        Unchunked_Extended_Msg_Support,
        Unconstrained_Power,
        Programmable_Power_Supply,
        PPS_Power_Limited,
        Fast_Role_Swap,
        Battery_Preset_Capacity,
        Battery_is_Present,
        BatteryInfo,
        Battery_Status_Change,
        Operating_Condition,
        Type_of_Alert,
        Fixed_Batteries,
        Hot_Swap_Batteries,
        Product_ID,
        XID,
        Voltage_Regulation,
        Holdup_Time,
        Compliance,
        Touch_Current,
        Peak_Current2,
        Peak_Current3,
        Touch_Temp,
        Source_Inputs,
        Batteries,
        Source_PDP,
        Load_Step,
        IOC,
        LPS,
        PS1,
        PS2,
        Low_Touch_Crnt,
        Ground_pin_Support,
        Ground_pin_ProtEarth,
        Overload_percent,
        Overload_Time,
        Duty_Cycle,
        VbusDrop,
        External_Supply,
        Extrn_Supply_Constrain,
        Internal_battery,
        Internal_Temp,
        Present_Input,
        Present_Battery_Input,
        Event_Flags,
        Temperature,
        OCP_Event,
        OTP_Event,
        OVP_Event,
        Mode,
        Battery_Cap_Ref,
        Battery_Status_Ref,
        Battery_Design_capacity,
        Battery_Last_FullCharge_capacity,
        Battery_Type,
        Manufacturer_info_Target,
        Manufacturer_info_Ref,
        Manufacturer_String,
        Security_Req_Data_Block,
        Security_Resp_Data_Block,
        Firmware_Update_Req_Data_Block,
        Firmware_Update_Resp_Data_Block,
        Output_Voltage,
        Output_Current,
        Real_time_Flags,
        Country_Code,
        Country_Specific_Data,
        VDO_Version,
        Device_Capability_UFP_VDO,
        Alternate_Modes,
        Port_Number_DFP_VDO,
        Host_Capability_DFP_VDO,
        Max_VBUS_Voltage,
        Invalid_Battery_ref,
        SKEDB_Version,
        Compliance_ExtSnk,
        SinkModes,
        PPS_Charging_Sup,
        VBus_Powered,
        Mains_Powered,
        Battery_Powered,
        Battery_Ess_Unlimited,
        Snk_Min_PDP,
        Snk_Opr_PDP,
        Snk_Max_PDP,
        Snk_Load_Char,
        Overcurrent,
        OverVoltage,
        UnderVoltage,
        Charger_Status,
        Charger_Case_Temp,
        Charger_Conn_Temp,
        Major_Version,
        Minor_Version,
        Charger_Type,
        CMD0,
        CMD1,
        Voltage_at_Connector,
        Reserved,
        DP_Header_Data,
        DP_Payload_Data,
        DP_Header_Fields,
        USB_Highest_Speed,
        USB_Mode,
        USB4_DRD,
        USB3_DRD,
        Cable_Speed,
        Cable_Type,
        Cable_Current,
        PCIe_Support,
        DP_Support,
        TBT_Support,
        Host_Support,
        Connector_Type,
        Revision_Major,
        Revison_Minor,
        Version_Major,
        Version_Minor,
        Flags,
        Thermal_Shutdown,
        USB_GEN,
        USB4_Supported,
        ActiveElement,
        PhysicalConnection,
        Length,
        Unknown,
        Type,
        Action,
        Data,
        // EPR
        EPRModeCapable,
        Enter,
        EnterAcknowledged,
        EnterSucceeded,
        EnterFailed,
        Exit,
        PortType,
        PortMaximumPDP,
        PortPresentPDP,
        PortReportedPDP,
        SharedCapacityPort,
        AssuredCapacityPort
     }
    /// <summary>
    /// Augmented_PDO = 3 has the Description "3:PPS"; Reserved = 4 has none.
    /// </summary>
    public enum PowerSupplyType
    {
        [Description("0:Fixed")]
        Fixed = 0,
        [Description("1:Battery")]
        Battery = 1,
        [Description("2:Variable")]
        Variable = 2,
        [Description("3:PPS")]
        Augmented_PDO = 3,
        Reserved = 4,
    }
    /// <summary>
    /// Response_Chunk takes 1 from the implicit increment.
    /// </summary>
    public enum Request_chk
    {
        Request_Chunk = 0,
        Response_Chunk
    }
    /// <summary>
    /// Only the three Rp levels carry Descriptions; Deterministic_CC1 to NONE, 3 to 6, have none.
    /// </summary>
    [global::System.Serializable]
    public enum RpValue
    {
        [Description("0:Default")] Rp_Default_900mA = 0,
        [Description("1:1.5A")] Rp_1_5A = 1,
        [Description("2:3A")] Rp_3A = 2,
        Deterministic_CC1 = 3,
        Deterministic_CC2 = 4,
        Deterministic_VConn = 5,
        NONE = 6
    }
    /// <summary>
    /// SOP to EOP take 0 to 8. NONE and UNKNOWN are set to 9 and 10 explicitly; without that they
    /// would follow SOP_ERROR as 0x81 and 0x82.
    /// </summary>
    public enum SOP_TYPE
    {
        SOP = 0,
        SOP1,
        SOP2,
        SOP_DEBUG1,
        SOP_DEBUG2,
        HARD_RESET,
        CABLE_RESET,
        SINK_TX,
        EOP,
        SOP_ERROR = 0x80,
        NONE = 9,
        UNKNOWN = 10
    }
    /// <summary>
    /// Starts at 1, so default(SpecRevision) is 0, which names no member and prints as "0".
    /// </summary>
    public enum SpecRevision
    {
        [Description("1:Revision 2.0")]
        PD_2_0 = 1,
        [Description("2:Revision 3.0")]
        PD_3_0 = 2,
        [Description("Unknown Revision")]
        NONE = 3,
    }
}
namespace DPAuxDecoder.Enums
{
    /// <summary>
    /// This block reopens DPAuxDecoder.Enums, and C# merges it with the block above. The enum is
    /// sbyte-backed, range -128 to 127, with None = 0 as the default.
    /// </summary>
    public enum TransactionType : sbyte
    {
        None = 0,
        Nat = 1,
        I2C = 2
    }
}
namespace Brivatra.Core.CC.Decode
{
    /// <summary>
    /// Reserved 0 to Unknown 7 run in order, then DP_StatusUpdate jumps to 16, so 8 to 15 name
    /// nothing; a cast of 10 prints as "10". SVID_Specific_18 to SVID_Specific_31 follow on from
    /// 18, and SVID_Cable is set to 32.
    /// </summary>
    [Serializable]
    public enum VDM_CMD
    {
        Reserved,
        Discover_ID,
        Discover_SVID,
        Discover_Mode,
        Enter_Mode,
        Exit_Mode,
        Attention,
        Unknown,
        DP_StatusUpdate = 16,
        DP_Configure,
        SVID_Specific_18,
        SVID_Specific_19,
        SVID_Specific_20,
        SVID_Specific_21,
        SVID_Specific_22,
        SVID_Specific_23,
        SVID_Specific_24,
        SVID_Specific_25,
        SVID_Specific_26,
        SVID_Specific_27,
        SVID_Specific_28,
        SVID_Specific_29,
        SVID_Specific_30,
        SVID_Specific_31,
        SVID_Cable = 32
    }
    /// <summary>
    /// Explicit values in no order, with gaps such as 7 and 10 naming nothing; Unknown = 0 is the
    /// default.
    /// </summary>
    [global::System.Serializable]
    public enum VDM_CMD_QC
    {
        Charger_Case_Temp = 16,
        Charger_Connector_Temp = 11,
        Voltage_at_Connector = 6,
        Charger_Type = 12,
        Charger_Protocol_Version = 14,
        Charger_Status = 8,
        Charger_Temp = 9,
        Unknown = 0
    }
    /// <summary>
    /// Initiator is 0 and the default, and it is the only member with a Description.
    /// </summary>
    [global::System.Serializable]
    public enum VDM_CMD_Type
    {
        [Description("Interruptible")]
        Initiator,
        Responder_ACK,
        Responder_NAK,
        Responder_BUSY,
        UNKNOWN
    }

}
