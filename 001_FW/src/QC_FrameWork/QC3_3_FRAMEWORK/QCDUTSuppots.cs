/*
 * Whether the DUT works in PD or non-PD mode, with short Description labels.
 */
using System.ComponentModel;

namespace AppFrameWork
{
    public enum QCDUTSuppots
    {
        [Description("Non-PD")]
        Non_PD_Mode = 0,
        [Description("PD")]
        PD_Mode = 1,
        [Description("Unknown")]
        Unknown = 2,
    }
}
