namespace AppFrameWork
{
    /// <summary>
    /// This is used to identify the execution modules in the windows debug screen. This can help in filtering the logs being printed 
    /// </summary>
    public enum DebLogIdentifierHost
    {
        /// <summary>
        /// No other Information prepended
        /// </summary>
        NONE,
        /// <summary>
        /// Function Host
        /// </summary>
        FUN,
        /// <summary>
        /// Pdm Host
        /// </summary>
        PDM,
        /// <summary>
        /// AMS Generator Host
        /// </summary>
        AMS_Gen,
        /// <summary>
        /// AMSValidator Host
        /// </summary>
        AMS_Val,
        /// <summary>
        /// Dp Aux 
        /// </summary>
        Dp_Aux,
        /// <summary>
        /// Web Service
        /// </summary>
        WebServ,
        /// <summary>
        /// File Logger
        /// </summary>
        TraceFile,
        /// <summary>
        /// File Read Writer
        /// </summary>
        FRAM,
        /// <summary>
        /// Raw Packets
        /// </summary>
        RawPacket,
        /// <summary>
        /// Members without a number take their position, so Error is 10, HOST 11 and so on.
        /// Inserting a name anywhere above the aliases shifts every value after it.
        /// </summary>
        Error,
        HOST,
        Host_Logger,
        APPLICATION,
        ApplicationDebLogIndent,
        SystemDebLogIndent,
        AppController,
        Controller,
        Core,
        Backend,
        SERVER,
        UI,
        MacroPage,
        Invoke,
        MAIN_MSG,
        Debmsg_Dll,
        PDLib,
        UsbPDHost,
        DAC,
        SwitchCase,
        DEC_MAIN_LOG,
        Test,
        BRIVATRATestHost,
        DecodeAuxCh,
        DP_Decoder,
        AppLayerProtoDecoder,
        ExceptionHandling,
        SPH_EKVM,
        FILE,
        AppDataFile,
        BRIVATRA_PPT,
        DataLogTraceNotifyHost,
        DataLogErrorHost,
        EMDPViewer,
        E_USB4,
        Other,
        Default,
        /// <summary>
        /// ERROR and None are aliases of Error (10) and NONE (0). They differ only by letter case
        /// and compare equal to them.
        /// </summary>
        ERROR = Error,
        None = NONE,
    }
}
