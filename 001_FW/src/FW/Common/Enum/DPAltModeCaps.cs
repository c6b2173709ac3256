namespace AppFrameWork
{
    /// <summary>
    /// Defines the DP Capabilities
    /// </summary>
    public enum DPALtModeDeviceCaps
    {
        /// <summary>
        /// The leading zeros are plain decimal. Bit 1 marks DFP and bit 0 marks Sink, so DFP_Sink
        /// is 3 (binary 11).
        /// </summary>
        UFP_Source = 00,
        UFP_Sink = 01,
        DFP_Source = 02,
        DFP_Sink = 03,
    }
}
