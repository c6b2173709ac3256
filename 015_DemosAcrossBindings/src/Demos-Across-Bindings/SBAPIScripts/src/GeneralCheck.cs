using LanriNex.BRIVATRA_API_Lib;
using NorveVo;
using SelvaDex;
using Brivatra.Core.APIController;
using LanriNex;
using DPAuxDecoder.Enums;
using DPAuxDecoder;
using AppFrameWork;

namespace SBAPIScripts
{
    /// <summary>
    /// Script Implementation For General Check Handling
    /// Demonstration Of Samples Using Sink Mode And Link Training Pattern Request
    /// </summary>
    internal class GeneralCheck
    {




        GRLEMAPI objController = null;
        public void RunScript()
        {
            objController = new GRLEMAPI();
            // connectstate is not checked; the mode change and the request run regardless.
            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");
           
            // Sink mode is set before the lane 0 link training pattern request, and the result is
            // stored without being printed.
            objController.SetHDMIMode(OperationModeSelection.SinkMode);

            LanriNex.HDMIHelperMethds.LinkTrainingPattern lane0Pattern = objController.Get_Ln0_LTP_req();
        }
    }
}
