namespace AppFrameWork
{
    /// <summary>
    /// Errors are categorized in to 3 broad levels
    /// </summary>
    public enum ErrorLevel
    {
        /// <summary>
        /// INFORMATION is 0, so an unset ErrorLevel reads as INFORMATION. NO_ERROR is 4.
        /// </summary>
        INFORMATION,
        WARNING,
        FATAL_ERROR,
        QUESTION,
        NO_ERROR
    }
}
