/*
 * Port numbers start at 1 and run up to NONE at 8, so the default value 0 names no member. Each
 * member's Description text matches its name, except that NONE reads "None".
 */
using System.ComponentModel;
namespace AppFrameWork
{
    /// <summary>
    /// The maximum number of ports that supported
    /// </summary>
    public enum PortNumber 
    {
        [Description("PortA")]
        PortA = 1,
        [Description("PortB")]
        PortB = 2,
        [Description("ExPortA")]
        ExPortA =3,
        [Description("ExPortB")]
        ExPortB=4,
        [Description("ExPortC")]
        ExPortC=5,
        [Description("ExPortD")]
        ExPortD=6,
        [Description("ExPortE")]
        ExPortE=7,
        [Description("None")]
        NONE =8,
    }
}
