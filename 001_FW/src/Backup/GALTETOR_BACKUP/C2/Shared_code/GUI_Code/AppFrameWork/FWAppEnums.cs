/*
 * Enumerations shared by the application framework: modes, pages, instrument waveform settings,
 * ADC channel maps, app types and license bits. Several enums give one value more than one name. A
 * comparison between such aliases is true, and a switch cannot list two names of one value as
 * separate cases. C2_hardwareLicense carries Description attributes of the kind
 * EnumHelper.GetEnumDescription reads elsewhere in this code.
 */
using System;

namespace AppFrameWork
{
    public enum AppExecutionMode
    {
        ComplianceMode,
        InformationalMode
    }
    public enum AppModePage
    {
        None,
        Exerciser,
        Analyzer,
        RawData,
        Console,
        HDMI,
        MultiStream,
        /// <summary>
        /// Protocol_Page_Exerciser and GeneratePage equal Exerciser (1), and the three names below
        /// equal Analyzer (2), so each compares equal to its base member.
        /// </summary>
        Protocol_Page_Exerciser = Exerciser,
        GeneratePage = Exerciser,
        Protocol_Page_Anlayzer = Analyzer,
        ProtocolAnalyzer = Analyzer,
        CapturePage = Analyzer
    }
    public enum AgilentWavefromType
    {
        UNKNOWN = 0,
        NORMAL = 1,
        PEAK_DETECT = 2,
        AVERAGE = 3,
        HORZ_HISTOGRAM = 4,
        VERT_HISTOGRAM = 5,
        LOGIC = 6
    }
    // Type of Agilent Waveform Types Required for Data Aquisition
    enum AgilentBufferType
    {
        /// <summary>
        /// Numbered 0 to 6 like AgilentDataType and AgilentWavefromType, so an int cast carries a
        /// member to the one at the same position in the others.
        /// </summary>
        UnKnown = 0,
        Normal_32_Bit=1,
        Maximum_Float_Data=2,
        Minimum_Float_Data=3,
        Time_Float_Data=4,
        Counts_32_Bit_Float_Data=5,
        Digital_UnSigned_8_Bit=6
    }
    // Type of Agilent Data Types Required for Data Aquisition
    public enum AgilentDataType
    {
        DATA_UNKNOWN = 0,
        DATA_NORMAL = 1,
        DATA_MAX = 2,
        DATA_MIN = 3,
        DATA_TIME = 4,
        DATA_COUNTS = 5,
        DATA_LOGIC=6
    }
    public enum AgilentWfmUnits
    {
        UNKNOWN = 0,
        VOLT = 1,
        SECOND = 2,
        CONSTANT = 3,
        AMP = 4,
        DECIBEL = 5
    }
    public enum CC
    {
        /// <summary>
        /// Each value fits in one byte, so a cast to byte keeps it whole.
        /// </summary>
        FILLER = 0x3c,
        MARKER_1 = 0x7c,
        MARKER_0 = 0xbc,
        MARKER_2 = 0xdc
    }
    public enum AppMode
    {
        /// <summary>
        /// Only Exerciser is zero, so an AppMode field left unset reads as Exerciser.
        /// </summary>
        Developer = 10106501,
        User = 30401030,
        Exerciser = 0,      // PacketCapture.TesterMode of a trace: 0 exerciser, 1 protocol analyzer (raw data capture)
        RawDataCapture = 1
    }
    public enum ControlCommand
    {
        None,
        Attach,
        Detach,
        /// <summary>
        /// Start, the E_COMMAND_STATE_ names and DisableSink reuse Attach (1) and Detach (2), while
        /// None stays 0.
        /// </summary>
        Start = Attach,
        Stop = Detach,
        E_COMMAND_STATE_ATTACH = Attach,
        E_COMMAND_STATE_DETACH = Detach,
        DisableSink = Detach
    }
    public enum CalibrationLSADC_Channel
    {
        /// <summary>
        /// None is -1, so counting resumes at 0 with PortA_VBUS_Voltage and ends at 27 with
        /// PortB_HSADC; default(CalibrationLSADC_Channel) is therefore PortA_VBUS_Voltage, not
        /// None.
        /// </summary>
        None=-1,
        PortA_VBUS_Voltage,
        PortA_VBUS_Current_Pos,
        PortA_VBUS_Current_Neg,
        PortA_CC1_Voltage,
        PortA_CC1_Current_Pos,
        PortA_CC1_Current_Neg,
        PortA_CC2_Voltage,
        PortA_CC2_Current_Pos,
        PortA_CC2_Current_Neg,
        PortA_EXT_VBUS_Sense_Voltage,
        PortA_Free_Channel_1,
        PortB_VBUS_Voltage,
        PortB_VBUS_Current_Pos,
        PortB_VBUS_Current_Neg,
        PortB_CC1_Voltage,
        PortB_CC1_Current_Pos,
        PortB_CC1_Current_Neg,
        PortB_CC2_Voltage,
        PortB_CC2_Current_Pos,
        PortB_CC2_Current_Neg,
        PortB_EXT_VBUS_Sense_Voltage,
        PortB_Free_Channel,
        PortA_DPLUS_Voltage,
        PortA_Dminus_Voltage,
        PortA_Free_Channel_2,
        PortA_Dplus_Current,
        PortA_HSADC,
        PortB_HSADC
    }
    // Names other folders use are aliases of the members here. Their order is on purpose: it keeps ToString() on the original name (where such a name stands first, X then ORIGINAL = X, likewise).
    public enum C2Gen2_LSADC_Channel
    {
        /// <summary>
        /// Implicit numbering starts at 0, so each value is one less than its trailing number:
        /// PORTA_VBUS_VOLTAGE, marked 4, is 3, and FREE_ADC_3, marked 24, is 23.
        /// </summary>
        LSADC_0_Layout_2_PortA,                                 //1
        PortB_CC2_CURRENT,                                      //2
        PortB_CC1_CURRENT,                                      //3
        PORTA_VBUS_VOLTAGE,                                     //4
        PORTA_CC2_VOLTAGE,                                      //5
        PORTA_CC1_VOLTAGE,                                      //6
        PORTA_EXT_VBUS_SENSE_VOLTAGE,                           //7
        LSADC_1_Layout_2_PortA,                                 //8
        PORTA_VBUS_CURRENT,                                     //9
        PORTA_CC2_CURRENT,                                      //10
        PORTA_CC1_CURRENT,                                      //11
        PortB_VBUS_VOLTAGE,                                     //12
        PortB_CC2_VOLTAGE,                                      //13
        LSADC_Port2Port1CC_QD_C2,                               //14
        PORTB_EXT_VBUS_SENSE_VOLTAGE,                           //15
        LSADC_2_Layout_2_PortB,                                 //16
        LSADC_Port2Port1VBUS_QD_C4,                             //17
        LSADC_Port2Port1VBUS_QD_C5,                             //18
        PORTA_D_PLUS_CURRENT,                                   //19 - RESTART
        EXT_CONNECTOR,                                          //20
        PORTB_MA_ADC,                                           //21
        FREE_ADC_1,                                             //22
        FREE_ADC_2,                                             //23
        FREE_ADC_3,                                             //24
        // Layout names: the value is the slot, LSADC0 0-7, LSADC1 8-15, LSADC2 16-23
        LSADC_0_Layout_1_PortB = 1,
        /// <summary>
        /// Aliases written as member names take that member's value: PortB_VBUS_CURRENT is 0,
        /// FREE_CHANNEL_1 is 7, PortB_CC1_VOLTAGE is 13, PORTA_FUNC_OUT is 15, PORTA_D_PLUS is 16
        /// and PORTA_D_MINUS is 17.
        /// </summary>
        PortB_VBUS_CURRENT = LSADC_0_Layout_2_PortA,
        LSADC_1_Layout_2_PortB = 2,
        LSADC_1_Layout_1_PortA = 3,
        LSADC_0_Layout_1_PortA = 4,
        LSADC_Port2Port1CC_QD_C1 = 5,
        LSADC_Port2Port1CC_QD_C3 = 6,
        FREE_CHANNEL_1 = LSADC_1_Layout_2_PortA,
        LSADC_2_Layout_2_PortA = 8,
        LSADC_2_Layout_1_PortB = 9,
        LSADC_3_Layout_2_PortA = 10,
        LSADC_3_Layout_2_PortB = 14,
        PortB_CC1_VOLTAGE = LSADC_Port2Port1CC_QD_C2,
        LSADC_3_Layout_1_PortB = 11,
        LSADC_2_Layout_1_PortA = 12,
        PORTA_FUNC_OUT = LSADC_2_Layout_2_PortB,
        PORTA_D_PLUS = LSADC_Port2Port1VBUS_QD_C4,
        PORTA_D_MINUS = LSADC_Port2Port1VBUS_QD_C5,
        /// <summary>
        /// 18 is also PORTA_D_PLUS_CURRENT's value.
        /// </summary>
        LSADC_Port2Port1VBUS_QD_C6 = 18
    }
    public enum AppType
    {
        /// <summary>
        /// TC67 and C2_Application equal C2 (0), and GEN2 equals C2Gen2 (1), so an AppType left
        /// unset reads as C2.
        /// </summary>
        C2,
        C2Gen2,
        CABLE_TESTER,
        HOST_TESTER,
        CONCEPT2,
        IRP,
        EPR,
        GRLwH,
        eFDA,
        TC67 = C2,
        C2_Application = C2,
        GEN2 = C2Gen2
    }
    public enum AppState
    {
        Admin,
        EndUser,
        Idle,
        CTS
    }
    public enum BC_1_2_SecondaryDetectionEnum
    {
        /// <summary>
        /// Implemented is 0 and None is 2; BC_1_2_Configuration initializes its field to None,
        /// whereas a field left at zero would read Implemented.
        /// </summary>
        Implemented,
        Not_Implemented,
        None
    }
    public enum C2_hardwareLicense
    {
        /// <summary>
        /// Each licensed feature is a single bit, so several can share one mask and be picked out
        /// with a bitwise AND; no Flags attribute is applied.
        /// </summary>
        [System.ComponentModel.Description("C2 Starter")]  C2_Starter = 0x0010,
        [System.ComponentModel.Description("C2")]  C2_Module = 0x0001,  
        [System.ComponentModel.Description("EPR Tests")] EPR_Test = 0x0002,
        [System.ComponentModel.Description("M1")]  M1_Module = 0x0004,
        [System.ComponentModel.Description("Quick Charge 4 Tests")] QC_Test = 0x0008,
        [System.ComponentModel.Description("Quick Charge 3 Tests")]  QC_Legacy = 0x0020,
        [System.ComponentModel.Description("Quick Charge 4 - IOP Tests")] QC4_IOP = 0x0040,
        [System.ComponentModel.Description("Thunderbolt 3 Power Tests")]  TBT = 0x0100,
        [System.ComponentModel.Description("BC1.2 DCP Sink Tests")]  BC_12_PD = 0x0200,
        [System.ComponentModel.Description("MFG and WWC Charger Tests")] Google_CB_Charger = 0x0400,
        [System.ComponentModel.Description("MFi Charger Tests")] MFi_Charger_Test = 0x0800,
        [System.ComponentModel.Description("Quick Charge 3 Plus Tests")] QC3_Plus_Test = 0x1000,
        [System.ComponentModel.Description("USB-C Functional Tests")] Func_Test = 0x2000,
        [System.ComponentModel.Description("DP AUX Sniffer")] DP_Aux_Sniffer = 0x4000,
        /// <summary>
        /// NONE (0x4001) sets the same bits as DP_Aux_Sniffer (0x4000) and C2_Module (0x0001), so a
        /// bit test for either of those also succeeds on NONE; Unknown is 0 and matches no bit
        /// test.
        /// </summary>
        NONE = 0x4001,
        Unknown = 0x0000,
        Reserved = 0x0080
    }
    public enum C2HWConnStatus
    {
        /// <summary>
        /// Connected is 0, so a default C2HWConnStatus reads Connected.
        /// </summary>
        Connected,
        Not_Connected
    }
 
}
