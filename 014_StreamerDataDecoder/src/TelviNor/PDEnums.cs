/*
 * Declares the shared enumerations for the PD test code: message and data-object field names, port
 * roles, capability options, tester configuration, transaction kinds and VDM commands. The file
 * holds only enum declarations. Many members carry System.ComponentModel.DescriptionAttribute text
 * for display, and some types are marked Serializable. Members without an explicit value take
 * ordinals from 0 in declaration order, and an uninitialised field of any of these types holds 0.
 * Explicit values appear where the number itself matters, as with the bit masks in
 * TesterDisableMessages.
 */
using System;
using System.ComponentModel;

namespace TelviNor
{
    /// <summary>
    /// Serializable with implicit ordinals: Message_Type is 0, Port_Data_Role is 1, and so on down
    /// the list. Serialized or stored numbers depend on this order, so a member inserted mid-list
    /// shifts the value of every member after it.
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
        Unchunked_Extended_Msg_Support,
        Unconstrained_Power,
        /// <summary>
        /// These are the only two members of PDOEnum with Description text, which gives a spaced
        /// display form of the underscored name.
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
        /// <summary>
        /// Unknown sits mid-list rather than last, so it is not the largest value; Type through
        /// AssuredCapacityPort all number above it.
        /// </summary>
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

    /// <summary>
    /// Implicit ordinals run from Testresult = 0 to None = 8.
    /// </summary>
    public enum PDTestResFields
    {
        Testresult,
        SecTestResult,
        Description,
        Title,
        Result,
        MessageInd,
        StartCapture,
        StopCapture,
        None,
    }

    /// <summary>
    /// Ordinals 0 to 2 match the numeric prefix of each Description; NONE is 3 and has no
    /// Description.
    /// </summary>
    public enum PD_OCP_Mthd
    {
        [Description("0:Over-Current Response")]
        Over_Current_Response,
        [Description("1:Under-Voltage Response")]
        Under_Voltage_Response,
        [Description("2:Both")]
        BOTH,
        NONE,
    }

    [Serializable]
    public enum PD_PORT_Type
    {
        [Description("UFP")]
        UFP,
        [Description("DFP")]
        DFP,
        [Description("DRP")]
        DRP,
        [Description("")]
        NONE,
    }

    /// <summary>
    /// Ordinals 0 to 3 match the Description prefixes, which give each member's percentage of IOC;
    /// NONE is 4.
    /// </summary>
    [Serializable]
    public enum PeakCurrentCapability
    {
        [Description("0:100% IOC")]
        Default_Ioc,
        [Description("1:130% IOC")]
        OverloadCapability1,
        [Description("2:150% IOC")]
        OverloadCapability2,
        [Description("3:200% IOC")]
        OverloadCapability3,
        NONE,
    }

    /// <summary>
    /// Member names and ordinals match PD_PORT_Type (UFP 0, DFP 1, DRP 2, NONE 3), so a cast
    /// through int between the two types keeps the same name.
    /// </summary>
    [Serializable]
    public enum PortDataRole
    {
        UFP,
        DFP,
        DRP,
        NONE,
    }

    /// <summary>
    /// Shares names and ordinals with Port_Power_Role, from Sink = 0 to NONE = 4. The other type
    /// adds short Description labels such as SNK and SRC.
    /// </summary>
    [Serializable]
    public enum PortPowerRole
    {
        Sink,
        Source,
        DFP_UFP,
        CablePlug,
        NONE,
    }

    [Serializable]
    public enum Port_Power_Role
    {
        [Description("SNK")]
        Sink,
        [Description("SRC")]
        Source,
        [Description("DFP_UFP")]
        DFP_UFP,
        [Description("CablePlug")]
        CablePlug,
        [Description("")]
        NONE,
    }

    public enum Port_SRC_Power_Type
    {
        [Description("0:Assured")]
        ASSURED,
        [Description("1:Shared")]
        SHARED,
        NONE,
    }

