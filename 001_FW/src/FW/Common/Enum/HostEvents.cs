namespace AppFrameWork
{
    /// <summary>
    /// Describes events to be triggered from Host
    /// </summary>
    public enum HostEvents
    {
        /// <summary>
        /// Event used to disable or enable AUQ handling
        /// </summary>
        RUN_WITHOUT_AUQ,
        /// <summary>
        /// COUNT stays last so its value equals the number of events above it (now 1). Add new
        /// events before it.
        /// </summary>
        COUNT
    }
}
