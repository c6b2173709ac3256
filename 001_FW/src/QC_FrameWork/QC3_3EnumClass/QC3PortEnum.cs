/*
 * Port count of a QC3 device, with a Description display name on each member.
 */
using System.ComponentModel;

namespace AppFrameWork
{
    public enum QC3PortEnum
    {
        [Description("Single_Port")]
        _1_port = 0,
        [Description("Two_Port")]
        _2_port = 1,

        [Description("Unknown")]
        Unknown = 2,
    }
}