    /// <summary>
    /// No NONE member exists here, so the default value 0 is No_Interruption_Possible. Ordinals 0
    /// to 3 match the Description prefixes.
    /// </summary>
    public enum PowerInterruptionAvailable
    {
        [Description("0:No Interruption Possible")]
        No_Interruption_Possible,
        [Description("1:AC mains/wall power Only")]
        AC_mains_wall_power_Only,
        [Description("2:DC Power Only")]
        DC_Power_Only,
        [Description("3:AC mains/wall power and DC Power")]
        AC_mains_wall_power_and_DC_Power,
    }

    /// <summary>
    /// Values are explicit; Fixed 0, Battery 1, Variable 2 and Augmented_PDO 3 match their
    /// Description prefixes.
    /// </summary>
    [Serializable]
    public enum PowerSupplyType
    {
        [Description("0:Fixed")]
        Fixed = 0,
        [Description("1:Battery")]
        Battery = 1,
        [Description("2:Variable")]
        Variable = 2,
        [Description("3:Augmented")]
        Augmented_PDO = 3,
        [Description("AVS")]
        AVS = 4,
        Reserved = 4,
    }

    public enum ProgrammablePowerSupplyType
    {
        [Description("0:SPR Programmable Power Supply")]
        SPR_Programmable_Power_Supply,
        [Description("0:EPR Adjustable Voltage Supply")]
        EPR_Adjustable_Voltage_Supply,
    }

    /// <summary>
    /// Ordinals 0 to 2 match the Description prefixes; NONE is 3. Repeater_Two_Type below uses the
    /// same numbering.
    /// </summary>
    public enum Repeater_One_Type
    {
        [Description("0:SRIS Re-Timer")]
        SRIS_RE_TIMER,
        [Description("1:Bit-Level Re-Timer")]
        BIT_LEV_RE_TIMER,
        [Description("2:Linear Re-driver")]
        Linear_RE_DRIVER,
        NONE,
    }

    public enum Repeater_Two_Type
    {
        [Description("0:SRIS Re-Timer")]
        SRIS_RE_TIMER,
        [Description("1:Bit-Level Re-Timer")]
        BIT_LEV_RE_TIMER,
        [Description("2:Linear Re-driver")]
        Linera_RE_DRIVER,
        NONE,
    }

    /// <summary>
    /// Request_Chunk is 0 and the default; Response_Chunk is 1.
    /// </summary>
    public enum Request_chk
    {
        Request_Chunk,
        Response_Chunk,
    }

    public enum ResponderMessageType
    {
        Accept,
        Reject,
        Not_Supported,
        Wait,
    }

    /// <summary>
    /// SRIS is 0 and BIT_LEVEL is 1, matching their prefixes; NONE is 2.
    /// </summary>
    public enum Retimer_Type
    {
        [Description("0:SRIS")]
        SRIS,
        [Description("1:Bit-Level")]
        BIT_LEVEL,
        NONE,
    }

    /// <summary>
    /// Only the first three members carry Descriptions, with prefixes 0 to 2; Deterministic_CC1,
    /// Deterministic_CC2 and Deterministic_VConn follow as 3 to 5, and NONE is 6.
    /// </summary>
    public enum RpValue
    {
        [Description("0:Default")]
        Rp_Default_900mA,
        [Description("1:1.5A")]
        Rp_1_5A,
        [Description("2:3A")]
        Rp_3A,
        Deterministic_CC1,
        Deterministic_CC2,
        Deterministic_VConn,
        NONE,
    }

    public enum SBUTypc
    {
        [Description("0:SBU is Passive")]
        sbu_Passive,
        [Description("1:SBU is Active")]
        sbu_Active,
    }

    /// <summary>
    /// Serializable with explicit values. SOP through EOP run 0 to 8, NONE is 9 and UNKNOWN is 10,
    /// while SOP_ERROR is 0x80 (128) and stands outside that consecutive run even though it is
    /// declared before NONE.
    /// </summary>
    [Serializable]
    public enum SOP_TYPE
    {
        SOP = 0,
        SOP1 = 1,
        SOP2 = 2,
        SOP_DEBUG1 = 3,
        SOP_DEBUG2 = 4,
        HARD_RESET = 5,
        CABLE_RESET = 6,
        SINK_TX = 7,
        EOP = 8,
        SOP_ERROR = 0x80,
        NONE = 9,
        UNKNOWN = 10,
    }

