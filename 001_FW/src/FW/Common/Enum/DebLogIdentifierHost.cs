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
    }
}
