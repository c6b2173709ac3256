/*
 * Declares the enumerations of the SelvaDex namespace. They name USB Power Delivery and Type-C
 * message fields, port and power roles, packet start kinds, tester settings and display register
 * blocks, and the file holds no logic. A member without an initializer takes the previous member's
 * value plus one, so after an alias such as NAME = OTHER the next plain member continues from
 * OTHER's value. Many [Description] texts begin with a number and a colon that equals the member's
 * value. Because most values are implicit, inserting or reordering members renumbers every member
 * below, which changes any integer stored or cast from these enums.
 */
using System.ComponentModel;

namespace SelvaDex
{
    // Names other folders use are aliases of the members here. Where such a name stands first (X, then ORIGINAL = X), the order is on purpose: it keeps ToString()/[Description] on the original name.
    [System.Serializable]
    public enum PDOEnum
    {
        /// <summary>
        /// Numbering starts at 0 and each alias repeats its target's value. MessageType and
        /// Message_Type are 0, DataRole and Port_Data_Role are 1, SpecRevision, Spec_Rev and Rev
        /// are all 2, and Cable_Plug is 3. Enum.Parse accepts any of these names and returns the
        /// shared value. A switch cannot list two aliases as separate case labels, because they are
        /// the same constant.
        /// </summary>
        MessageType,
        Message_Type = MessageType,
        DataRole,
        Port_Data_Role = DataRole,
        SpecRevision,
        Spec_Rev = SpecRevision,
        Rev = Spec_Rev,
        Cable_Plug,
        CablePlug = Cable_Plug,
        Port_Power_Role,
        PortPowerRole = Port_Power_Role,

        Message_ID,
        MessageID = Message_ID,
        No_of_Data_objects,
        NumberOfDataObjects = No_of_Data_objects,
        /// <summary>
        /// Counting on from No_of_Data_objects at 6, Supply_Type is 7 here. The member of the same
        /// name in PDOEnumNew is 0, so a value cast from one of these enums to the other lands on a
        /// different field.
        /// </summary>
        Supply_Type,
        Dual_Role_Power,
        Higher_Capability,
        USB_Suspend_Supported,
        USB_Communications_Capable,
        Data_Role_Swap,
        Peak_Current,
        Voltage,
        /// <summary>
        /// VBatmin shares 14 with Voltage, and Max_Power below shares 21 with VBatop. A comparison
        /// against either name matches both. The plain member after each alias continues from the
        /// shared number: Max_Voltage is 15 and Object_Position is 22.
        /// </summary>
        VBatmin = Voltage,
        Max_Voltage,
        Min_Voltage,
        Max_Current,
        Min_Current,
        Operational_Current,
        Operational_Power,
        VBatop,
        Max_Power = VBatop,
        Object_Position,
        Give_Back_Flag,
        Capability_Mismatch,
        No_USB_Suspend,


        BIST_TYPE,
        BIST_Counter,



        Vendor_ID,
        VDMSignificance,
        VDM_Type = VDMSignificance,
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


        /// <summary>
        /// SVID1 to SVID12 are consecutive values, so (PDOEnum)((int)SVID1 + n - 1) gives the
        /// member for the nth SVID. A member inserted between them would break that arithmetic, and
        /// the same holds for Mode1 to Mode6 below.
        /// </summary>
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
        Charge_Through_Current_Supp,
        Ground_Imp,
        VBus_Imp,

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
        /// <summary>
        /// Data_Size aliases DataSize, so Unchunked_Extended_Msg_Support, the next plain member, is
        /// DataSize + 1.
        /// </summary>
        Data_Size = DataSize,
        Unchunked_Extended_Msg_Support,


        Unconstrained_Power,
        /// <summary>
        /// Only these two PDOEnum members carry a [Description]. Its text spells the name with
        /// spaces instead of underscores.
        /// </summary>
        [Description("SPR Programmable Power Supply")]
        SPR_Programmable_Power_Supply,
        [Description("EPR Programmable Power Supply")]
        EPR_Programmable_Power_Supply,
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
        Extended_Alert_Event_Type,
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
        SPR_Source_PDP,
        EPR_Source_PDP,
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
        Power_Status,
        Power_State_Change,
        Operating_Mode_Flag,
        OCP_Event,
        OTP_Event,
        OVP_Event,
        Extended_Alert_Event,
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
        AVS_Supported,
        Snk_Min_PDP,
        Snk_Opr_PDP,
        Snk_Max_PDP,
        EPR_Snk_Min_PDP,
        EPR_Snk_Opr_PDP,
        EPR_Snk_Max_PDP,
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
        AssuredCapacityPort,
    }

