/*
 * Application modes numbered 0 to 16 explicitly, each with display text in a Description
 * attribute. Later entries take implicit numbers from their position, and a block of alias names
 * at the end reuses the numbers of earlier members.
 */
using System.ComponentModel;

namespace AppFrameWork
{
    /// <summary>
    /// Describes application mode to be selected
    /// </summary>
    public enum PDAppMode
    {
        [Description("Decode")]
        PROTOCOL_DECODE = 0,
        [Description("Power Delivery 3.0 Tests")]
        COMPLIANCE_TEST_PD3 = 1,
        [Description("PD2 Communication Engine Tests")]
        COMMUNICATION_ENGINE_TESTS = 2,
        [Description("PD2 Deterministic Tests")]
        DETERMINISTIC_TESTS = 3,
        [Description("USB-C Functional Tests")]
        FUNCTIONAL_TESTS = 4,
        [Description("Source Power Tests")]
        USB_C_SOURCE_POWER_TEST = 5,
        [Description("PD Merged Tests (Beta)")]
        PD_Merged = 6,
        [Description("Quick Charger 3.0 Tests")]
        QC_LEGACY = 7,
        [Description("Quick Charge 4 Tests")]
        QC4_TEST = 8,
        [Description("Thunderbolt Power Tests")]
        TBT_POWER_TESTING = 9,
        [Description("DisplayPort Alternate Mode Tests")]
        DP_ALT_MODE_TESTS = 10,
        [Description("MFG and WWC Tests")]
        CHROME_BOOK_TEST = 11,
        [Description("BC1.2 DCP Sink Tests")]
        BC_1_2_TESTS = 12,
        [Description("MFi Charger Tests")]
        MFI_TESTS = 13,
        [Description("QC3+ Tests")]
        QC3Plus = 14,
        [Description("DP_1_4_Source")]
        DP_1_4_SOURCE = 15,
        [Description("DP_SINK_1_4")]
        DP_1_4_SINK = 16,
        /// <summary>
        /// NONE has no explicit value, so it becomes 17, one past DP_1_4_SINK; its Description
        /// attribute is present but holds no text.
        /// </summary>
        [Description("")]
        NONE,
        /// <summary>
        /// The INSTANCE members continue implicitly from 18 to 29 in the order listed, so
        /// INSTANCE_15 is 28 and INSTANCE_16 is 29. Adding or moving a member anywhere from NONE
        /// onward shifts every number after it.
        /// </summary>
        INSTANCE_1_MOI_ISTQBC1,
        INSTANCE_2_MOI_ISTQBC3,
        INSTANCE_3_MOI_ISTQBC2,
        INSTANCE_4_MOI_ISTQBF3,
        INSTANCE_5_MOI_ISTQBL2,
        INSTANCE_6_MOI_ISTQBL3,
        INSTANCE_7_MOI_ISTQBB3,
        INSTANCE_8_MOI_ISTQBB2,
        INSTANCE_9_MOI_ISTQBU1,
        INSTANCE_10_MOI_ISTQBU3,
        INSTANCE_15_MOI_ISTQBB3,
        INSTANCE_16_MOI_ISTQBB2,
        /// <summary>
        /// These aliases add no new values and only give second names to existing numbers; for
        /// example, USBPD3_1 is 12 and QC4 is 8.
        /// </summary>
        USBPD_3_1_EPR = PD_Merged,
        USBPD_SPR_EPR = USB_C_SOURCE_POWER_TEST,
        PD_VENDOR = DETERMINISTIC_TESTS,
        TYPEC = FUNCTIONAL_TESTS,
        MFI = MFI_TESTS,
        USBPD = COMPLIANCE_TEST_PD3,
        USBPD3_1 = BC_1_2_TESTS,
        QC4 = QC4_TEST,
        THUNDERBOLT_ALT_MODE = TBT_POWER_TESTING,
        QC = QC_LEGACY,
        CBC = CHROME_BOOK_TEST,
        QC3_Plus = QC3Plus,
        DISPLAYPORT_ALT_MODE = DP_ALT_MODE_TESTS,
        PD_COMPLAINCE = COMMUNICATION_ENGINE_TESTS,
    }
}
