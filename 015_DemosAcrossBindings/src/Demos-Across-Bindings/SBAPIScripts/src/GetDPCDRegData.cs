/*
 * Brings up a DP standard-mode PD session with a 4 s captured attach, then detaches, stops the
 * capture and reads DPCD bytes directly from the tester. ReadDPCDFromTesterwithSTadd is asked for
 * 5 bytes from start address 0x03. Each returned byte is printed in two-digit hex on one line. If
 * ConnectStatusChanged returns false, only "Device not connected" is printed.
 */
using AppFrameWork;
using DPAuxDecoder.Enums;
using Brivatra.Core.APIController;
using LanriNex.BRIVATRA_API_Lib;
using System;
using System.Threading;

namespace SBAPIScripts
{
    /// <summary>
    /// Script Implementation For DPCD Register Read Handling
    /// Demonstration Of Samples Using ReadDPCDFromTesterwithSTadd
    /// </summary>
    internal class GetDPCDRegData
    {
        BrivatraSBController apiController = null;
        GRLEMAPI objController = null;
        public void RunScript()
        {
            FWAppObj.FWHost = new Host("");


            apiController = new BrivatraSBController();
            objController = new GRLEMAPI();
            byte[] vsReadData = null;

            int regaddr;
            string msg = string.Empty;


            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");
            if (connectstate)
            {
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

                apiController.Detach();
                apiController.StopCapture();
             
                uint startaddr = 0x03;
                int bytecount = 5;

                // The read comes after Detach and StopCapture, outside the 4 s capture window.
                var bytes = apiController.ReadDPCDFromTesterwithSTadd(startaddr, bytecount);

                // An empty result prints nothing and stores no message.
                if (bytes.Count > 0)
                {
                    foreach (byte b in bytes)
                    {
                        Console.Write("0x" + b.ToString("X").PadLeft(2, '0') + " ");
                    }

                }
            }
            else
            {
                Console.WriteLine("Device not connected");
            }
        }

    }
}
