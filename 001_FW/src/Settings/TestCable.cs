using System.ComponentModel;

namespace AppFrameWork
{
    /// <summary>
    /// BRIVATRA_SPL_CABLE_1 is 0, so an unassigned TestCable reads as that cable, not Not_Set.
    /// </summary>
    public enum TestCable
    {
        [Description("BRIVATRA-SPL Test Cable 1")]
        BRIVATRA_SPL_CABLE_1 = 0,

        [Description("BRIVATRA-SPL Test Cable 2")]
        BRIVATRA_SPL_CABLE_2 = 1,

        [Description("USB-C STD Test Cable 1")]
        TypeC_Cable_1 = 2,

        [Description("USB-C STD Test Cable 2")]
        TypeC_Cable_2 = 3,
        [Description("Captive Cable")]
        CAPTIVE_CABLE = 4, // This is a dummy port that is used when captive cable is connected with port 1. 

        [Description("No Test Cable")]
        NO_CABLE = 5, // Used when selection is "No test cable" from UI

        [Description("Not Set")]
        Not_Set = 6,

        /// <summary>
        /// Its value is 1, so a check of value &lt;= C2DP14_NA picks only the two SPL cables.
        /// </summary>
        C2DP14_NA = BRIVATRA_SPL_CABLE_2, // last of the test cables that carry the current channels
    }
}