    [System.Serializable]
    public enum PDOEnumNew
    {
        /// <summary>
        /// PDOEnumNew has no aliases, so each name has its own value counting up from Supply_Type =
        /// 0. For example, Voltage is 10 and Maximum_Current is 11, while Voltage is 14 in PDOEnum.
        /// </summary>
        Supply_Type,
        Dual_Role_Power,
        USB_Suspend_Supported,
        Unconstrained_Power,
        USB_Communications_Capable,
        Dual_Role_Data,
        Unchunked_Extended_Messages_Supported,

        EPR_Mode_Capable,
        Reserved,
        Peak_Current,

        Voltage,
        Maximum_Current,
        Maximum_Voltage,
        Minimum_Voltage,
        Maximum_Allowable_Power,

        Programmable_Power_Supply,
        PPS_Power_Limited,

        Higher_Capability,

        Fast_Role_Swap,

        Operational_Current,
        Data_Message_Types,
        Operational_Power,

        Port_Data_Role,
        PDP,
        Adjustable_Voltage_Supply,

        Message_Header,

        Objectposition,
        GiveBackflag,
        CapabilityMismatch,
        NoUSBSuspend,

        Maximum_Operating_Current,
        Maximum_Operating_Power,
        Output_Voltage, 

        Operating_Current,
        Operating_Power,


        Minimum_Operating_Current,
        Minimum_Operating_Power,


        Request_Message_Type,

        EPR_Request,
        EPR_ModeMessage,
        unkown_bitmapNew,
    }

    public enum PDTestResFields
    {
        /// <summary>
        /// Members take 0 through 8 in order. None, listed last, is 8, so default(PDTestResFields)
        /// is Testresult, not None.
        /// </summary>
        Testresult,
        SecTestResult,
        Description,
        Title,
        Result,
        MessageInd,
        StartCapture,
        StopCapture,
        None
    }

    public enum PD_OCP_Mthd
    {
        /// <summary>
        /// The number before each colon equals the member's value (0, 1, 2). NONE follows as 3 and
        /// has no Description.
        /// </summary>
        [Description("0:Over-Current Response")]
        Over_Current_Response,
        [Description("1:Under-Voltage Response")]
        Under_Voltage_Response,
        [Description("2:Both")]
        BOTH,
        NONE
    }

    [System.Serializable]
    public enum PD_PORT_Type
    {
        /// <summary>
        /// UFP, DFP, DRP and NONE take 0 to 3, the same numbers as the matching names in
        /// PortDataRole. CABLE adds 4 after NONE.
        /// </summary>
        [Description("UFP")]
        UFP,
        [Description("DFP")]
        DFP,
        [Description("DRP")]
        DRP,
        [Description("")]
        NONE,
        CABLE,

    }

    [System.Serializable]
    public enum PD_Spec_Revision
    {
        /// <summary>
        /// The values run REVISION_1_0 = 0, REVISION_2_0 = 1, REVISION_3_0 = 2 and RESERVED = 3.
        /// This is the order of the two-bit Specification Revision field in a USB PD message
        /// header. NONE is 4, outside that field's range.
        /// </summary>
        REVISION_1_0,
        REVISION_2_0,
        REVISION_3_0,
        RESERVED,
        NONE
    }
    [System.Serializable]
    public enum PeakCurrentCapability
    {
        /// <summary>
        /// Values 0 to 3 match the number before the colon in each Description, and NONE is 4.
        /// </summary>
        [Description("0:100% IOC")]
        Default_Ioc,
        [Description("1:130% IOC")]
        OverloadCapability1,
        [Description("2:150% IOC")]
        OverloadCapability2,
        [Description("3:200% IOC")]
        OverloadCapability3

        ,
        NONE
    }
    [System.Serializable]
    public enum PortDataRole
    {
        UFP,
        DFP,
        DRP,

