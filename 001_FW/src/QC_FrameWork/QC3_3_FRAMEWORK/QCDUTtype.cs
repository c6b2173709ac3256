/*
 * DUT product kinds with Description labels; Unknown (3) has no Description attribute.
 */
using System.ComponentModel;
using System.Net.Security;

namespace AppFrameWork
{
    public enum QCDUTtype
    {
        [Description("Power_Adaptor")]
        Power_Adaptor = 0,
        [Description("Power_bank")]
        Power_bank = 1,
        [Description("Car_Charger")]
        Car_Charger = 2,

        Unknown = 3,
    }
}
