/*
 * Cable kinds for QC testing; Others has no Description attribute, so a Description lookup on it
 * finds none.
 */
using System.ComponentModel;
using System.Net.Security;

namespace AppFrameWork
{
    public enum QCConnectorTypeCableType
    {

        [Description("Spl_Emarker_Cable")]
        Spl_Emarker_Cable = 0,
        [Description("Standard_Cable")]
        Standard_Cable = 1,
        Others = 2,
    }
}