        NONE

    }
    [System.Serializable]
    public enum PortPowerRole
    {
        /// <summary>
        /// Sink 0, Source 1, DFP_UFP 2, CablePlug 3 and NONE 4 have the same numbers as the
        /// same-named members of Port_Power_Role. An integer cast between the two enums therefore
        /// keeps those names.
        /// </summary>
        Sink,
        Source,
        DFP_UFP,
        CablePlug,
        NONE
    }

    [System.Serializable]
    public enum Port_Power_Role
    {
        /// <summary>
        /// SINK and SOURCE alias Sink (0) and Source (1). After NONE at 4, CABLE_PLUG_DFP and
        /// CABLE_PLUG_UFP take 5 and 6, which have no counterpart in PortPowerRole.
        /// </summary>
        [Description("SNK")]
        Sink,
        SINK = Sink,
        [Description("SRC")]
        Source,
        SOURCE = Source,
        [Description("DFP_UFP")]
        DFP_UFP,
        [Description("CablePlug")]
        CablePlug,
        [Description("")]
        NONE,
        CABLE_PLUG_DFP,
        CABLE_PLUG_UFP,
    }

    public enum Port_SRC_Power_Type
    {
        [Description("0:Assured")]
        ASSURED,
        [Description("1:Shared")]
        SHARED,
        NONE
    }

    public enum PowerInterruptionAvailable
    {

        /// <summary>
        /// Members take 0 to 3 in the order of their Description prefixes. There is no NONE member,
        /// so default(PowerInterruptionAvailable) is No_Interruption_Possible.
        /// </summary>
        [Description("0:No Interruption Possible")]
        No_Interruption_Possible,
        [Description("1:AC mains/wall power Only")]
        AC_mains_wall_power_Only,
        [Description("2:DC Power Only")]
        DC_Power_Only,
        [Description("3:AC mains/wall power and DC Power")]
        AC_mains_wall_power_and_DC_Power
    }


    [System.Serializable]
    public enum PowerSupplyType
    {
        /// <summary>
        /// Fixed, FixedSupply and E00_Fixed_Supply are all 0. Battery, Variable and Augmented_PDO
        /// follow as 1, 2 and 3, the same order as the two-bit supply type in the top bits of a USB
        /// PD power data object.
        /// </summary>
        [Description("0:Fixed")]
        Fixed,
        FixedSupply = Fixed,
        E00_Fixed_Supply = Fixed,
        [Description("1:Battery")]
        Battery,
        [Description("2:Variable")]
        Variable,
        [Description("3:Augmented")]
        Augmented_PDO,
        /// <summary>
        /// AVS counts on from Augmented_PDO = 3 to 4, and Reserved is pinned to 4 as well, so the
        /// two names share one value. Enum.Parse of either yields 4, and a comparison with either
        /// matches both.
        /// </summary>
        [Description("AVS")]
        AVS,
        Reserved = 4
    }

    public enum ProgrammablePowerSupplyType
    {
        [Description("0:SPR Programmable Power Supply")]
        SPR_Programmable_Power_Supply,
        [Description("0:EPR Adjustable Voltage Supply")]
        EPR_Adjustable_Voltage_Supply

    }
    public enum RegisterDataType
    {

        /// <summary>
        /// NONE is 0, so a default RegisterDataType names no block. Each alias repeats the block
        /// before it, giving EDID1STBLOCK 1, EDID2NDBLOCK 2, SCDCS 3 and DPCD 4.
        /// </summary>
        NONE,
        EDID1STBLOCK,
        EDid = EDID1STBLOCK,
        EDID2NDBLOCK,
        EDidCEAEXT = EDID2NDBLOCK,
        SCDCS,
        SCDCSReg = SCDCS,
        DPCD,
        DPCDAddr = DPCD,

    }

