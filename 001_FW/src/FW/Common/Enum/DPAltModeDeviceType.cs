using System;

namespace AppFrameWork
{
    /// <summary>
    /// Provides the DP Device Type that is connected
    /// </summary>
    public enum DPAltModeDeviceType
    {
        /// <summary>
        /// DP_Source is 0, the value an unset field holds.
        /// </summary>
        DP_Source = 0,
        DP_Sink = 1,
    }
}
