namespace AppFrameWork
{
    // Names other folders use are aliases of the members here. Their order is on purpose: it keeps ToString() on the original name (where such a name stands first, X then ORIGINAL = X, likewise).
    public enum PropertyItem
    {
        /// <summary>
        /// Values are implicit, counting from 0 in declaration order. Adding a member mid-list
        /// renumbers every later one, while aliases keep pointing at their targets.
        /// </summary>
        CS_LicenseList,
        CS_C2IpAddress,
        IPAddress = CS_C2IpAddress,
        /// <summary>
        /// Counts on from the alias above it: IPAddress is CS_C2IpAddress (1), so this is 2.
        /// </summary>
        CS_C2PortNumber,
        CS_TesterStatus,
        CS_FirmwareVersion,
        CS_SerialNumber,
        CS_IPConfigType,
        CS_IPAddressHistory,
        CS_EloadVersion,

        PC_TestCable_P1,
        PC_PortInfoSource_P1,
        PC_DutType_P1,
        PC_VifFilePath_P1,

        PC_DutType_P2,
        PC_TestCable_P2,
        PC_PortInfoSource_P2,
        PC_VifFilePath_P2,

        PC_IsCompliaceMode,
        PC_VifFileName,
        PC_ProductCapabilityProps,

        MW_RunState,
        RG_ReportSaveLocation,
        RG_Manufacturer,
        RG_Model_Number,
        RG_Serial_Number,
        TestLab = RG_Test_Lab,
        RecentIPs = CS_IPAddressHistory,
        SerialNumber = RG_Serial_Number,
        /// <summary>
        /// Counts on from SerialNumber, which is RG_Serial_Number (24), so RG_Test_Lab is 25;
        /// TestLab, declared before it, refers to it forward.
        /// </summary>
        RG_Test_Lab,
        RG_Test_Engineer,
        RG_Remarks,
        RG_ReportPath,

        TC_PD3_Configuration,
        TC_Functional_Configuration,
        TC_DP_Alt_Configuration,
        TC_QC3_Configuration,
        TC_QC4_Configuration,
        TC_SPT_Configuration,
        TC_TBT_Configuration,
        TC_Certification,
        TC_Deterministic_Configuration,
        TC_PD2_Configuration,
        TC_CB_Configuration,
        TC_BC_1_2_Configuration,
        TC_MFI_Charger_Configuration,
        TC_PDM_Configuration,

        C2_CalibrationData,

        C2TesterStatus,
        C2_Common_TestConfiguration,

        /*Property Config Manager Keys*/
        UnKnown,

        SOURCETYPE, //Dynamic File Picker
        LANE0_FILE,//Dynamic File Picker
        CC_LINE_CHANNEL,//combobox

        REPORT_DUT_MANUFACTURER,
        REPORT_DUT_MODEL_NUM,
        REPORT_DUT_SERIAL_NUM,
        REPORT_TEST_LAB,
        REPORT_TEST_ENGINEER,
        REPORT_TEST_REMARKS,

        SELECT_RX_MASK_TEST,
        SUPPLY_INPUT_VOLTAGE,
        UUT_RX_MASK_SELECTION,//CX20 UUT Type
        UUT_TYPE, // type of UUT being used NON_PD or PD type
        SELECT_VBUS_SOURCE,
        SELECT_TX_MASK_TEST,
        VALIDATE_RP,
        FUNCTIONAL_TEST_DELAY_SEC, // deelay between 2 cbing test.
        PPS_VOLT_INC_STEPS,
        PROP_NOISEFLOOR_SELECTION,
        PROP_NOISEFLOOR_VALUE,
        SELECT_TEST_ON,
        ROOM_TEMP,
        ETHERNET_BUFFER_SIZE,
        CC_C2_CONFIG,
        CC_CONFIG_SEND_MESSAGE,
        CC_IR_DROP_CALIBRATION,
        CC_CONFIG_REQUEST_MESSAGE,//Not Applicable
        CC_FIVE_PORT_CONFIG,
        ProjectName,
        DEBUG_LOG_RAW_LSADC_DATA,
        DEBUG_LOG_CC_LINE_DATA,
        OSType,//MacOS, WIndows, Linux
        ROOT_DIRECTORY,//Workingvstraxelectron/Rest of OS
        HSADC_OFFSET_POS,
        HSADC_OFFSET_NEG,
        GRD_CAL_METHOD,
        /// <summary>
        /// These aliases stand at the end, so no implicit member counts on from them; a member
        /// added below one would take its target plus one.
        /// </summary>
        ManufacturerName = RG_Manufacturer,
        ModelNumber = RG_Model_Number,
        TestEngineer = RG_Test_Engineer,
        Remarks = RG_Remarks,
        SpyBufferSize = ETHERNET_BUFFER_SIZE,
        ReportFolderPath = RG_ReportPath,

    }
}
