/*
 * Legacy QC DUT generations; QC2_QC3 carries the Description "QC3", so its display text differs
 * from its member name.
 */
using System.ComponentModel;
using System.Net.Security;

namespace AppFrameWork
{
    public enum QCLegacy_DUT_Type
    {
        [Description("QC2")]
        QC2 = 0,
        [Description("QC3")]
        QC2_QC3 = 1,
        [Description("QC3Plus")]
        QC3Plus = 2,
        [Description("QC4Plus")]
        QC4plus = 3,
        Others = 4,
    }
}
