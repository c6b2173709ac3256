using System.ComponentModel;
using System.Net.Security;

namespace AppFrameWork
{
    /// <summary>
    /// Connector pairs, TypeA_TypeC or TypeC_TypeC, with Others for anything else.
    /// </summary>
    public enum QCconnectorType
    {

        [Description("TypeA_TypeC")]
        TypeA_TypeC = 0,
        [Description("TypeC_TypeC")]
        TypeC_TypeC = 1,
        Others = 2,
    }
}
