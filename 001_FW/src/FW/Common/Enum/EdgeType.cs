using System;

namespace AppFrameWork
{
    /// <summary>
    /// Defines Edge Type
    /// </summary>
    public enum EdgeType
    {
        /// <summary>
        /// NO_EDGE is 0. BOTH is 3, the same number as RISING (1) OR FALLING (2), although the enum
        /// is not marked as flags.
        /// </summary>
        NO_EDGE,
        RISING,
        FALLING,
        BOTH
    }
}
