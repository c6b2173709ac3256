/*
 * Writes DisplayPort DPCD registers on the tester acting as a UFP. It uses the same connect,
 * capture and attach sequence as ReadRegisterData, then loads the whole register space. Only if
 * that returns 0 does it write 0x1E into the MAX_LINK_RATE field. It then writes the byte list at
 * address 0x01 through UpdateRegisterData and WriteRegisterData. Each failing step stores
 * GetErrorMsg, so the last failure is the one printed at the end.
 */
using System;
using System.Collections.Generic;
using AppFrameWork;
using LanriNex;
using LanriNex.BRIVATRA_API_Lib;
using SelvaDex;
using DPAuxDecoder.Enums;
using Brivatra.Core.APIController;
using System.Threading;

namespace SBAPIScripts
{
    public class WriteRegisterData
    {
        BrivatraSBController apiController = null;

        GRLEMAPI objController = null;

        public void RunScript()
        {
            FWAppObj.FWHost = new Host("");
            apiController = new BrivatraSBController();

            objController = new GRLEMAPI();

            bool isReadWholeRegSpace = true;
            int status = 0;
            string errorMsg = string.Empty;
            // Value for the MAX_LINK_RATE field; byteArray holds the same byte for the direct
            // write at 0x01.
            byte singleRegVal = 0x1E;

            List<byte> byteArray = new List<byte>() { 0x1E };

            bool connectStatus = objController.ConnectStatusChanged(@"192.168.255.1"); //Assign here Assign the IP address of the Tester device.

            if (connectStatus == true)
            {
                apiController.SetOperationMode(ProtocolName.DisplayPort, OperationMode.SoftwareProtocol);

                apiController.EnterToDPStandardMode(); //Use this Command, before ReadRegisterData().

                apiController.StartCapture();

                apiController.Detach();

                apiController.SetControllerMode(OperationRole.UFP);

                apiController.ConfigureVDM(254, 0x40, OperationRole.UFP);

                apiController.Attach();

                Thread.Sleep(4000);

                List<PDMessage> pdMsgRef = apiController.GetMessages(true);//Argument true to capture all the message. If set to false only last 32 messages are fetched.

                apiController.Detach();

                apiController.StopCapture();

                // Both writes sit inside the status == 0 branch of this call, so neither runs if
                // the register space fails to load.
                status = apiController.ReadRegisterData(isReadWholeRegSpace);

                if (status == 0)
                {
                    // A non-zero status records the error but does not stop the direct write
                    // below.
                    status = apiController.WriteDPCDSpecificRegData(singleRegVal, DPCDFieldName.MAX_LINK_RATE, DPCDSubFields.MAX_LINK_RATE); // This method writes only the specific register. Other registers are intact.

                    if (status == 0)
                    {
                        Console.WriteLine("Write Done");
                    }
                    else
                    {
                        errorMsg = apiController.GetErrorMsg();
                    }

                    //This is for Direct Read / Write Specific Address

                    apiController.UpdateRegisterData(0x01, byteArray, isReadWholeRegSpace);  // This method shall be always called after "ReadRegisterData()".

                    // status is reused, so the first write's result is lost here; only errorMsg
                    // keeps a failure from it.
                    status = apiController.WriteRegisterData(isReadWholeRegSpace);

                    if (status == 0)
                    {
                        Console.WriteLine("Write Done");
                    }
                    else
                    {
                        errorMsg = apiController.GetErrorMsg();
                    }
                }
                else
                {
                    errorMsg = apiController.GetErrorMsg();
                }
                // Empty on full success, when only the two Write Done lines are printed.
                if (errorMsg != string.Empty)
                {
                    Console.WriteLine(errorMsg);
                }
            }
        }
    }
}
