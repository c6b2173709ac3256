/*
 * Names the cable product-type codes, with Description attributes carrying "code:label" display
 * text that is left empty for Undefined and Reserved.
 */
using System.ComponentModel;

namespace Brivatra.Core.CC.Decode;
// ===========================================
// Product_Type Cable
// =============================================
public enum VDM_PRODUCT_Type_Cable
{
    [Description("")]
    Undefined = 0x00,
    [Description("")]
    Reserved = 0x01,
    [Description("3:Passive Cable")]
    Passive_Cable = 0x03,
    [Description("4:Active Cable")]
    Active_Cable = 0x04,
    [Description("6:Vconn Powered Device")]	
    VCONN_POWERED_DEVICE = 0x06,
    /// <summary>
    /// UNKNOWN has no Description attribute.
    /// </summary>
    UNKNOWN = 0x07,
}
