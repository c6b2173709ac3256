using System;

namespace AppFrameWork
{
    /// <summary>
    /// This Enum lists the log types
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// This is an informative message in the log file
        /// </summary>
        Info,
        /// <summary>
        /// This is a Warning message in the log file
        /// </summary>
        Warning,
        /// <summary>
        /// This is an Error message in the log file
        /// </summary>
        Error,
        /// <summary>
        /// Wait is 3 and None is 4. Info, at 0, is the value of an unset field.
        /// </summary>
        Wait,
        None,
    }
}
