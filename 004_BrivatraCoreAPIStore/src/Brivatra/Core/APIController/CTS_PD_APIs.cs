/*
 * Declares the enumerations that give names to the numeric codes used across the API controller,
 * covering link rates, lanes, roles, resistor selection, transactions, DMA, ADC and SD-card
 * control. Many types give several names to one value, so aliases such as HBR2 and gbps_lane_5_4
 * compare equal, and .NET may print either name for that value. Several types start above zero and
 * leave 0 unnamed, so a default-initialized field holds a value with no name. The same name can
 * carry different numbers in different types, so casting one enum to another does not keep its
 * meaning.
 */
namespace Brivatra.Core.APIController
{
    /// <summary>
    /// Each code times 0.27 gives the per-lane rate in the member's name: 0x06 is 6, and 6 × 0.27 =
    /// 1.62; 0x1E is 30, which gives 8.1.
    /// </summary>
    public enum LinkRate
    {
        gbps_lane_1_62 = 0x06,
        gbps_lane_2_7 = 0x0A,
        gbps_lane_5_4 = 0x14,
        gbps_lane_8_1 = 0x1E,
        HBR2 = gbps_lane_5_4
    }

    /// <summary>
    /// Values are implicit from 0. LANE_4 is declared equal to ThreeLane, so it holds 2, which is
    /// the number DPLaneCount uses for FourLane.
    /// </summary>
    public enum LaneCount
    {
        OneLane,
        TwoLane,
        ThreeLane,
        LANE_4 = ThreeLane,
    }

    public enum ControlCmds
    {
        DETACH = 0,
        ATTACH = 1,
        Stop = DETACH,
        Start = ATTACH,
    }

    /// <summary>
    /// Only two distinct values exist, 2 and 3, and every other member is an alias of one of them.
    /// </summary>
    public enum OperationMode
    {
        Analyzer = 2,
        Exerciser = 3,
        SnifferMode = Analyzer,
        Capture = Analyzer,
        ExerciserMode = Exerciser,
        Generate = Exerciser,
        E_EXERCISER = Exerciser,
        STANDALONE = Exerciser,
        SoftwareProtocol = Exerciser,
    }

    public enum OperationRole
    {
        Sink = 0x00,
        Source = 0x01,
        CableTesting = 0x02,
        PG = 0x03,
        SINK = Sink,
        UFP = Sink,
        DFP = Source,
    }

    /// <summary>
    /// Only 0x00 and 0x03 are used, so 1 and 2 have no name here, unlike OperationRole, where 0x01
    /// is Source.
    /// </summary>
    public enum  OperationRolePD
    {
        Sink_DFP = 0x00,
        Source_DFP = 0x03,
        Sink = Sink_DFP,
        Source = Source_DFP,
        SourceInv = Source_DFP,
        E_PORT_SINK = Sink_DFP,
        E_PORT_SOURCE = Source_DFP
    }

    /// <summary>
    /// The CC1_CC2 code 0x03 equals 0x01 | 0x02, the two single-line codes combined, while 0x04
    /// lies outside that pattern.
    /// </summary>
    public enum RaSelection
    {
        Disable_Ra = 0x00,
        Enable_Ra_CC1 = 0x01,
        Enable_Ra_CC2 = 0x02,
        Enable_Ra_CC1_CC2 = 0x03,
        Enable_Ra_Based_On_Communication = 0x04
    }

    public enum RdSelection
    {
        Disable_Rd = 0x00,
        Enable_Rd = 0x01
    }

    public enum RpSelection
    {
        STANDARD = 0x00,
        Rp_Amp_1_5 = 0x01,
        Rp_Amp_3 = 0x02,
    }

    /// <summary>
    /// Values run pulse 1, on 2, off 3, whereas HPDControl uses off 0, on 1, pulse 2, so a value
    /// cast between these types changes meaning.
    /// </summary>
    public enum HDMiHPdStates
    {
        HPDPulse = 0x01,
        ON = 0x02,
        OFF = 0x03,
        START = HPDPulse,
        Hot_Plug_On_HDMI = ON,
        Hot_Plug_Off_HDMI = OFF
    }

