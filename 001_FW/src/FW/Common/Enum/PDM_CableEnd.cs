using System.ComponentModel;

namespace AppFrameWork
{
    /// <summary>
    /// Describes the cable end selection in Cable Module
    /// </summary>
    public enum PDM_CableEnd
    {
        /// <summary>
        /// End1 is 0, so an unset field reads as End1.
        /// </summary>
        [Description("End1")]
        End1 = 0,
        [Description("End2")]
        End2 = 1,
    }
}
