/*
 * Configures the tester as a PD sink that answers four structured VDM commands with set responses,
 * then attaches and waits for a key press. The script continues whether or not
 * ConnectStatusChanged returns true. Controller mode, role and ConfigureVDM are applied before
 * Detach, and the four VendorDefinedMessage responses are registered while detached. Each response
 * gets a structured header plus any data objects and is handed to SetVendorDefinedMessageResponse
 * for SOP. Any exception is printed and the method returns, so Main shows its menu again.
 */
using AppFrameWork;
using LanriNex.BRIVATRA_API_Lib;
using NorveVo;
using SelvaDex;
using Brivatra.Core.APIController;
using System;
using System.Threading;

namespace SBAPIScripts
{

    /// <summary>
    /// Script Implementation For ConfigVDM Handling
    /// Demonstration Of Samples Using ConfigVDM  
    /// </summary>
    public class ConfigVDMmsg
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
                bool connectstate = objController.ConnectStatusChanged("192.168.255.1");
                apiController.SetOperationMode(ProtocolName.PD, OperationMode.STANDALONE);
                apiController.SetControllerMode(OperationRole.SINK);
                apiController.ConfigureVDM(0xFE, 0x40, OperationRole.SINK);
                apiController.Detach();

                VendorDefinedMessage messageData1 = new VendorDefinedMessage();
                // The first header argument runs 0x01, 0x02, 0x03 and 0x04 across the four
                // responses, one for each VDM_CMD value registered below.
                messageData1.AddStructuredVDMHeader(0x01, 0x01, 0, 0x01, 0xFF00, 0x01);
                messageData1.AddID_HeaderVDO(0x5ACu, 0, 0x05, true, true, true); // HeaderValue
                messageData1.AddCertStatVDO(0);
                messageData1.AddProductVDO(0x03, 0x04); // ProductVDO
                messageData1.AMA_VDO(0x01, 0x01, 0, 0, 0, true, false);
                apiController.SetVendorDefinedMessageResponse(VDM_CMD.DISCOVER_IDENTITY, messageData1, SOP_TYPE.SOP);

                VendorDefinedMessage messageData2 = new VendorDefinedMessage();
                messageData2.AddStructuredVDMHeader(0x02, 0x01, 0, 0x01, 0xFF00, 0x01);
                messageData2.Discover_SVID_Responder_VDO(0xFF01, 0x02);
                messageData2.Discover_SVID_Responder_VDO(0x03, 0x00);
                apiController.SetVendorDefinedMessageResponse(VDM_CMD.DISCOVER_SVIDS, messageData2, SOP_TYPE.SOP);

                VendorDefinedMessage messageData3 = new VendorDefinedMessage();
                messageData3.AddStructuredVDMHeader(0x03, 0x01, 0, 0x01, 0xFF00, 0x01);
                messageData3.Discover_Mode_Responder_VDO(0xFF00, 0x02);
                apiController.SetVendorDefinedMessageResponse(VDM_CMD.DISCOVERMODE, messageData3, SOP_TYPE.SOP);

                VendorDefinedMessage messageData4 = new VendorDefinedMessage();
                messageData4.AddStructuredVDMHeader(0x04, 0x01, 0x01, 0x01, 0x5ACu, 0x01);
                apiController.SetVendorDefinedMessageResponse(VDM_CMD.ENTER_MODE, messageData4, SOP_TYPE.SOP);

                VendorDefinedMessage messageData5 = new VendorDefinedMessage();
               
                // A 100 ms pause separates the last response registration from Attach.
                Thread.Sleep(100);
                apiController.Attach();
                // The method does not return to the menu until a key is pressed, and no Detach
                // follows before it returns.
                Console.ReadKey();
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.ToString());
            }
        }
    }
}