    public enum TestCaseList
    {
        TC_4_2_1_1 = 0x01,
        TC_4_2_1_2 = 0x02,
        TC_4_2_1_3 = 0x03,
        TC_4_2_1_4 = 0x04,
        TC_4_2_1_5 = 0x05,
    }
    /// <summary>
    /// Disable takes the implicit 0, while Enable is set explicitly to 0x05.
    /// </summary>
    public enum FW_Debug
    {
        Disable,
        Enable = 0x05
    }

    public enum TestExecuctionStatus
    {
        Test_Exec_Started = 0x01,
        Test_Exec_Running = 0x02,
        Test_Exec_Ended = 0x03
    }

    /// <summary>
    /// Several members share a code: both USB_PD_CC members are 0x1C, Enable_DP_AUX, DP_Alt and
    /// Enable_DP_Alt are 0x18, and both DP disables are 0x07. A switch allows only one case label
    /// per value, so these names cannot be handled separately.
    /// </summary>
    public enum TxnType
    {
        Reset = 0x00,
        USB_PD_CC = 0x1C,
        Enable_USB_PD_CC = 0x1C,
        Disable_USB_PD_CC = 0x03,
        ASRN_RP = 0x3D,

        DP_AUX = 0x1B,
        Enable_DP_AUX = 0x18,
        Disable_DP_AUX = 0x07,

        DP_Alt = 0x18,
        Enable_DP_Alt = 0x18,
        Disable_DP_Alt = 0x07,

        USB_SBU = 0x37,

        HDMI_DDC = 0x0F,
        Enable_HDMI_DDC = 0x0C,
        Disable_HDMI_DDC = 0x13,

        AUXConfReadDisableER = 0x20,
        HDMI_OP_SetConfig = 0x21,
        Read_HDMI_ADC = 0x22
    }

    public enum EDID_ENUM_VAR_TYPE
    {
        Constant = 0,
        Variable,
        STATIC = Constant,
        DYNAMIC = Variable,
        VARIABLE_DATA = Variable,
    }


    public enum ErrorType
    {
        NoError = 0,
        ReadError,
        RawDataMismatch,
        NO_ERROR = NoError,
        DATA_ERROR = RawDataMismatch,
    }

    public enum Configuration
    {
        HDMI = 0x08,
        PD = 0x09,
        DP = 0x07,
    }
    public enum ConfigCtrl
    {
        /** Emulator Select **/
        EMULATOR_SELECT = 0x00,
        /** USBPDCore DUT and Testing **/
        DUT_SELECT = 0x01,
        /** For HDMI Compliance Testing For E-HDMI Extension Block **/
        E_HDMI_SELECT = 0x02,
        Normal = EMULATOR_SELECT,
        Override = DUT_SELECT,
    }

    public enum VersionCheck
    {
        Firmware = 0x01,
        FPGA = 0x02
    }

    public enum SC_Type
    {
        HDMI = 0x01,
        PD = 0x02,
        DP = 0x04,
        DPALtMode = 0x06,
        PDSNK = 0x03,
        DPLegacy = 0x05
    }

    public enum HPDControl
    {
        OFF = 0x00,
        ON,
        HPDPulse,
        HPD_OFF = OFF,
        HPD_LOW = OFF,
        HPD_ON = ON,
        HPD_HIGH = ON,
        HPD_PULSE = HPDPulse,
        HPDPulseWidth = HPDPulse,
        InitPulse = HPDPulse
    }

    public enum GetSet
    {
        SETDATA = 0x41,
        GETDATA = 0x47

    }

    public enum SSC
    {
        SSC_NotSupport,
        SSC_Support,
        ENABLE = SSC_Support
    }

    public enum DPTypeConfig
    {
        DP_OVER_TYPE_C,
        DP_LEGACY
    }

    public enum DPLaneCount
    {
        OneLane = 0x00,
        TwoLane = 0x01,
        FourLane = 0x02,
    }

    public enum SDRAMConfig
    {
        SDRamConfig = 0x00,
        EnableDMA1Ins,
        EnableDMA2Ins,
        DisableDMA1Write,
        DisableDMA2Write,
        DMA1ReInit,
        DMA2ReInit,
    }

    /// <summary>
    /// Disable_SD_Card is implicitly 2, Mount and UnMount alias the same two values, and 0 has no
    /// name.
    /// </summary>
    public enum SDCard
    {
        Access_SD_Card = 0x01,
        Disable_SD_Card,
        Mount = Access_SD_Card,
        UnMount = Disable_SD_Card,
    }


