/*
 * Sends three structured Vendor Defined Messages over SOP from the tester acting as a UFP in
 * DisplayPort software-protocol mode: Discover Identity, Discover SVIDs and Discover Modes. The
 * messages are sent while detached. After a 100 ms pause the controller attaches, and the script
 * waits for a key press. Any exception from these steps is printed to the console.
 */
using System;
using AppFrameWork;
using LanriNex;
using LanriNex.BRIVATRA_API_Lib;
using SelvaDex;
using Brivatra.Core.APIController;
using NorveVo;


namespace SBAPIScripts
{
    class SendVDMMessage
    {
        GRLEMAPI objController = null;

        BrivatraSBController apiController = null;

        public void RunScript()
        {
            try
            {
                FWAppObj.FWHost = new Host("");

                objController = new GRLEMAPI();

                apiController = new BrivatraSBController();

                bool status = objController.ConnectStatusChanged(@"192.168.255.1");

                apiController.SetOperationMode(ProtocolName.DisplayPort, OperationMode.SoftwareProtocol);

                apiController.SetControllerMode(OperationRole.UFP);

                apiController.ConfigureVDM(254, 0x40, OperationRole.UFP);

                apiController.Detach();

                VendorDefinedMessage data = new VendorDefinedMessage();

                //Request Discover Identity from the port partner.
                data.AddStructuredVDMHeader(1, 0, 0, 0, 0xFF00, 1);

                apiController.SendVendorDefinedMessage(data, VDM_CMD.DisoverIdentity, SOP_TYPE.SOP);

                VendorDefinedMessage data1 = new VendorDefinedMessage();

                // The first header argument counts 1, 2, 3 across the three messages.
                data1.AddStructuredVDMHeader(2, 0, 0, 1, 0xFF00, 1);

                apiController.SendVendorDefinedMessage(data1, VDM_CMD.DisoverSVIDs, SOP_TYPE.SOP);

                VendorDefinedMessage data2 = new VendorDefinedMessage();

                // Discover Modes passes 0x8087 where the two earlier headers pass 0xFF00.
                data2.AddStructuredVDMHeader(3, 0, 0, 1, 0x8087, 1);

                apiController.SendVendorDefinedMessage(data2, VDM_CMD.DisoverModes, SOP_TYPE.SOP);

                System.Threading.Thread.Sleep(100);

                apiController.Attach();

                // Blocks until a key is pressed, keeping the process running after Attach.
                Console.ReadKey();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
    }
}
