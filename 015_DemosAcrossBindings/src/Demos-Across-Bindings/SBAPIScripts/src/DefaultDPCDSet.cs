/*
 * Brings up a DP standard-mode PD session, then reads, writes and restores one named DPCD
 * sub-field, printing its value at each stage. After a 4 s captured attach and detach,
 * ReadRegisterData must return 0 for the write path to run. On that path the field is written with
 * 0x1E, read back, reset by DefaultDPCDSet and read again, and then register data is updated and
 * written. Each failure stores text in msg, which is printed once at the end, so a later failure
 * replaces the text of an earlier one. Nothing runs if ConnectStatusChanged returns false.
 */
using AppFrameWork;
using LanriNex.BRIVATRA_API_Lib;
using System;
using System.Threading;
using Brivatra.Core.APIController;
using LanriNex;
using DPAuxDecoder.Enums;
using DPAuxDecoder;
using SelvaDex;
using System.Collections.Generic;

namespace SBAPIScripts
{
    /// <summary>
    /// Script Implementation For Default DPCD Set Handling
    /// Demonstration Of Samples Using DefaultDPCDSet
    /// </summary>
    internal class DefaultDPCDSet
    {
        BrivatraSBController apiController = null;
        GRLEMAPI objController = null;
        public void RunScript()
        {
            FWAppObj.FWHost = new Host("");


            apiController = new BrivatraSBController();
            objController = new GRLEMAPI();
            // res is passed unchanged to every ReadRegisterData, UpdateRegisterData and
            // WriteRegisterData call below.
            bool res = true;
            int readdata = 0;
            string msg = string.Empty;
            // 0x1E is both the value written to the named sub-field and the single byte in the
            // list handed to UpdateRegisterData.
            byte a = 0x1E;
            List<byte> list = new List<byte>();
            list.Add(a);
            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");
            if (connectstate)
            {



                ////STATE SETUP (THE STATE IS VERY IMPORTANT FOR CAPTURE PACKET DISPLAY IN PD BURST)
                apiController.SetOperationMode(ProtocolName.PD, OperationMode.STANDALONE);
                apiController.EnterToDPStandardMode();
                //Start AUX Capture
                apiController.StartCapture();
                //VDM Configuration
                apiController.Detach();

                apiController.SetControllerMode(OperationRole.SINK);
                apiController.ConfigureVDM(0xFE, 0x40, OperationRole.SINK);
                apiController.Attach();
                //Wait to See PD Burst
                Thread.Sleep(4000);

                ////CAPTURE READ
                List<PDMessage> pdMsgs = apiController.GetMessages(true); //Get the new PD PINGS
                apiController.Detach();
                apiController.StopCapture();





                // ReadRegisterData returns an int status, and 0 is the only value this method
                // treats as success.
                readdata = apiController.ReadRegisterData(res);
                Dictionary<int, byte> TagValuePairs = apiController.ReadDPCDRegisterDataWithName(DPCDFieldName.Test_Request_Field, DPCDSubFields.Link_Training_Field);
                // A value is printed only when the dictionary holds exactly one entry, under key
                // 0. A null result gets a fixed message, and any other shape takes the
                // controller's error text.
                if (TagValuePairs != null && TagValuePairs.Count == 1 && TagValuePairs.ContainsKey(0))
                {
                    byte value; // Variable to store the retrieved value
                    if (TagValuePairs.TryGetValue(0, out value))
                    {
                        // 0x1E formats as "1E" and prints as "0x1E"; a value such as 0x0A formats
                        // as "A" and is padded to "0A".
                        Console.WriteLine("0x" + value.ToString("X").PadLeft(2, '0'));
                    }
                }
                else
                {
                    msg = TagValuePairs == null ? "Register Data not found" : apiController.GetErrorMsg();

                }
                // readdata is reused: it holds, in turn, the status of the first read, the field
                // write, the second read and the final register write.
                if (readdata == 0)
                {

                    readdata = apiController.WriteDPCDSpecificRegData(a, DPCDFieldName.Test_Request_Field, DPCDSubFields.Link_Training_Field);

                    if (readdata == 0)
                    {
                        Console.WriteLine("Write Done");
                    }
                    else
                    {
                        msg = apiController.GetErrorMsg();
                    }

                    readdata = apiController.ReadRegisterData(res);
                    Dictionary<int, byte> TagValuePairs2 = apiController.ReadDPCDRegisterDataWithName(DPCDFieldName.Test_Request_Field, DPCDSubFields.Link_Training_Field);
                    if (TagValuePairs2 != null && TagValuePairs2.Count == 1 && TagValuePairs2.ContainsKey(0))
                    {
                        byte value; // Variable to store the retrieved value
                        if (TagValuePairs2.TryGetValue(0, out value))
                        {
                            Console.WriteLine("0x" + value.ToString("X").PadLeft(2, '0'));
                        }
                    }
                    else
                    {
                        msg = TagValuePairs2 == null ? "Register Data not found" : apiController.GetErrorMsg();

                    }
                    // DefaultDPCDSet is followed directly by a read of the same field, with no
                    // ReadRegisterData call in between as there was after the write.
                    apiController.DefaultDPCDSet();
                    Dictionary<int, byte> TagValuePairs1 = apiController.ReadDPCDRegisterDataWithName(DPCDFieldName.Test_Request_Field, DPCDSubFields.Link_Training_Field);
                    if (TagValuePairs1 != null && TagValuePairs1.Count == 1 && TagValuePairs1.ContainsKey(0))
                    {
                        byte value; // Variable to store the retrieved value
                        if (TagValuePairs1.TryGetValue(0, out value))
                        {
                            Console.WriteLine("0x" + value.ToString("X").PadLeft(2, '0'));
                        }
                    }
                    else
                    {
                        msg = TagValuePairs1 == null ? "Register Data not found" : apiController.GetErrorMsg();

                    }



                    // WriteRegisterData runs after UpdateRegisterData(0x01, list, res), and a 0
                    // status prints Write Done as the earlier write does.
                    apiController.UpdateRegisterData(0x01, list, res); //config data

                    readdata = apiController.WriteRegisterData(res);
                    if (readdata == 0)
                    {
                        Console.WriteLine("Write Done");
                    }
                    else
                    {
                        msg = apiController.GetErrorMsg();
                    }

                   
                }
                else
                {
                    msg = apiController.GetErrorMsg();
                }

                // msg starts as string.Empty, so this prints only when a branch stored text, and
                // only the last stored text is shown.
                if (msg != string.Empty)
                {
                    Console.WriteLine(msg);
                }
            }
        }
    }
}
