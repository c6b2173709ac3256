namespace AppFrameWork
{
    /// <summary>
    /// Defines DP Sink Types
    /// </summary>
    public enum DPAltModeSinkType
    {
        /// <summary>
        /// TypeC_DP_Adaptor is 0, so an unset field reads as a DP adaptor.
        /// </summary>
        TypeC_DP_Adaptor = 0,
        TypeC_Non_DP_Adaptor = 1,
    }
}
