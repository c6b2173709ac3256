namespace AppFrameWork
{
    /// <summary>
    /// This is used to provide the debug state in both the host and DLL side 
    /// </summary>
    public enum DebugModeType
    {
        /// <summary>
        /// Full debug enabled
        /// </summary>
        DEBUG,
        /// <summary>
        /// only debug for state transitions anf APIs going down
        /// </summary>
        STATUS,
    }
}
