/*
 * Captures USB Power Delivery traffic with the tester in software-protocol mode acting as DFP.
 * After a successful connect, it starts capture, detaches, sets the role, attaches and waits ten
 * seconds. It then fetches every captured message before detaching and stopping capture.
 */
using System.Collections.Generic;
using AppFrameWork;
using LanriNex;
using LanriNex.BRIVATRA_API_Lib;
using SelvaDex;
using Brivatra.Core.APIController;
using NorveVo;
using System.Threading;

namespace SBAPIScripts
{
    public class USBPDScript
    {
        GRLEMAPI objController = null;

        BrivatraSBController apiController = null;

        public void RunScript()
        {
            FWAppObj.FWHost = new Host("");

            objController = new GRLEMAPI();

            apiController = new BrivatraSBController();

            bool connectStatus = objController.ConnectStatusChanged(@"192.168.255.1");

            if(connectStatus == true)
            {
                apiController.SetOperationMode(ProtocolName.UsbPD, OperationMode.SoftwareProtocol);

                apiController.StartCapture();

                apiController.Detach();

                // The role is changed between Detach and Attach, so the attach that follows uses
                // the DFP role.
                apiController.SetControllerMode(OperationRole.DFP);

                apiController.Attach();

                // Ten seconds, longer than the DisplayPort scripts' four, for messages to build up
                // before GetMessages.
                Thread.Sleep(10000);

                List<PDMessage> pdmessageref = apiController.GetMessages(true); //Argument true to capture all the message. If set to false only last 32 messages are fetched.

                apiController.Detach();

                apiController.StopCapture();
            }
        }
    }
}
