/*
 * Lists USB data speeds as codes 0 to 4, each with a Description of "code:name"; NONE, at 5, has
 * no Description.
 */
using System.ComponentModel;

namespace SelvaDex
{
    public enum USB_SPEED
    {
        [Description("0:USB 2")] USB_2 = 0,
        [Description("1:USB 3.2 Gen 1x1")] USB_3_2_Gen_1x1 = 1,
        [Description("2:USB 3.2 Gen 2x1")] USB_3_2_Gen_2x1 = 2,
        [Description("3:USB 3.2 Gen 1x2")] USB_3_2_Gen_1x2 = 3,
        [Description("4:USB 3.2 Gen 2x2")] USB_3_2_Gen_2x2 = 4,
        NONE = 5
    }
}