    /// <summary>
    /// VALUE is 0 and PERCENTAGE is 1, matching their prefixes; NONE is 2.
    /// </summary>
    public enum SRC_PD_OCP_UV_TRESHOLD_TYPE
    {
        [Description("0:Value")]
        VALUE,
        [Description("1:Percentage")]
        PERCENTAGE,
        NONE,
    }

    /// <summary>
    /// Condition1 to Condition3 are 0 to 2 and None is 3, so the default value is Condition1, not
    /// None.
    /// </summary>
    public enum SkipCondition
    {
        Condition1,
        Condition2,
        Condition3,
        None,
    }

    /// <summary>
    /// Numbering starts at 1 to match the Description prefixes: PD_2_0 is 1, PD_3_0 is 2 and NONE
    /// is 3. No member has the value 0, so an uninitialised field of this type holds a value that
    /// matches no name.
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

    /// <summary>
    /// Each ordinal is one less than the number in its name: Revision_1 is 0, Revision_2 is 1,
    /// Revision_3 is 2, and Reserved is 3.
    /// </summary>
    [Serializable]
    public enum SpecificationRevision_PD
    {
        Revision_1,
        Revision_2,
        Revision_3,
        Reserved,
    }

    /// <summary>
    /// NO is 0 and YES is 1, as the prefixes show; NONE is 2.
    /// </summary>
    public enum Status
    {
        [Description("0:NO")]
        NO,
        [Description("1:YES")]
        YES,
        NONE,
    }

    /// <summary>
    /// PD_2_0 is 0, so the default is a concrete mode rather than NONE, which is 3.
    /// </summary>
    [Serializable]
    public enum SupportedPDMode
    {
        PD_2_0,
        PD_3_0,
        BOTH,
        NONE,
    }

    /// <summary>
    /// OFF is 0 and is the default; ON is 1.
    /// </summary>
    [Serializable]
    public enum SwitchState
    {
        OFF,
        ON,
    }

    /// <summary>
    /// Not_Set is the last member (6), so default(TestCable) is PELDATOR_CABLE_1 (0) rather than
    /// Not_Set.
    /// </summary>
    public enum TestCable
    {
        [Description("PELDATOR Test Cable 1")]
        PELDATOR_CABLE_1,
        [Description("PELDATOR Test Cable 2")]
        PELDATOR_CABLE_2,
        [Description("USB-C STD Test Cable 1")]
        TypeC_Cable_1,
        [Description("USB-C STD Test Cable 2")]
        TypeC_Cable_2,
        [Description("Captive Cable")]
        CAPTIVE_CABLE,
        [Description("No Test Cable")]
        NO_CABLE,
        [Description("Not Set")]
        Not_Set,
    }

    /// <summary>
    /// NOT_STARTED is 0, so a freshly created status field starts there; COMPLETED is 2.
    /// </summary>
    public enum TestRunningStatus
    {
        NOT_STARTED,
        RUNNING,
        COMPLETED,
    }

    /// <summary>
    /// Every non-zero member except Unknown is a single bit, so several can be OR-ed into one mask
    /// and checked with a bitwise AND. Clear_All_Configurations sets no bit. For example, Reject |
    /// Ping is 0x10 | 0x20 = 0x30. The enum has no Flags attribute, so ToString on that combination
    /// prints "48" rather than member names.
    /// </summary>
    public enum TesterDisableMessages
    {
        Clear_All_Configurations = 0,
        Request = 0x10000000,
        GoodCRC = 0x1,
        Accept_in_PDC = 0x4,
        Accept_in_Softreset = 0x8,
        Reject = 0x10,
        Ping = 0x20,
        Get_Source_cap = 0x80,
        Get_Sink_Cap = 0x100,
        DR_Swap_Accept = 0x200,
        PR_Swap_PS_RDY = 0x400,
        VCONN_Swap_Accept = 0x800,
        HardReset = 0x2000,
        SourceCap = 0x20000,
        SinkCap = 0x80000,
        PS_RDY = 0x40000000,
        Unknown = 0x40000001,
    }

