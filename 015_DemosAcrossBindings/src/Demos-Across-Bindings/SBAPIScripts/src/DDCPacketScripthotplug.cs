/*
 * Captures DDC traffic in sink role while HPD is toggled: off after 3 s, on after a further 10 s,
 * and off again after 3 s, then the capture stops. The sequence runs only if ConnectStatusChanged
 * returns true, and it leaves HPD off.
 */
using AppFrameWork;
using Brivatra.Core.APIController;
using LanriNex.BRIVATRA_API_Lib;
using System.Threading;

namespace SBAPIScripts
{

    /// <summary>
    /// Script Implementation For DDCPacket Handling
    /// Demonstration Of Samples Using DDCPacket  
    /// </summary>
    internal class DDCPacketScriptHPDONOFF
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
                apiController.SetOperationMode(ProtocolName.DDC, OperationMode.STANDALONE);

                apiController.SetControllerMode(OperationRole.SINK);

                apiController.StartCapture();

                Thread.Sleep(3000);
               
                // The Thread.Sleep calls are the only spacing between HPD changes, and StopCapture
                // follows the final SetHPDOFF with no wait.
                apiController.SetHPDOFF();

                Thread.Sleep(10000);

                apiController.SetHPDON();
                Thread.Sleep(3000);
                apiController.SetHPDOFF();
                apiController.StopCapture();
            }
        }
    }
}
