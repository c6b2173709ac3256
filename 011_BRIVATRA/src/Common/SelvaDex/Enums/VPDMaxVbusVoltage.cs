/*
 * Maximum VBUS voltage codes 0 to 3, 20V through 50V, two deprecated.
 */
using System.ComponentModel;

namespace SelvaDex
{
    public enum VPDMaxVbusVoltage
    {
        [Description("0:_20V")]
        _20V = 0,
        [Description("1:_30V_deprecated")]
        _30V,
        [Description("2:_40V_deprecated")]
        _40V,
        [Description("3:_50V")]
        _50V
    }

}
