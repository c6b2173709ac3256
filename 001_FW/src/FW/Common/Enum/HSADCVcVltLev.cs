namespace AppFrameWork
{
    /// <summary>
    /// This makes the edit choices for selecting HSADC Vc voltage level to be expanded when needed
    /// This is used in the Data pattern and PRBS settings for the HSADC resource to be downloaded
    /// </summary>
    public enum HSADCVcVltLev
    {
        /// <summary>
        /// None (3) is above Max (2), so a check of "value &lt;= Max" rejects None.
        /// </summary>
        Min = 0,
        Mid = 1,
        Max = 2,
        None = 3,
    }
}
