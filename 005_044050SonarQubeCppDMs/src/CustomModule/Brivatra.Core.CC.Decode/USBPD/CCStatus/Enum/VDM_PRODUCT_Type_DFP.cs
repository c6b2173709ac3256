/*
 * Names the DFP product-type codes 0 through 4, each with a "code:label" Description string for
 * display.
 */
using System.ComponentModel;

namespace Brivatra.Core.CC.Decode;
// ===========================================
// Product_Type DFP
// =============================================
public enum VDM_PRODUCT_Type_DFP
{
    [Description("0:Undefined")]
    Undefined = 0x00,
    [Description("1:PDUSB Hub")]
    Hub = 0x01,
    [Description("2:PDUSB Host")]
    Host = 0x02,
    [Description("3:Power Brick")]
    Power_Brick = 0x03,
    [Description("4:Alternate Mode Controller (AMC)")]	
    AMC = 0x04,
    /// <summary>
    /// Reserved and UNKNOWN carry no Description.
    /// </summary>
    Reserved = 0x05,
    UNKNOWN = 0x06,
}
