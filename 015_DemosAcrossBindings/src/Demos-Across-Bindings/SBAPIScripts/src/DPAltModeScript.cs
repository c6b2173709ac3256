/*
 * Puts the PD controller in standalone mode and DP alt mode, captures PD traffic for 3 s around an
 * attach in sink role, and then fetches the captured messages. As in the other capturing PD
 * scripts here, role and VDM settings are applied between Detach and Attach. The capture is
 * stopped only after the final Detach.
 */
using AppFrameWork;
using Brivatra.Core.APIController;
using LanriNex.BRIVATRA_API_Lib;
using SelvaDex;
using System.Collections.Generic;
using System.Threading;

namespace SBAPIScripts
{

    /// <summary>
    /// Script Implementation For DP Alt Mode Handling
    /// Demonstration Of Samples Using DPAltModeScript
    /// </summary>
    internal class DPAltModeScript
    {
        BrivatraSBController apiController = null;

        GRLEMAPI objController = null;
        public void RunScript()
        {
            FWAppObj.FWHost = new Host("");
            apiController = new BrivatraSBController();
            objController = new GRLEMAPI();

            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");

            if (connectstate)
            {
                apiController.SetOperationMode(ProtocolName.PD, OperationMode.STANDALONE);
               apiController.EnterToDPAltMode();
                apiController.StartCapture();
                apiController.Detach();

               apiController.SetControllerMode(OperationRole.SINK);
               // ConfigureVDM gets the same 0xFE, 0x40 and SINK arguments in every script in this
               // folder that calls it.
               apiController.ConfigureVDM(0xFE, 0x40, OperationRole.SINK);
                apiController.Attach();

                Thread.Sleep(3000);

                

                List<PDMessage> data = apiController.GetMessages(true);

                apiController.Detach();
                apiController.StopCapture();

            }
        }
    }
}