    /// <summary>
    /// SRC_ONLY is 0 and the default; NONE is 4.
    /// </summary>
    [Serializable]
    public enum TesterPowerRole
    {
        SRC_ONLY,
        SNK_ONLY,
        SRC_Dual_Role,
        SNK_Dual_Role,
        NONE,
    }

    /// <summary>
    /// VBUS_CAPACITANCE_DEFAULT is 0, so an unset field selects it.
    /// </summary>
    [Serializable]
    public enum Tester_VBus_Capacitance
    {
        VBUS_CAPACITANCE_DEFAULT,
        VBUS_CAPACITANCE_1MF,
        VBUS_CAPACITANCE_10MF,
        VBUS_CAPACITANCE_100MF,
    }

    /// <summary>
    /// Read is 0, Write is 1 and NONE is 2.
    /// </summary>
    public enum TxnOperation
    {
        Read,
        Write,
        NONE,
    }

    /// <summary>
    /// Values are explicit. NULL (0x100) and HPD (0x101) do not fit in a byte, so the int
    /// underlying type is needed: a cast to byte would turn them into 0 and 1. The control values
    /// run 0x10 to 0x13, and DATA is 0xFF.
    /// </summary>
    public enum TxnType
    {
        STOP = 0x10,
        START = 0x11,
        ACK = 0x12,
        NCK = 0x13,
        DATA = 0xFF,
        NULL = 0x100,
        HPD = 0x101,
    }

    /// <summary>
    /// PLUG is 0 and RECEPTACLE is 1, matching the prefixes; NONE is 2. The two Type-C enums below
    /// follow the same pattern, with ordinals 0 to 2 matching their prefixes and NONE at 3.
    /// </summary>
    public enum Type_C_Plug_Receptacle
    {
        [Description("0:Plug")]
        PLUG,
        [Description("1:Receptacle")]
        RECEPTACLE,
        NONE,
    }

    public enum Type_C_Power_SRC
    {
        [Description("0:Externally Powered")]
        EXT_POWERED,
        [Description("1:UFP-powered")]
        UFP_POWERED,
        [Description("2:Both")]
        BOTH,
        NONE,
    }

    public enum Type_C_State_Machine
    {
        [Description("0:SRC")]
        SRC,
        [Description("1:SNK")]
        SNK,
        [Description("2:DRP")]
        DRP,
        NONE,
    }

    /// <summary>
    /// Values start at 2 to match the Description prefixes, and NONE is 4. Value 0 has no member,
    /// so an uninitialised field matches no name.
    /// </summary>
    public enum Type_C_To_Type_C_CAP_VDM_V2
    {
        [Description("2:USB Type-C")]
        USB_Type_C = 2,
        [Description("3:Captive")]
        Captive = 3,
        NONE = 4,
    }

    /// <summary>
    /// Ordinals 0 to 3 match the Description prefixes, and there is no NONE member, so the default
    /// is RBR.
    /// </summary>
    public enum USB4DPBitRate
    {
        [Description("0:RBR")]
        RBR,
        [Description("1:HBR")]
        HBR1,
        [Description("2:HBR2")]
        HBR2,
        [Description("3:HBR3")]
        HBR3,
    }

    /// <summary>
    /// Gen2 is 0 and Gen3 is 1, as the prefixes show.
    /// </summary>
    public enum USB4MaxSpeed
    {
        [Description("0:Gen 2(20 Gb)")]
        Gen2,
        [Description("1:Gen 3(40 Gb)")]
        Gen3,
    }

