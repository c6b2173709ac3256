using System;

namespace AppFrameWork
{
    /// <summary>
    /// This Enum lists all the framework styles
    /// </summary>
    public enum FrameworkStyle
    {
        /// <summary>
        /// DockStyle is 0 and is what an unset field holds.
        /// </summary>
        DockStyle = 0,
        FormStyle = 1,
    }
}
