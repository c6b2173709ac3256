/*
 * Runs a read, edit, commit and re-read cycle on SCDCS data with the tester in cable sink mode and
 * cable source testing mode, printing the data in hex. The full data is read and a 256-length
 * block is printed. Five bytes and one byte are then edited, FLT ready is set and read back, and
 * WriteSCDCSToTester commits the edits. ReadCompleteSCDCS runs again before the final 20-length
 * block and the byte at 0x40 are read and printed.
 */
using LanriNex.BRIVATRA_API_Lib;
using NorveVo;
using SelvaDex;
using System;
using System.Linq;
using Brivatra.Core.APIController;
using LanriNex;
using DPAuxDecoder.Enums;
using DPAuxDecoder;
using AppFrameWork;

namespace SBAPIScripts
{
    /// <summary>
    /// Script Implementation For Cable SCDCS Handling
    /// Demonstration Of Samples Using Cable SCDCS Read And Write
    /// </summary>
    internal class CableSCDCSOper
    {
        GRLEMAPI objController = null;
        public void RunScript()
        {
            objController = new GRLEMAPI();
            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");
            if (connectstate)
            {

                objController.SetHDMIMode(OperationModeSelection.CableSinkMode);
                bool retval = objController.SetToCableSourceTestingMode();

                objController.ReadCompleteSCDCS();

                byte[] gg = objController.ReadSCDCSBlock(0,256);
                // BitConverter.ToString gives hyphen-separated hex pairs, and replacing each
                // hyphen and prefixing the first pair turns {0x0A, 0xFF} into "0A-FF" and then
                // "0x0A 0xFF".
                string hexData = "0x" + BitConverter.ToString(gg.ToArray(), 0, gg.Length).Replace("-", " 0x");
                Console.WriteLine("SCDCS Data From Tester : "+ hexData);
                Console.WriteLine("\n");
                byte[] filScdcsData = new byte[] { 0xAA, 0xBB, 0xCC, 0xDD, 0xEE };
                objController.WriteSCDCSBlock(1, filScdcsData);
                objController.WriteSCDCSByte(5, 0xFE);
                objController.Set_FLT_Ready(true);
                bool retvalue = objController.Get_FLT_Ready();
                objController.WriteSCDCSToTester();

                objController.ReadCompleteSCDCS();
                byte[] dataArray = objController.ReadSCDCSBlock(0, 20);

                Console.WriteLine("SCDCS Register Data from 0 to 20 Count");
                foreach (byte singlebyte in dataArray)
                {

                    // ToString("X") drops leading zeros, so PadLeft restores two digits: 0x05
                    // prints as "0x05", not "0x5".
                    Console.Write("0x" + singlebyte.ToString("X").PadLeft(2, '0') + " ");
                }
                Console.WriteLine("\n");
                byte reply = objController.ReadSCDCSByte(0x40);
               
                    Console.WriteLine("FLT READY : " + reply.ToString("X").PadLeft(2, '0'));
                
               

            }


        }

    }
}
