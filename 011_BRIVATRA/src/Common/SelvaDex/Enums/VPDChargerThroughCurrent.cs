/*
 * Through-current capability: 3A at value 0, 5A at 1.
 */
using System.ComponentModel;

namespace SelvaDex
{
    public enum VPDChargerThroughCurrent
    {
        [Description("0:3A_Capable")]
        _3A_Capable = 0,
        [Description("0:5A_Capable")]
        _5A_Capable,
    }

}