    /// <summary>
    /// Each value equals its lane count (1, 2 or 4), so casting to int gives the number of lanes
    /// directly; 0 and 3 have no member.
    /// </summary>
    public enum USB4NumDPLane
    {
        [Description("1:_1lane")]
        _1Lane = 1,
        [Description("2:_2lanes")]
        _2Lanes = 2,
        [Description("4:_4lanes")]
        _4Lanes = 4,
    }

    /// <summary>
    /// TBT3_Compatible is 0 and the default; Not_TBT3_Compatible is 1.
    /// </summary>
    public enum USB4TBT3NotSupported
    {
        [Description("0:TBT3-Compatible")]
        TBT3_Compatible,
        [Description("1:Not TBT3-Compatible")]
        Not_TBT3_Compatible,
    }

    /// <summary>
    /// Values are explicit, so reordering the declarations does not change any member's number;
    /// Consumer_Only = 0 is the default.
    /// </summary>
    public enum USBPDDeviceType
    {
        [Description("0:Consumer Only")]
        Consumer_Only = 0,
        [Description("1:Consumer/Provider")]
        Consumer_Provider = 1,
        [Description("2:Provider/Consumer")]
        Provider_Consumer = 2,
        [Description("3:Provider Only")]
        Provider_Only = 3,
        [Description("4:DRP")]
        DRP = 4,
        [Description("5:eMarker")]
        Cable = 5,
        [Description("6:AltMode Device")]
        AltMode_Device = 6,
        [Description("7:Type C Only")]
        Type_C_Only = 8,
        [Description("8:Please select DUT type")]
        Unknown = 9,
    }

    /// <summary>
    /// Ordinals 0 to 4 match the Description prefixes; NONE is 5.
    /// </summary>
    public enum USB_SPEED
    {
        [Description("0:USB 2")]
        USB_2,
        [Description("1:USB 3.2 Gen 1x1")]
        USB_3_2_Gen_1x1,
        [Description("2:USB 3.2 Gen 2x1")]
        USB_3_2_Gen_2x1,
        [Description("3:USB 3.2 Gen 1x2")]
        USB_3_2_Gen_1x2,
        [Description("4:USB 3.2 Gen 2x2")]
        USB_3_2_Gen_2x2,
        NONE,
    }

    /// <summary>
    /// Disable_VCONN is 0, so an uninitialised setting leaves VCONN disabled.
    /// </summary>
    public enum VCONNLoading
    {
        Disable_VCONN,
        VCONN_TO_CC1,
        VCONN_TO_CC2,
        Enable_VCONNCC1orCC2,
    }

    /// <summary>
    /// Values 0 to 7 are consecutive, then the numbering jumps to DP_StatusUpdate = 16, so 8 to 15
    /// have no name. Each SVID_Specific_N member has the value N, from 18 to 31. SVID_Cable is 32
    /// and Unstructured_VDM is 33.
    /// </summary>
    [Serializable]
    public enum VDM_CMD
    {
        Reserved = 0,
        Discover_ID = 1,
        Discover_SVID = 2,
        Discover_Mode = 3,
        Enter_Mode = 4,
        Exit_Mode = 5,
        Attention = 6,
        Unknown = 7,
        DP_StatusUpdate = 16,
        DP_Configure = 17,
        SVID_Specific_18 = 18,
        SVID_Specific_19 = 19,
        SVID_Specific_20 = 20,
        SVID_Specific_21 = 21,
        SVID_Specific_22 = 22,
        SVID_Specific_23 = 23,
        SVID_Specific_24 = 24,
        SVID_Specific_25 = 25,
        SVID_Specific_26 = 26,
        SVID_Specific_27 = 27,
        SVID_Specific_28 = 28,
        SVID_Specific_29 = 29,
        SVID_Specific_30 = 30,
        SVID_Specific_31 = 31,
        SVID_Cable = 32,
        Unstructured_VDM = 33,
    }

