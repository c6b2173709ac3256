/*
 * Reads DisplayPort DPCD registers from the tester while it acts as a UFP in software-protocol
 * mode. After connecting, it captures the attach sequence for four seconds and stops capture. It
 * then loads the whole register space with ReadRegisterData. Only when that returns 0 does it
 * query one named subfield and a range starting at 0x00, printing each byte as two-digit hex. A
 * failure stores a message in errorMsg, which is printed once at the end; a later failure
 * overwrites an earlier one.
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
    public class ReadRegisterData
    {
        BrivatraSBController apiController = null;

        GRLEMAPI objController = null;

        public void RunScript()
        {
            // The framework host is set before either controller is created, as in the other
            // scripts that use BrivatraSBController.
            FWAppObj.FWHost = new Host("");
            apiController = new BrivatraSBController();

            objController = new GRLEMAPI();

            // Passed unchanged to both ReadRegisterData and ReadRegisterDataWithSTAddress.
            bool isReadWholeRegSpace = true;
            int status = 0;
            string errorMsg = string.Empty;
            byte singleRegVal = 0x00;
            byte[] byteArray = null;

            bool connectStatus = objController.ConnectStatusChanged(@"192.168.255.1"); //Assign here Assign the IP address of the Tester device.

            if (connectStatus == true)
            {
                apiController.SetOperationMode(ProtocolName.DisplayPort, OperationMode.SoftwareProtocol);

                apiController.EnterToDPStandardMode();

                apiController.StartCapture();

                apiController.Detach();

                apiController.SetControllerMode(OperationRole.UFP);

                apiController.ConfigureVDM(254, 0x40, OperationRole.UFP);

                apiController.Attach();

                // The four-second wait gives the attach exchange time to be captured before the
                // messages are fetched.
                Thread.Sleep(4000);

                List<PDMessage> pdMsgRef = apiController.GetMessages(true);//Argument true to capture all the message. If set to false only last 32 messages are fetched.

                apiController.Detach();

                apiController.StopCapture();

                // A status of 0 means success; any other value skips both queries and takes the
                // GetErrorMsg branch.
                status = apiController.ReadRegisterData(isReadWholeRegSpace);

                if (status == 0)
                {
                    Dictionary<int, byte> returnValue = apiController.ReadDPCDRegisterDataWithName(DPCDFieldName.DPCD_REV, DPCDSubFields.MINOR_REVISION_NUMBER);
                    // Only a one-entry result keyed 0 is treated as the value. A null dictionary
                    // gets a fixed message, and any other shape uses the controller's last error.
                    if (returnValue != null && returnValue.Count == 1 && returnValue.ContainsKey(0))
                    {
                        if (returnValue.TryGetValue(0, out byte value))
                        {
                            // Example: a value of 0x4 prints as 0x04, because ToString("X") gives
                            // no leading zero and PadLeft fills it to two characters.
                            Console.WriteLine("0x" + value.ToString("X").PadLeft(2, '0'));
                        }
                    }
                    else
                    {
                        errorMsg = (returnValue == null) ? "Register Data not found" : apiController.GetErrorMsg();
                    }

                    Dictionary<int, byte[] > returnValue2 = apiController.ReadRegisterDataWithSTAddress(isReadWholeRegSpace, 0x00, 0x0A);
                    if (returnValue2 != null && returnValue2.Count == 1 && returnValue2.ContainsKey(0))
                    {

                        byte[] bArray = null;
                        if (returnValue2.TryGetValue(0, out bArray))
                        {
                            if (bArray != null)
                            {
                                // Bytes are written with no separator, so 0x01 followed by 0x2A
                                // prints as 0x010x2A.
                                foreach (byte b in bArray)
                                    Console.Write("0x" + b.ToString("X").PadLeft(2, '0'));
                            }
                        }
                      }
                    else
                    {
                        errorMsg = (returnValue2 == null) ? "Register Data not found" : apiController.GetErrorMsg();
                    }
                }
                else
                {
                    errorMsg = apiController.GetErrorMsg();
                }
                // Non-empty only when one of the branches above failed.
                if (errorMsg != string.Empty)
                {
                    Console.WriteLine(errorMsg);
                }
            }
        }
    }
}