    public enum Repeater_One_Type
    {
        /// <summary>
        /// Values 0 to 2 match the Description prefixes, and NONE is 3. Repeater_Two_Type uses the
        /// same numbers, so a value cast from one to the other lands on the member in the same
        /// position.
        /// </summary>
        [Description("0:SRIS Re-Timer")]
        SRIS_RE_TIMER,
        [Description("1:Bit-Level Re-Timer")]
        BIT_LEV_RE_TIMER,
        [Description("2:Linear Re-driver")]
        Linear_RE_DRIVER,
        NONE
    }
    public enum Repeater_Two_Type
    {
        [Description("0:SRIS Re-Timer")]
        SRIS_RE_TIMER,
        [Description("1:Bit-Level Re-Timer")]
        BIT_LEV_RE_TIMER,
        [Description("2:Linear Re-driver")]
        Linera_RE_DRIVER,
        NONE
    }

    public enum Request_chk
    {
        Request_Chunk,
        Response_Chunk
    }
    public enum ResponderMessageType
    {
        Accept,
        Reject,
        Not_Supported,
        Wait
    }
    public enum Retimer_Type
    {
        [Description("0:SRIS")]
        SRIS,
        [Description("1:Bit-Level")]
        BIT_LEVEL,
        NONE
    }
    [System.Serializable]
    public enum RpValue
    {
        /// <summary>
        /// Rp_Default_900mA, Rp_1_5A and Rp_3A take 0, 1 and 2, matching their Description
        /// prefixes. The Deterministic_ members continue at 3 to 5, and NONE is 6.
        /// </summary>
        [Description("0:Default")]
        Rp_Default_900mA,
        [Description("1:1.5A")]
        Rp_1_5A,
        [Description("2:3A")]
        Rp_3A,
        Deterministic_CC1,
        Deterministic_CC2,
        Deterministic_VConn,
        NONE
    }

    public enum SBUTypc
    {
        /// <summary>
        /// sbu_Passive is 0 and sbu_Active is 1, as their Description prefixes give. There is no
        /// NONE member.
        /// </summary>
        [Description("0:SBU is Passive")]
        sbu_Passive,
        [Description("1:SBU is Active")]
        sbu_Active
    }

    // Names other folders use are aliases of the members here. Where such a name stands first (X, then ORIGINAL = X), the order is on purpose: it keeps ToString()/[Description] on the original name.
    [System.Serializable]
    public enum SOP_TYPE
    {
        SOP,
        SOP1,
        SOP_PRIME = SOP1,
        SOP_Prime = SOP1,
        SOPPrime = SOP1,
        SOP2,
        SOP_PEIME_PRIME = SOP2,
        SOPDoublePrime = SOP2,
        SOP_DEBUG1,
        SOP_DEBUG = SOP_DEBUG1,
        SOPPrimeDbg = SOP_DEBUG1,
        SOPDoublePrimeDbg,
        /// <summary>
        /// SOP_DEBUG_PEIME_PRIME names SOP_DEBUG2 before it is declared. C# allows this because
        /// SOP_DEBUG2 resolves to SOPDoublePrimeDbg without a cycle, so both hold 4, as does
        /// SOP2_DBG.
        /// </summary>
        SOP_DEBUG_PEIME_PRIME = SOP_DEBUG2,
        SOP_DEBUG2 = SOPDoublePrimeDbg,
        SOP2_DBG = SOP_DEBUG2,
        /// <summary>
        /// HARD_RESET takes the value after SOP2_DBG, which is 5. CABLE_RESET, SINK_TX and EOP
        /// follow as 6, 7 and 8.
        /// </summary>
        HARD_RESET,
        Hard_Reset = HARD_RESET,
        CABLE_RESET,
        SINK_TX,
        EOP,
        /// <summary>
        /// SOP_ERROR is pinned to 128 and NONE is pinned back to 9, so counting resumes after EOP.
        /// UNKNOWN and UnKnown are 10, SOP_DEBUG_PRIME is 11, BIST is 12, EDGE_SOP is 13, SOP3 is
        /// 14 and SOP4 is 15. None of these collides with 128.
        /// </summary>
        SOP_ERROR = 128,
        NONE = 9,
        UNKNOWN,
        UnKnown = UNKNOWN,
        SOP_DEBUG_PRIME,
        BIST,
        EDGE_SOP,
        SOP3,
        SOP4,
    }
    public enum SRC_PD_OCP_UV_TRESHOLD_TYPE
    {
        [Description("0:Value")]
        VALUE,
        [Description("1:Percentage")]
        PERCENTAGE,
        NONE
    }
    public enum SelectPort
    {