    /// <summary>
    /// Values are explicit, non-contiguous and declared out of numeric order; Unknown = 0 is the
    /// default.
    /// </summary>
    [Serializable]
    public enum VDM_CMD_QC
    {
        Charger_Case_Temp = 16,
        Charger_Connector_Temp = 11,
        Voltage_at_Connector = 6,
        Charger_Type = 12,
        Charger_Protocol_Version = 14,
        Charger_Status = 8,
        Charger_Temp = 9,
        Unknown = 0,
    }

    /// <summary>
    /// Implicit ordinals run from Initiator = 0 through Responder_ACK 1, Responder_NAK 2,
    /// Responder_BUSY 3 and UNKNOWN 4, to Unstructured_VDM 5.
    /// </summary>
    [Serializable]
    public enum VDM_CMD_Type
    {
        [Description("Interruptible")]
        Initiator,
        Responder_ACK,
        Responder_NAK,
        Responder_BUSY,
        UNKNOWN,
        [Description("Interruptible")]
        Unstructured_VDM,
    }

    /// <summary>
    /// Values are explicit and fit in a byte (0xA0, 0x50, 0xFF); UNKNOWN = 0 is the default.
    /// </summary>
    [Serializable]
    public enum VDM_CMD_Type_QC
    {
        ACK = 0xA0,
        NACK = 0x50,
        Device_Cmd = 0xFF,
        UNKNOWN = 0,
    }

    /// <summary>
    /// Values are explicit as 0, 1, 3, 4, 6 and 7, so 2 and 5 have no member.
    /// </summary>
    public enum VDM_PRODUCT_Type_Cable
    {
        [Description("")]
        Undefined = 0,
        [Description("")]
        Reserved = 1,
        [Description("3:Passive Cable")]
        Passive_Cable = 3,
        [Description("4:Active Cable")]
        Active_Cable = 4,
        [Description("6:Vconn Powered Device")]
        VCONN_POWERED_DEVICE = 6,
        UNKNOWN = 7,
    }

    /// <summary>
    /// Ordinals 0 to 4 match the Description prefixes; Reserved is 5 and UNKNOWN is 6.
    /// </summary>
    public enum VDM_PRODUCT_Type_DFP
    {
        [Description("0:Undefined")]
        Undefined,
        [Description("1:PDUSB Hub")]
        Hub,
        [Description("2:PDUSB Host")]
        Host,
        [Description("3:Power Brick")]
        Power_Brick,
        [Description("4:Alternate Mode Controller (AMC)")]
        AMC,
        Reserved,
        UNKNOWN,
    }

    /// <summary>
    /// Ordinals 0 to 5 match the Description prefixes; VPD is 6 and UNKNOWN is 7.
    /// </summary>
    public enum VDM_PRODUCT_Type_UFP
    {
        [Description("0:Undefined")]
        Undefined,
        [Description("1:PDUSB Hub")]
        Hub,
        [Description("2:PDUSB Peripheral")]
        Peripheral,
        [Description("3:PSD")]
        PSD,
        [Description("4:Reserved")]
        Reserved,
        [Description("5:Alternate Mode Adapter(AMA)")]
        AMA,
        [Description("")]
        VPD,
        UNKNOWN,
    }

    /// <summary>
    /// PORT, CABLE and RE_TIMER are 0 to 2, matching the prefixes; NONE is 3.
    /// </summary>
    public enum VIF_Product_Type
    {
        [Description("0:Port Product")]
        PORT,
        [Description("1:Cable")]
        CABLE,
        [Description("2:Re-timer")]
        RE_TIMER,
        NONE,
    }

    public enum VPDChargerThroughCurrent
    {
        [Description("0:3A_Capable")]
        _3A_Capable,
        [Description("0:5A_Capable")]
        _5A_Capable,
    }

    /// <summary>
    /// Ordinals 0 to 3 match the Description prefixes; _20V is 0 and the default.
    /// </summary>
    public enum VPDMaxVbusVoltage
    {
        [Description("0:_20V")]
        _20V,
        [Description("1:_30V_deprecated")]
        _30V,
        [Description("2:_40V_deprecated")]
        _40V,
        [Description("3:_50V")]
        _50V,
    }
}
