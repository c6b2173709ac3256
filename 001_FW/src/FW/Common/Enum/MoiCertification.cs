/*
 * Certification choices for the MOI setup, each with a fixed number from 0 to 15. Members 0 to 7
 * carry their display text in a Description attribute, while the later entries have none.
 */
using System.ComponentModel;

namespace AppFrameWork
{
    /// <summary>
    /// Defines certification type for MOI Setup
    /// </summary>
    public enum MoiCertification
    {
        [Description("Non-PD Type-C Certification")]
        Non_PD_Type_C = 0,

        [Description("Quick Charge 4 Certification")]
        QC4 = 1,

        [Description("Quick Charger 3.0 Certification")]
        QC_LEGACY = 2,

        [Description("USB Power Delivery Certification")]
        PD3 = 3,

        [Description("Thunderbolt 3 Certification")]
        TBT3 = 4,

        [Description("Displayport Certification")]
        DP = 5,

        [Description("Displayport 1.4 Certification")]
        DP_1_4 = 6,

        [Description("All Supported Certifications")]
        All_Cert = 7,
        /// <summary>
        /// From here on, members have no Description attribute, so a lookup for that attribute on
        /// them finds nothing and their display falls back to the member name.
        /// </summary>
        UNKNOWN = 8,
        COMMON = 9,
        ISTQB_TYPE_A_MOI_SET = 10,
        ISTQB_TYPE_B_MOI_SET = 11,
        ISTQB_TYPE_E_MOI_SET = 12,
        ISTQB_TYPE_G_MOI_SET = 13,
        ISTQB_TYPE_H_MOI_SET = 14,
        C2_MOI_SET = 15
    }
}