        /// <summary>
        /// Members are numbered in the order listed, from Hdmi_Sink_Port = 0 to DP_Src_Port = 7.
        /// There is no NONE member.
        /// </summary>
        Hdmi_Sink_Port,
        Hdmi_Src_Port,
        Hdmi_Cable_Port,
        Sink_Port,
        Src_Port,
        DP_Legacy,
        DP_Sink_Port,
        DP_Src_Port,

    }

    public enum SkipCondition
    {
        /// <summary>
        /// None is last at 3, so default(SkipCondition) is Condition1, not None.
        /// </summary>
        Condition1,
        Condition2,
        Condition3,
        None

    }
    public enum SpecRevision
    {
        /// <summary>
        /// PD_2_0 starts at 1, so PD_3_0 is 2 and NONE is 3, each matching the number in its
        /// Description. The value 0, which default(SpecRevision) produces, names no member, and its
        /// ToString gives "0".
        /// </summary>
        [Description("1:Revision 2.0")]
        PD_2_0 = 1,
        [Description("2:Revision 3.0")]
        PD_3_0,
        [Description("Unknown Revision")]
        NONE
    }

    [System.Serializable]
    public enum SpecificationRevision_PD
    {
        /// <summary>
        /// Revision_1, Revision_2 and Revision_3 are 0, 1 and 2. REV30 and V3_0 alias 2, and
        /// Reserved continues as 3. These are the same numbers as PD_Spec_Revision up to its
        /// RESERVED.
        /// </summary>
        Revision_1,
        Revision_2,
        Revision_3,
        REV30 = Revision_3,
        V3_0 = Revision_3,
        Reserved
    }

    public enum Status
    {
        /// <summary>
        /// NO is 0 and YES is 1, as their Description prefixes give. NONE is 2, so default(Status)
        /// is NO, not NONE.
        /// </summary>
        [Description("0:NO")]
        NO,
        [Description("1:YES")]
        YES,
        NONE
    }
    [System.Serializable]
    public enum SupportedPDMode
    {
        /// <summary>
        /// PD_2_0 is 0 here but 1 in SpecRevision, so same-named members of the two enums do not
        /// share values.
        /// </summary>
        PD_2_0,
        PD_3_0,
        BOTH,
        NONE
    }

    [System.Serializable]
    public enum SwitchState
    {
        OFF,
        ON
    }

    public enum TestRunningStatus
    {
        NOT_STARTED,
        RUNNING,
        COMPLETED
    }
    public enum TesterDisableMessages
    {
        /// <summary>
        /// Apart from Clear_All_Configurations, which is 0, and Unknown, each member is a single
        /// bit. Values can therefore be combined with | and tested with &amp;. Request is bit 28
        /// (268435456), though it is listed second. There is no [Flags] attribute, so ToString on a
        /// combination such as GoodCRC | Reject (17) returns "17" instead of the names.
        /// </summary>
        Clear_All_Configurations = 0,
        Request = 1 << 28,
        GoodCRC = 1 << 0,
        Accept_in_PDC = 1 << 2,
        Accept_in_Softreset = 1 << 3,
        Reject = 1 << 4,
        Ping = 1 << 5,
        Get_Source_cap = 1 << 7,
        Get_Sink_Cap = 1 << 8,
        DR_Swap_Accept = 1 << 9,
        PR_Swap_PS_RDY = 1 << 10,
        VCONN_Swap_Accept = 1 << 11,
        HardReset = 1 << 13,
        SourceCap = 1 << 17,
        SinkCap = 1 << 19,
        PS_RDY = 1 << 30,
        /// <summary>
        /// Shift binds tighter than |, so Unknown is (1 &lt;&lt; 30) | 1 = 1073741825. That value
        /// holds both the PS_RDY bit and the GoodCRC bit.
        /// </summary>
        Unknown = 1 << 30 | 1
    }
    [System.Serializable]
    public enum TesterPowerRole
    {
        SRC_ONLY,
        SNK_ONLY,
        SRC_Dual_Role,
        SNK_Dual_Role,
        NONE
    }

