/*
 * Declares the shared value sets used across the controller library, with no logic or state: enums
 * for hardware and link choices, USB PD message, swap and trigger kinds, noise and test settings,
 * ADC channels, and FRAM block and field identifiers. It also declares a device-list struct laid
 * out for unmanaged marshalling, a status code enum, an SPI settings struct with its option enums,
 * and a grid-update delegate type. An enumerator with no explicit value takes the previous value
 * plus one, starting at 0. Because of that rule, inserting or reordering members renumbers every
 * implicit member after the change. Explicit values, gaps, bit patterns and -1 sentinels are kept
 * exactly as written.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.IO;
using BeltaRex;

namespace BeltaRex
{
    // Calibration status enum for FRAM validation results
    public enum CalibrationStatus
    {
        /// <summary>
        /// Each member carries a DescriptionAttribute whose spaced text can be read through
        /// reflection for display, while the identifiers themselves keep values 0, 1 and 2.
        /// </summary>
        [System.ComponentModel.Description("Calibration Expired")]
        CalibrationExpired,
        [System.ComponentModel.Description("Calibration Success")]
        CalibrationSuccess,
        [System.ComponentModel.Description("Calibration Error")]
        CalibrationReadError
    }

    // FW Control Transition Enums
    public enum FwMsgGroupCategory
    {
        PD_CTS,
        FUNCIONAL
    }

    public enum FwMsgCfgType
    {
        /// <summary>
        /// Unknown is 4, not 0, so an unassigned field of this type reads as Runtime rather than
        /// Unknown.
        /// </summary>
        Runtime,
        AfterPDC,
        ClearCfg,
        FunctionalCfg,
        Unknown
    }

    public enum FwMsgStatus
    {
        /// <summary>
        /// TxSuccess through PktError take 0 to 3, value 4 has no name, and HardReset resumes at 5,
        /// so a status of 4 casts to an unnamed value.
        /// </summary>
        TxSuccess,
        TxBusy,
        Timeout,
        PktError,
        HardReset = 5,
        CableReset = 6,
        NONE = 7
    }

    public enum HardwareSelect
    {
        /// <summary>
        /// C1_Controller is 0 and is therefore the default of an unassigned field; NONE is 3.
        /// </summary>
        C1_Controller,
        C2_Controller_Scope,
        C2_Controller_Streamer,
        NONE
    }

    public enum ControllerCommSelect
    {
        /// <summary>
        /// Values run 0 to 6 with NONE last, so any member added before NONE raises NONE's number.
        /// </summary>
        Serial_COM_port,
        C2_USBlink,
        C2_USBlink_bulkLoop,
        C2_USBLink_ControlEnd,
        C1_USB_Bulkloop,
        C2_Ethernet_Comm,  // Added for Ethernet communication support
        NONE
    }

    public enum EloadModeConfig
    {
        ConstantCurrent,
        ConstantVoltage,
        ConstantPower
    }

    public enum PDControllerPktEnum
    {
        CABLE_BIST,
        CABLE_VDM,
        DFP_BIST,
        UFP_BIST,    // sent in the UFP direction
        NONE
    }

    public enum PortA_SSLine_Selection
    {
        Select_PortA_TxRx_ForFunctionalTest,
        Select_PortA_DpCurrent_ForQCtest
    }

    public enum BeltaRexDataType
    {
        NONE,
        /// <summary>
        /// NONE is 0, so it is also the default; the member names are used as spelled.
        /// </summary>
        ADC_Current_10mA_Step,
        ADC_Voltgae_100mV_Step
    }

    public enum TEST_PORT_TYPE
    {
        DFP,
        UFP,
        BOTH,
    }

    public enum TypeCPinTerminations
    {
        /// <summary>
        /// Twenty terminations numbered 0 to 19; CC_Release is 17, CC_53p2k is 18 and
        /// Release_CC_53p2k is 19, so the release entries are not grouped at one end.
        /// </summary>
        CC_1K,
        CC_5p1K_p20p,
        CC_5p1K_m20p,
        CC_56K_p10p,
        CC_56K_m10p,
        CC_22K_p10p,
        CC_22K_m10p,
        CC_10K_p10p,
        CC_10K_m10p,
        CC_4p12K,
        CC_100K,
        CC_10K,
        CC_1p4K,
        CC_200K,
        CC_20K,
        CC_4p_99K,
        CC_4p_2k,
        CC_Release,
        CC_53p2k,
        Release_CC_53p2k
    }

    public enum PDTesterConnectionStatus
    {
        Unknown,
        Connected,
        Disconnected
    }

    public enum FSMState
    {
        Disable,
        Enable
    }

    public enum MaskPacketError
    {
        /// <summary>
        /// Values are sequential, 0 to 9, and the enum has no Flags attribute, so members do not
        /// combine bitwise: MaskEOPErr (2) OR MaskCRCErr (3) gives 3, which is just MaskCRCErr.
        /// </summary>
        MaskAllErrors,
        MaskPacketLengthErr,
        MaskEOPErr,
        MaskCRCErr,
        MaskDecode4B5BErr,
        MaskSOPErr,
        MaskPreambleErr,
        MaskBMCErr,
        ClearAllPacketMask,
        NONE
    }

    public enum TesterResponseConfigEnum
    {
        REQUEST,
        REQUEST_SR,
        Reset_All
    }

    public enum USB_SafeState_Path
    {
        TX1P,
        TX1N,
        DP,
        DN,
        RX2P,
        RX2N,
        RX1P,
        RX1N,
        TX2P,
        TX2N,
        SBU1,
        SBU2,
        SBU1_Impedence,
        SBU2_Impedence,
        NONE
    }

    public enum QCTrans_Cfg_Commands
    {
        /// <summary>
        /// NONE is declared last but holds 0, so default(QCTrans_Cfg_Commands) is NONE and the
        /// commands keep 1 to 4.
        /// </summary>
        EnableQcMode = 1,
        FloatDpDn = 2,
        SetDpDnVoltage = 3,
        SetCtrlConfig = 4,
        NONE = 0
    }

    public enum BC_1_2_TestConfiguration
    {
        /// <summary>
        /// Eighteen steps numbered 0 to 17, opening with External_IO_Enable at 0 and closing with
        /// External_IO_Disable at 17.
        /// </summary>
        External_IO_Enable,
        Apply_0V_to_D_plus_via_15K,
        Apply_0V_to_D_minus_via_15K,
        Apply_0_6V_to_D_plus_via_15K,
        Apply_0_6V_to_D_minus_via_15K,
        Apply_0V_to_D_plus_via_1_5K,
        Apply_0V_to_D_minus_via_1_5K,
        Apply_0_7V_to_D_plus_via_1_5K,
        Apply_0_7V_to_D_minus_via_1_5K,
        Apply_Vbus_to_connect_with_MicroB,
        Apply_Vbus_to_connect_with_TypeC,
        Short_D_plus_and_D_minus_with_200ohm,
        Remove_D_plus_and_D_minus_with_200ohm,
        Connect_10K_Pull_Down_On_Vbus_to_Gnd,
        Remove_10K_Pull_Down_On_Vbus_to_Gnd,
        Connect_6_5uF_on_Vbus_to_Gnd,
        Remove_6_5uF_on_Vbus_to_Gnd,
        External_IO_Disable
    }

    public enum CommunicationPORT
    {
        Port_A_Comm,
        Port_B_Comm,
        NONE
    }

    public enum Type_of_Msg
    {
        NONE,
        Control_message,
        Data_message,
        Extended_Data_Message
    }

    public enum PR_SWAP_ENUM
    {
        /// <summary>
        /// The first four names match DR_SWAP_ENUM with the same values 0 to 3, but NONE is 6 here
        /// and 4 there, so the two must not be converted by number past Send_Accept.
        /// </summary>
        Reject,
        Send,
        Accept,
        Send_Accept,
        Send_PRS_DONT_Send_First_PSRDY,
        PRSwap_WithWait,
        NONE
    }

    public enum DR_SWAP_ENUM
    {
        Reject,
        Send,
        Accept,
        Send_Accept,
        NONE
    }

    public enum PS_RDY_Type
    {
        PSR_PD_Contract,
        PSR_PRS1,
        PSR_PRS2,
        PSR_VCONN,
        FRS_PSR_OffTimer,
        FRS_PSR_ONtimer,
        FRSwap_Message_Delay
    }

    public enum EPRReqConfiguration
    {
        DefaultEPRRequest,
        SWEPRRequest,
        SetSpecificPOD
    }

    public enum EPRVbusEloadConfig
    {
        DisableEPRBoardSelection,
        VbusOFFEloadOFF,
        VbusONEloadOFF,
        VbusOFFEloadON
    }

    public enum EPRConfig
    {
        EPREntry,
        EPREnterModeConfig,
        EPREnterSuccededConfig,
        EPRSrcCapConfig,
        EPRModeWaitConfig,
        EPRModeEnterFailedConfig
    }

    public enum CC_Line_Voltage_Level
    {
        Default,
        Pk_Pk_Voltage_1_04V,
        Pk_Pk_Voltage_1_20V
    }

    public enum DpDnExtSwitch
    {
        /// <summary>
        /// The values are bit patterns: Enable_Dp is 0x40 and Enable_Dn is 0x20, and Disable_DpDn,
        /// 0x60, equals the two ORed together; NONE clears both bits.
        /// </summary>
        Disable_DpDn = 0x60,
        Enable_Dp = 0x40,
        Enable_Dn = 0x20,
        NONE = 0x00
    }

    public enum ADC_BANK1_Channel
    {
        /// <summary>
        /// Each ADC bank enum uses -1 for NONE so that real channel numbers can start at 0 without
        /// clashing with the sentinel.
        /// </summary>
        NONE = -1,
        Coil_Voltage = 0,
    }

    public enum ADC_BANK2_Channel
    {
        NONE = -1,
        Coil_Current = 0,
    }

    public enum ADC_BANK3_Channel
    {
        NONE = -1,
        Programmable_Gain_0_Rectified_Voltage = 0,
        Programmable_Gain_1_Rectified_Voltage = 1,
        Programmable_Gain_2_Rectified_Voltage = 2,
        Rectified_voltage_Current_High_Side = 3,
    }

    public enum ADC_BANK4_Channel
    {
        NONE = -1,
        Fixed_Gain_Rectified_voltage = 0,
        Rectified_voltage_Current_Low_side = 1,
    }

    public enum ADC_BANK5_Channel
    {
        /// <summary>
        /// Bank 5 alone lists eight channels, numbered 0 to 7.
        /// </summary>
        NONE = -1,
        Coil_Voltage = 0,
        Coil_Current = 1,
        Rectified_voltage = 2,
        Rectified_voltage_Current = 3,
        Calibration_Voltage = 4,
        Ambient_Temperature = 5,
        USB2p5W_Voltage = 6,
        USB2p5W_Current = 7,
    }

    public enum ADC_BANK6_Channel
    {
        NONE = -1,
        Ambient_Temprature = 0,
    }

    public enum ADC_BANK7_Channel
    {
        NONE = -1,
        Coil_Temprature = 0,
    }
    public enum TRIGGER_PACKET_STATE
    {
        Trigger_TX_State,
        Trigger_RX_State,
        Trigger_Both,
    }
    public enum TRIGGER_ENUM
    {
        Reserved0,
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
        PPS_AutoRequest,
        Reserved2,
        Reserved3,
        SrcCapabilities,
        Request,
        BIST,
        SinkCapabilities,
        VDM_Message,
        VDM_Discover_ID,
        VDM_Discover_SVID,
        VDM_Discover_Modes,
        VDM_Enter_Mode,
        VDM_Exit_Mode,
        VDM_Attention,
        Runtime_Commands,
        TX_FirstPacket,
        /// <summary>
        /// Implicit values run from Reserved0 at 0 up to TX_FirstPacket at 29, then jump:
        /// RX_FirstPacket is 32, All_Packets follows as 33, and Voltage_Current and Clear_Trigger
        /// are set to 40 and 41. Inserting a member before TX_FirstPacket shifts every implicit
        /// value up to 29, but not the explicit ones.
        /// </summary>
        RX_FirstPacket = 32,
        All_Packets,
        Voltage_Current = 40,
        Clear_Trigger = 41
    }

    public enum StreamerThreadState
    {
        NONE,
        STOP,
        BUSY
    }

    public enum Payload_Obj_Type   ///header type
    {
        FIX_Supply,
        Battery,
        VAR_Supply,
        Request,
        BIST,
        VDM_HEADER,
        VDM_IDHEADER,
        VDM_CER_STAT_VDO,
        VDM_PRODUCT_VDO,
        VDM_TYPESPECIFIC,
        Reserved
    }

    public enum STREAMER_BUFFER_SIZE
    {
        /// <summary>
        /// Each value equals the number in its member name, so DMA_Mem_Size62k is 62; there is no
        /// member for 0, which is the default.
        /// </summary>
        DMA_Mem_Size1k = 1,
        DMA_Mem_Size8k = 8,
        DMA_Mem_Size16k = 16,
        DMA_Mem_Size32k = 32,
        DMA_Mem_Size62k = 62,
    }

    public enum Battery_Info
    {
        Invalid_Battery_ref,
        Battery_Present,
        Charging,
        Discharging,
        Idle,
        Reserved
    }

    public enum CFG_C2_FWMode
    {
        /// <summary>
        /// Explicit values fix the three modes at 0, 1 and 2 regardless of declaration order.
        /// </summary>
        USBPD_C2 = 0,
        USBPD_F1_Emulator = 1,
        USBPD_F1_Tester = 2,
    }

    public enum EthernetSettingEnum
    {
        None,
        /// <summary>
        /// None is 0 and AddressN is N for 1 to 8, so a position number casts directly to its
        /// member.
        /// </summary>
        Address1,
        Address2,
        Address3,
        Address4,
        Address5,
        Address6,
        Address7,
        Address8,
    }

    public enum BIST_Obj_Type
    {
        BIST_Receiver_Mode,
        BIST_Trans_Mode,
        BIST_Ctr,
        BIST_CARRIER_MODE0,
        BIST_CARRIER_MODE1,
        BIST_CARRIER_MODE2,
        BIST_CARRIER_MODE3,
        BIST_EYE_PATTERN,
        BIST_TEST_DATA,
        Error
    }

    public enum PDMsgCSVColumnOrder
    {
        /// <summary>
        /// Fifteen members numbered 0 to 14, MESSAGEID first and DELTA_NO_CONVERSION last; moving
        /// one changes the number it and the following members carry.
        /// </summary>
        MESSAGEID,
        SOPTYPE,
        DATAROLE,
        POWERROLE,
        SENDER,
        TYPE,
        HEADER,
        DATA,
        STARTTIME,
        STOPTIME,
        DIFFERENCE,
        DELTA,
        ERROR,
        DIFFERENCE_NO_CONVERSION,
        DELTA_NO_CONVERSION
    }

    public enum PHY_MSG_ERROR
    {
        PHY_MSG_1_BistSOPs,
        PHY_MSG_2_PhyEncErr,
        PHY_MSG_3_MsgIDCabRst,
        PHY_MSG_4_MsgIDRpt
    }

    public enum NoiseControlEnum
    {
        Alt_CCline_Enable,
        Alt_CCline_Disable,
        MSGID_INC_Enable,
        MSGID_INC_Disable,
        NoiseLine_1_6M,
        NoiseLine_600K,
        NoiseLine_Disable,
        BaudRate_270K,
        BaudRate_284K,
        BaudRate_300K,
        BaudRate_330K,
        BaudRate_Disable,
        BUS_IDLE_Enable1,
        BUS_IDLE_Disable1,
        Enable_GroupNosie,
        Enable_Gen1,
        Enable_Gen2,
        Enable_750k,
        Enable_5M,
        Disable_Gen1,
        Disable_Gen2,
        Disable_750k,
        Disable_5M,
        Enable_BusIdleNosie2,
        BUS_IDLE_600k_TimeAdj,
        Calibrate_G2,
        Calibrate_G2_Vref,
        NoiseLineG2_750K,
        NoiseLineG2_5M,
        DisableNoiseLineG2_750K,
        DisableNoiseLineG2_5M,
        CalibrateSW_En_G2,
        CalibrateSW_Dis_G2,
        Noise_1_6M_Pk_pk,
        BIST_Rise_time_adj,
        BUSIDLE_Pk_Pk_Adj
    }

    public enum C2_CustomCfg
    {
        PPS_Auto_Request_Enable,
        PPS_Auto_Request_Disable,
        ClearAllCfg,
        NONE
    }

    public enum PDMCTSRevision
    {
        /// <summary>
        /// Only 1 and 2 are named, so an unassigned field holds 0, which matches no member.
        /// </summary>
        USB_PD3_CTS_r1_3_OR = 1,
        USB_PD3_CTS_r1_4_OR = 2
    }

    public enum NoiseEnum
    {
        NoiseGrp1,
        NoiseGrp2,
        NoiseGrp3,
        NoiseBusIdle1,
        NoiseBusIdle2_600K
    }

    public enum NoiseSel
    {
        Gen1,
        Gen2
    }

    public enum FpgaSelection
    {
        Select_X02,
        Select_8K_Flash,
        Select_1K_Flash,
        Select_8K_FPGA,
        Select_1K_FPGA,
        Clear_Selection
    }

    public enum Product_Type_DFP
    {
        Undefined,
        PDUSB_Hub,
        PDUSB_Host,
        Power_Brick,
        Alernate_Mode_Controller,
        Reserved
    }

    public enum BM_TEST_TYPE
    {
        NONE,
        READ,
        WRITE,
        LOOP
    }

    public enum C2FRAMRev
    {
        /// <summary>
        /// Rev1 and Rev2 are 0 and 1, while Rev3 onward jump to 1076, 1112, 1215, 1384 and 1422; an
        /// integer outside this set casts to an unnamed value rather than failing.
        /// </summary>
        Rev1 = 0,
        Rev2 = 1,
        Rev3 = 1076,
        Rev4 = 1112,
        Rev5 = 1215,
        Rev6and7 = 1384,
        Rev8and9 = 1422,
    }

    public enum C2_FRAM_BLOCKID
    {
        /// <summary>
        /// With NONE at -1, blocks run 0 to 19. The same names sit at different values in the Gen2,
        /// C3 and SBE block enums: NOISE_CALIBRATION is 9 here but 7 in C2_GEN2_FRAM_BLOCKID, where
        /// 9 is TEMPORARY_LICENSE. Casting between these enums by number therefore picks a
        /// different block; matching by name keeps the block.
        /// </summary>
        NONE = -1,
        SYSTEM_DETAILS = 0,
        MANUFACTURING_DETAILS,
        CALIBRATION_DETAILS,
        ADC_BANK1_CALIBRATION,
        ADC_BANK2_CALIBRATION,
        ADC_BANK3_CALIBRATION,
        ADC_HIGH_SPEED_CALIBRATION,
        ELOAD_CALIBRATION,
        PPS_CALIBRATION,
        NOISE_CALIBRATION,
        QC_FUNCTIONAL_CALIBRATION,
        TEMPORARY_LICENSE,
        C2_REWORK_INFORMATION,
        CABLE_IR_DROP_CALIBRATION,
        QC_LEAGECY_RESISTANCECALIBRATION,
        F1R_EXT_IR_DROP_CALIBRATION,
        SOM_ETH_SETTINGS,
        FUNCTION_VBUS_SET,
        CABLE_IR_DROP_CUSTOMIZED,
        SYSTEM_SERIAL_NUMBER,
    }

    public enum C2_GEN2_FRAM_BLOCKID
    {
        /// <summary>
        /// Fifteen blocks numbered 0 to 14, with SYSTEM_SERIAL_NUMBER at 14 rather than 19 as in
        /// C2_FRAM_BLOCKID.
        /// </summary>
        NONE = -1,
        SYSTEM_DETAILS = 0,
        MANUFACTURING_DETAILS,
        CALIBRATION_DETAILS,
        ADC_BANK1_CALIBRATION,
        ADC_BANK2_CALIBRATION,
        ADC_BANK3_CALIBRATION,
        ADC_HIGH_SPEED_CALIBRATION,
        NOISE_CALIBRATION,
        TBT_SELF_CALIBRATION,
        TEMPORARY_LICENSE,
        C2_REWORK_INFORMATION,
        QC_LEAGECY_RESISTANCECALIBRATION,
        SOM_ETH_SETTINGS,
        CABLE_IR_DROP_CUSTOMIZED,
        SYSTEM_SERIAL_NUMBER,
    }

    public enum C3CalibrationDataType
    {
        NONE,
        ADC_Current,
        ADC_Voltage,
        ADC_Celsius,
    }

    public enum C3_FRAM_BLOCKID
    {
        /// <summary>
        /// Seven ADC bank blocks occupy 3 to 9, pushing TEMPORARY_LICENSE to 10 and
        /// SOM_ETHERNET_SETTINGS to 13.
        /// </summary>
        NONE = -1,
        SYSTEM_DETAILS = 0,
        MANUFACTURING_DETAILS,
        CALIBRATION_DETAILS,
        ADC_BANK1_CALIBRATION,
        ADC_BANK2_CALIBRATION,
        ADC_BANK3_CALIBRATION,
        ADC_BANK4_CALIBRATION,
        ADC_BANK5_CALIBRATION,
        ADC_BANK6_CALIBRATION,
        ADC_BANK7_CALIBRATION,
        TEMPORARY_LICENSE,
        QI_TPR_REWORK_INFORMATION,
        CABLE_IR_DROP_CALIBRATION,
        SOM_ETHERNET_SETTINGS,
    }

    public enum SBE_FRAM_BLOCKID
    {
        /// <summary>
        /// Two ADC banks plus the high-speed block take 3 to 5; TEMPORARY_LICENSE is 6 and
        /// SYSTEM_SERIAL_NUMBER 11.
        /// </summary>
        NONE = -1,
        SYSTEM_DETAILS = 0,
        MANUFACTURING_DETAILS,
        CALIBRATION_DETAILS,
        ADC_BANK1_CALIBRATION,
        ADC_BANK2_CALIBRATION,
        ADC_HIGH_SPEED_CALIBRATION,
        TEMPORARY_LICENSE,
        C2_REWORK_INFORMATION,
        SOM_ETH_SETTINGS,
        IP_Address_Gateway,
        CABLE_IR_DROP_CUSTOMIZED,
        SYSTEM_SERIAL_NUMBER,
    }

    public enum DMAList
    {
        /// <summary>
        /// FPGA_RESET_HSADC and FPGA_CLEAR_HSADC_RESET continue the same numbering as 4 and 5 after
        /// the four DMA entries.
        /// </summary>
        DMA0_CCLinePortA,
        DMA1_CCLinePortB,
        DMA2_LSADC_Port_A_B,
        DMA3_HSADC_AND_LSADC_QD,
        FPGA_RESET_HSADC,
        FPGA_CLEAR_HSADC_RESET,
    }

    public enum DMAListSB
    {
        DMA0_CC_SBU_AUX_HDMI,
        DMA1_LSADC,
        DMA2_HSADC,
        DMA3_RESERVED,
    }

    public enum DebugType
    {
        DEBUG,
        STATUS,
        EXCEPTION,
    }

    /// <summary>
    /// Any void method taking a bool, an int, two strings and two doubles in this order can be
    /// bound to this delegate type.
    /// </summary>
    public delegate void DelUpdateDGrid(bool state, int ind, string testorDUT, string msg, double dStTime, double dSpTime);

    public enum FRAM
    {
        NONE,
        C2BaseBoard,
        C3BaseBoard,
        C3Eload,
    }

    public enum FRAM_Blocks
    {
        NONE = -1,
        /// <summary>
        /// With NONE at -1, FRAM_Block_n holds the value n, from 0 to 18.
        /// </summary>
        FRAM_Block_0 = 0,
        FRAM_Block_1,
        FRAM_Block_2,
        FRAM_Block_3,
        FRAM_Block_4,
        FRAM_Block_5,
        FRAM_Block_6,
        FRAM_Block_7,
        FRAM_Block_8,
        FRAM_Block_9,
        FRAM_Block_10,
        FRAM_Block_11,
        FRAM_Block_12,
        FRAM_Block_13,
        FRAM_Block_14,
        FRAM_Block_15,
        FRAM_Block_16,
        FRAM_Block_17,
        FRAM_Block_18,
    }

    public enum FRAM_ID
    {
        /// <summary>
        /// All identifiers are implicit, running from ID at 0 upward in declaration order, so
        /// inserting a field renumbers every later one.
        /// </summary>
        ID,
        CHECK,
        LENGTH,
        BLOCK_START,
        BLOCK_ID,
        DILIMTER,
        Reserved,
        NONE,
        FRAM_REV,
        SYSTEM_SERIAL_NUMBER,
        IDN,
        SOM_BOARD_NUMBER,
        SOM_BOARD_REV,
        BASE_BOARD_NUMBER,
        BASE_BOARD_REV,
        ELOAD_NUMBER,
        ELOAD_REV,
        NOISE_NUMBER,
        NOISE_REV,
        LICENSE,
        Usage,
        Manufacturing_month,
        Manufacturing_year,
        Location_of_Manufacturing,
        Calibration_Date,
        Calibration_Month,
        Calibration_Year,
        Next_Calibration_Date,
        Next_Calibration_Month,
        Next_Calibration_Year,
        NAME,
        ADC_BANK,
        ADC_NO,
        ADC_UNIT,
        CURRENT1,
        ADC_COUNT,
        CURRENT2,
        CURRENT3,
        CURRENT4,
        CURRENT5,
        VOLTAGE1,
        VOLTAGE2,
        VOLTAGE3,
        VOLTAGE4,
        VOLTAGE5,
        ELOAD_NO,
        UNIT,
        DAC_COUNT,
        PPS_NO,
        GROUP1_DAC,
        GROUP2_DAC,
        GROUP3_DAC,
        GEN1_NOISE_PK_PK,
        BISTRISE_TIME,
        BIST_PK_PK_GRP1,
        BIST_PK_PK_GRP2_3,
        BUSIDLE_DAC,
        BUSIDLE_NOISE_PK_PK,
        GEN2_5M_PK_PK,
        GEN2_750K_PK_PK,
        BYTE12,
        BYTE13,
        BYTE14,
        BYTE15,
        BYTE16,
        BYTE17,
        BYTE18,
        BYTE19,
        BYTE20,
        TEMP_LICENSE,
        License_Start_Date,
        License_Start_Month,
        License_Start_Year,
        License_End_Date,
        License_End_Month,
        License_End_Year,
        License_LastRun_Date,
        License_LastRun_Month,
        License_LastRun_Year,
        Base_Board_Rework1,
        Base_Board_Rework2,
        Base_Board_Rework3,
        Base_Board_Rework4,
        SOM_Board_Rework1,
        SOM_Board_Rework2,
        Eload_Board_Rework1,
        Eload_Board_Rework2,
        Noise_Board_Rework1,
        Noise_Board_Rework2,
        Cable1_PA_VBUS_IR_Drop_Resistance,
        Cable1_PA_CC2_IR_Drop_Resistance,
        Cable1_PA_CC1_IR_Drop_Resistance,
        Cable2_PB_VBUS_IR_Drop_Resistance,
        Cable2_PB_CC2_IR_Drop_Resistance,
        Cable2_PB_CC1_IR_Drop_Resistance,
        RDCP_DAT_RES_COMPENSATION,
        RDCP_DAT_LOWER_RESISTANCE,
        RDCP_DAT_UPPER_RESISTANCE,
        RDM_DWN_RES_COMPENSATION,
        RDM_DWN_LOWER_RESISTANCE,
        RDM_DWN_UPPER_RESISTANCE,
        RDAT_LKG_RES_COMPENSATION,
        RDAT_LKG_LOWER_RESISTANCE,
        RDAT_LKG_UPPER_RESISTANCE,
        RDAT_LKG_MIDDLE_RESISTANCE,
        Type_EXT_PA_VBUS_IR_Drop_Resistance,
        Type_EXT_PA_CC2_IR_Drop_Resistance,
        Type_EXT_PA_CC1_IR_Drop_Resistance,
        Type_EXT_PB_VBUS_IR_Drop_Resistance,
        Type_EXT_PB_CC2_IR_Drop_Resistance,
        Type_EXT_PB_CC1_IR_Drop_Resistance,
        ETHERNET_SETTINGS,
        TOTAL_COUNT,
        TOTAL_VALID_COUNT,
        ETHERNET_ADDRESS,
        PAGE_NO,
        REG_ADD,
        REG_DATA,
        EXT_VOLTAGE,
        CABLE_NO,
        CABL_VER_BIT,
        PA_VBUS_RES,
        PA_CC1_RES,
        PA_CC2_RES,
        PB_VBUS_RES,
        PB_CC1_RES,
        PB_CC2_RES,
    }

    public struct FT_DEVICE_LIST_INFO_NODE
    {
        /// <summary>
        /// Fields are marshalled in declaration order: four 32-bit unsigned values, two inline char
        /// arrays and a pointer-sized handle.
        /// </summary>
        public uint Flags;
        public uint Type;
        public uint ID;
        public uint LOCID;
        /// <summary>
        /// ByValArray with SizeConst embeds exactly 16 elements inline in the unmanaged layout, and
        /// 64 for Description below, rather than passing a reference.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] SerialNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] Description;
        public IntPtr ftHandle;
    }

    public enum FT_STATUS
    {
        /// <summary>
        /// Codes are implicit, FT_OK at 0 through FT_DEVICE_LIST_NOT_READY at 19, so a numeric
        /// status casts to its member only while this order is kept.
        /// </summary>
        FT_OK,
        FT_INVALID_HANDLE,
        FT_DEVICE_NOT_FOUND,
        FT_DEVICE_NOT_OPENED,
        FT_IO_ERROR,
        FT_INSUFFICIENT_RESOURCES,
        FT_INVALID_PARAMETER,
        FT_INVALID_BAUD_RATE,
        FT_DEVICE_NOT_OPENED_FOR_ERASE,
        FT_DEVICE_NOT_OPENED_FOR_WRITE,
        FT_FAILED_TO_WRITE_DEVICE,
        FT_EEPROM_READ_FAILED,
        FT_EEPROM_WRITE_FAILED,
        FT_EEPROM_ERASE_FAILED,
        FT_EEPROM_NOT_PRESENT,
        FT_EEPROM_NOT_PROGRAMMED,
        FT_INVALID_ARGS,
        FT_NOT_SUPPORTED,
        FT_OTHER_ERROR,
        FT_DEVICE_LIST_NOT_READY,
    }

    public enum FramByte
    {
        /// <summary>
        /// Values equal the byte counts 1, 2 and 4; there is no member for 0, the default.
        /// </summary>
        ONE = 1,
        TWO = 2,
        FOUR = 4,
    }

    public enum FramInput
    {
        None,
        File,
        String,
    }

    public enum FunctionVBUSEnum
    {
        NONE,
        ExternalVoltage,
    }

    public enum Gen2_Calibration_Channel
    {
        None = -1,
        /// <summary>
        /// Port B channels mirror Port A's first eleven at an offset of 11: PortA_CC1_Voltage is 3
        /// and PortB_CC1_Voltage is 14. The D+ and D- entries and both HSADC channels follow at 22
        /// to 27.
        /// </summary>
        PortA_VBUS_Voltage = 0,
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
        PortB_HSADC,
    }

    public enum LSADC_DataLogStatus
    {
        RUNNING,
        STOPPED,
        INVALID_DMA_ReadBuffer,
        INVALID_DMA_BufferCnt,
        INVALID_DMA_ChIndex,
        NONE,
    }

    public enum ManufacturingLocation
    {
        OTHER,
        INDIA,
        TAIWAN,
        USA,
    }

    public enum PDC_StateMachine
    {
        SM1_SourceCap,
        SM2_Request,
        SM3_Accept,
        SM4_PS_Rdy,
    }

    [Serializable]
    public enum ProductType
    {
        /// <summary>
        /// Source is 0 and Sink is 1.
        /// </summary>
        Source,
        Sink,
    }

    public enum Request_Cfg_Type
    {
        Default_Request,
        Custom_Cfg_Request,
        Custom_Cfg_Count,
    }

    public struct SPIChannelConfig
    {
        /// <summary>
        /// ConfigOptions is a plain uint into which the SPI option enums below can be ORed.
        /// </summary>
        public uint ClockRate;
        public byte LatencyTimer;
        public uint ConfigOptions;
        public uint Pins;
    }

    public enum SPI_CONFIG_OPTION_CS
    {
        /// <summary>
        /// Chip-select values step by 4, occupying bits 2 to 4, so they do not overlap the mode
        /// values 0 to 3 or the active-low bit.
        /// </summary>
        DBUS3 = 0,
        DBUS4 = 4,
        DBUS5 = 8,
        DBUS6 = 12,
        DBUS7 = 16,
    }

    public enum SPI_CONFIG_OPTION_CS_ACTIVE
    {
        /// <summary>
        /// LOW is 32, bit 5, clear of both the mode and chip-select ranges.
        /// </summary>
        HIGH = 0,
        LOW = 32,
    }

    public enum SPI_CONFIG_OPTION_MODE
    {
        /// <summary>
        /// Modes take 0 to 3, the two lowest bits. For example, MODE3 OR DBUS5 OR LOW gives 3 + 8 +
        /// 32 = 43, and each part can be read back from its own bits.
        /// </summary>
        MODE0,
        MODE1,
        MODE2,
        MODE3,
    }

    public enum TBT_Configuration
    {
        Enable_Short_mode,
        Disable_Short_mode,
        Configure_Short_Time,
        Disable_Short,
        Others,
    }
}
