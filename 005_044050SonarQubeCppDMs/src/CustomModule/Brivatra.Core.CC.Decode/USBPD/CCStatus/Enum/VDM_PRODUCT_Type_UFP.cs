/*
 * Names the UFP product-type codes 0 through 6; Description attributes give "code:label" display
 * text, blank for VPD.
 */
using System.ComponentModel;

namespace Brivatra.Core.CC.Decode;
// ===========================================
// Product_Type UFP
// =============================================
public enum VDM_PRODUCT_Type_UFP
{
    [Description("0:Undefined")]
    Undefined = 0x00,
    [Description("1:PDUSB Hub")]
    Hub = 0x01,
    [Description("2:PDUSB Peripheral")]
    Peripheral = 0x02,
    [Description("3:PSD")]
    PSD = 0x03,
    [Description("4:Reserved")]
    Reserved = 0x04,
    [Description("5:Alternate Mode Adapter(AMA)")]
    AMA = 0x05,
    [Description("")]
    VPD = 0x06,
    /// <summary>
    /// UNKNOWN sits one past VPD and has no Description.
    /// </summary>
    UNKNOWN = 0x07,
}
