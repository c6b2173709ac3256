/*
 * Runs a PD sink session with the cable sink HDMI mode set, sends an alternate-mode request,
 * re-plugs hot plug and captures the resulting traffic. After a 3 s attach, Playbook_1_2 and
 * MessageSinkRequestSelectedAlternateMode are both called with 0x15. Between them,
 * SenderResponseTimer is called with false and then true, both at 4.5. The controller then
 * detaches and toggles hot plug off and on with 1 s gaps. Finally it attaches for 3 s, fetches
 * messages and tears down.
 */
using AppFrameWork;
using Brivatra.Core.APIController;
using LanriNex.BRIVATRA_API_Lib;
using NorveVo;
using SelvaDex;
using System.Threading;

namespace SBAPIScripts
{

    /// <summary>
    /// Script Implementation For USBPDScript Handling
    /// Demonstration Of Samples Using USBPDScript  
    /// </summary>
    internal class USBPDScript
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
                // The HDMI mode is set through objController, while all PD calls go through
                // apiController.
                objController.SetHDMIMode(OperationModeSelection.CableSinkMode);
                apiController.SetOperationMode(ProtocolName.PD, OperationMode.STANDALONE);
                apiController.StartCapture();
                apiController.Detach();

                apiController.SetControllerMode(OperationRole.SINK);
                apiController.ConfigureVDM(0xFE, 0x40, OperationRole.SINK);
                apiController.Attach();

                Thread.Sleep(3000);

                apiController.Playbook_1_2 (0x15);

                apiController.SenderResponseTimer(false, 4.5);
                apiController.SenderResponseTimer(true, 4.5);

                // The sink role is set a second time here, between the timer calls and the
                // alternate-mode request.
                apiController.SetControllerMode(OperationRole.SINK);

                apiController.MessageSinkRequestSelectedAlternateMode(0x15);

                System.Threading.Thread.Sleep(1000);

                apiController.Detach();

                System.Threading.Thread.Sleep(1000);
                apiController.SetHotPlugOff();
                System.Threading.Thread.Sleep(1000);
                apiController.SetHotPlugOn();




                apiController.Attach();

                System.Threading.Thread.Sleep(3000);
                var pdMsgs = apiController.GetMessages(false); //Get the new PD PINGS

                
                apiController.Detach();        
                
                apiController.StopCapture();


            }
        }
    }
}
