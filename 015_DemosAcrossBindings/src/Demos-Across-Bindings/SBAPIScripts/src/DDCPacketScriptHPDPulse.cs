/*
 * Captures DDC traffic while the tester, in sink role, sends an HPD pulse via SetDPHPDPulse(20).
 * Capture runs for 3 s before the role is set and the pulse is sent, and for 10 s afterwards
 * before it stops.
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
    public class DDCPacketScriptHPDPulse
    {
        BrivatraSBController apiController = null;
        GRLEMAPI objController = null;
        public void RunScript()
        {


            apiController = new BrivatraSBController();
            objController = new GRLEMAPI();

            // Main assigns FWAppObj.FWHost before any script runs, and this script does not assign
            // it again.
            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");

            if (connectstate)
            {

                apiController.SetOperationMode(ProtocolName.DDC, OperationMode.STANDALONE);

                apiController.StartCapture();

                Thread.Sleep(3000);

                apiController.SetControllerMode(OperationRole.SINK);

                apiController.SetDPHPDPulse(20);


                Thread.Sleep(10000);


                apiController.StopCapture();
            }
        }
    }
}