    public enum HSADCChannel
    {
        DISABLE_TWO_CHANNELS = 0x00,
        ENABLE_CHANNEL_A ,
        ENABLE_CHANNEL_B ,
        E_HSADC_LINE_A = ENABLE_CHANNEL_A
    }

    /// <summary>
    /// Each value equals the digit in its name, so an int index from 0 to 7 casts directly to its
    /// member.
    /// </summary>
    public enum ChannelNumbers : int 
    {
        channel_0 = 0,
        channel_1 = 1,
        channel_2 = 2,
        channel_3 = 3,
        channel_4 = 4,
        channel_5 = 5,
        channel_6 = 6,
        channel_7 = 7
    }

    public enum DMAType
    {
        DMA_0 = 0,
        DMA_1 = 1,
        DMA_2 = 2,
        DMA_3 = 3,
        CC_DMA = DMA_0,
        LSADC_DMA = DMA_1,
        PerpherialDMAWrite = DMA_2
    }

    /// <summary>
    /// Values are selector codes, not byte counts: _1k is 1 and _32k is 4, and Buffer4 and
    /// _33554432 both also equal 4.
    /// </summary>
    public enum BufferSize
    {
        _1k = 1,
        _8k = 2,
        _16k = 3,
        _32k = 4,
        _64k = 5,
        Buffer4 = _32k,
        _33554432 = _32k

    }
    public enum AXI
    {
        SB_AXI,
        PD_AXI,
    }

    /// <summary>
    /// Implicit values run from 0 to 8 in declaration order, so adding a member in the middle
    /// renumbers every member after it. The mixed-case aliases reuse 1, 2 and 3.
    /// </summary>
    public enum DMAController
    {
        RESET_AND_DISABLE,
        RESET_AND_ENABLE,
        DISABLE,
        RESET,
        AUXSBUConfig,
        HDMIStreamer,
        HDMIADC,
        TYPE_S2MM,
        TYPE_MM2S,
        Enable = RESET_AND_ENABLE,
        Disable = DISABLE,
        Reset = RESET,
    }

    public enum VOLTAGE_SWING_PRE_EMPHASIS
        {
            Level0,
            Level1,
            Level2,
            Level3,
            LEVEL_0 = Level0,
            LEVEL_1 = Level1,
            LEVEL_2 = Level2,
            LEVEL_3 = Level3,
        }
    public enum HSADCTriggerDirection 
    {
        Tx = 0x01,
        Rx,
        E_FALLING
    }

    public enum HSADCTriggerPoint 
    {
        SourceCap = 0x01,
        PS_Ready,
        E_MEASUREMENT_POINT_01 = SourceCap,
    }

    public enum HSDACACDCControlConfig // For HSDAC  ( UBE, UBA)
    {
        DC_SELECTION_EPR = 0x00,
        AC_SELECTION_RM,
        ENABLE_AC_VBUS_ATTENUATION_RM,
        DISABLE_DC_VBUS_ATTENUATION_EPR
    }

    public enum HSADCLineSelect // For HSDAC  ( UBE, UBA)
    {
        VBUS = 0x00,
        SBU,
        E_LINE_P = VBUS
    }

    public enum TesterRole 
    {
        DPCD = 0x04,
        EDID = 0x03,
    }

    /// <summary>
    /// Here Enable is 1 and Disable is 0, the reverse of SetOperation, so casting between the two
    /// types swaps them.
    /// </summary>
    public enum Operation 
    { 
        Enable = 0x01,
        Disable = 0x00
    }

    /// <summary>
    /// WRITE shares 1 with ENABLE, and reset, RESET and E_RESET all hold 2.
    /// </summary>
    public enum OperationController 
    {
        DISABLE = 0x00,
        ENABLE = 0x01,
        RESET = 0x02,
        E_DISABLE = DISABLE,
        E_ENABLE = ENABLE,
        E_RESET = RESET,
        reset = RESET,
        WRITE = ENABLE
    }

    /// <summary>
    /// Write aliases Enable at 0, and Insert and Reset follow implicitly as 2 and 3.
    /// </summary>
    public enum SetOperation 
    {
        Enable = 0x00,
        Disable,
        Insert,
        Reset,
        Write = Enable
    }
}
