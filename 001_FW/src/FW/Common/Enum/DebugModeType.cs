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
        /// <summary>
        /// Values follow position, so ERROR is 2, INFO 3 and MAJOR_ERROR 11. An unset field reads
        /// as DEBUG (0), the full debug level.
        /// </summary>
        ERROR,
        INFO,
        Warning,
        HTMLFile,
        Verbose,
        Trace,
        None,
        Exception,
        ErrorWithStackTrace,
        MAJOR_ERROR,
        HOST_ERROR,
        MsgBox,
        LogAndPopup,
        LogOnly,
        LOG_TO_CONSOLE,
        LOGEVENT,
        RELIABLE_LOGEVENT,
        TraceLogger,
        NonTraceLogger,
        DEBUG_FILE_LOGGER,
        DEBUG_MEMORY_LOG,
        DebugWithDebLogger,
        E_IMP_SILENT_DEBUG,
        FDBG,
        TBD,
        ClassMessage,
        General,
        Always,
        Instant,
        Internal,
        Normal,
        Space,
        View,
        StopOnFailure,
        ERR_Focus,
        /// <summary>
        /// Each alias takes its target's number, so Error, ERR, ErrMsg and the others all equal 2
        /// and cannot be told apart at run time.
        /// </summary>
        Debug = DEBUG,
        ErrorOcc = ERROR,
        ERR = ERROR,
        Error_Type = ERROR,
        TYPE_ERROR = ERROR,
        Error = ERROR,
        ErrMsg = ERROR,
        Serious = MAJOR_ERROR,
        Info = INFO,
        Information = INFO,
        Informational = INFO,
    }
}