    [System.Serializable]
    public enum Tester_VBus_Capacitance
    {
        /// <summary>
        /// VBUS_CAPACITANCE_DEFAULT is 0, so default(Tester_VBus_Capacitance) is the
        /// default-capacitance member.
        /// </summary>
        VBUS_CAPACITANCE_DEFAULT,
        VBUS_CAPACITANCE_1MF,
        VBUS_CAPACITANCE_10MF,
        VBUS_CAPACITANCE_100MF
    }
    public enum Type_C_Plug_Receptacle
    {
        [Description("0:Plug")]
        PLUG,
        [Description("1:Receptacle")]
        RECEPTACLE,
        NONE
    }
    public enum Type_C_Power_SRC
    {
        /// <summary>
        /// EXT_POWERED, UFP_POWERED and BOTH take 0, 1 and 2, as their Description prefixes give,
        /// and NONE is 3. Type_C_State_Machine below follows the same pattern with SRC, SNK, DRP
        /// and NONE.
        /// </summary>
        [Description("0:Externally Powered")]
        EXT_POWERED,
        [Description("1:UFP-powered")]
        UFP_POWERED,
        [Description("2:Both")]
        BOTH,
        NONE
    }
    public enum Type_C_State_Machine
    {
        [Description("0:SRC")]
        SRC,
        [Description("1:SNK")]
        SNK,
        [Description("2:DRP")]
        DRP,
        NONE

    }
    public enum Type_C_To_Type_C_CAP_VDM_V2
    {
        /// <summary>
        /// USB_Type_C is pinned to 2, so Captive is 3, matching their Description prefixes, and
        /// NONE is 4. default(Type_C_To_Type_C_CAP_VDM_V2) is 0, which names no member.
        /// </summary>
        [Description("2:USB Type-C")]
        USB_Type_C = 2,
        [Description("3:Captive")]
        Captive,
        NONE
    }
    public enum USB4DPBitRate
    {
        /// <summary>
        /// RBR to HBR3 take 0 to 3, the numbers before the colons in their Descriptions.
        /// </summary>
        [Description("0:RBR")]
        RBR,
        [Description("1:HBR")]
        HBR1,
        [Description("2:HBR2")]
        HBR2,
        [Description("3:HBR3")]
        HBR3
    }
    public enum USB4MaxSpeed
    {
        [Description("0:Gen 2(20 Gb)")]
        Gen2,
        [Description("1:Gen 3(40 Gb)")]
        Gen3
    }
    public enum USB4NumDPLane
    {
        /// <summary>
        /// Each value equals its lane count, so casting to int yields 1, 2 or 4. No member has the
        /// value 0 or 3, and default(USB4NumDPLane) is 0.
        /// </summary>
        [Description("1:_1lane")]
        _1Lane = 0x1,
        [Description("2:_2lanes")]
        _2Lanes = 0x2,
        [Description("4:_4lanes")]
        _4Lanes = 0x4
    }
    public enum USB4TBT3NotSupported
    {
        [Description("0:TBT3-Compatible")]
        TBT3_Compatible,
        [Description("1:Not TBT3-Compatible")]
        Not_TBT3_Compatible
    }
    public enum USBPDDeviceType
    {
        /// <summary>
        /// Consumer_Only through AltMode_Device take 0 to 6. Type_C_Only is pinned to 8, so Unknown
        /// is 9, and the members after it run from SourceOrSink = 10 to
        /// USBPDDeviceType_CABLE_PD_3_1 = 16. No member has the value 7.
        /// </summary>
        [Description("0:Consumer Only")]
        Consumer_Only,
        [Description("1:Consumer/Provider")]
        Consumer_Provider,
        [Description("2:Provider/Consumer")]
        Provider_Consumer,
        [Description("3:Provider Only")]
        Provider_Only,
        [Description("4:DRP")]
        DRP,
        [Description("5:eMarker")]
        Cable,
        [Description("6:AltMode Device")]
        AltMode_Device,
        [Description("7:Type C Only")]
        Type_C_Only = 8,
        [Description("8:Please select DUT type")]
        Unknown,
        SourceOrSink,
        USBPDDeviceType_NONE,
        USBPDDeviceType_RESERVED,
        USBPDDeviceType_HUB,
        USBPDDeviceType_PERIPHERAL,
        USBPDDeviceType_CABLE_PD_3_0_OR_LOWER,
        USBPDDeviceType_CABLE_PD_3_1,

    }
}
