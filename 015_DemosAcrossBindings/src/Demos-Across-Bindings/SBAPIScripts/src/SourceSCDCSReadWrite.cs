/*
 * Puts the tester in HDMI source mode and runs the same SCDCS read, edit, FLT-ready and commit
 * sequence as the sink script. It then reads the data again and prints a 20-length block in hex.
 * It prints no labels, FLT or lane bytes, and it leaves the mode set.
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
    /// Script Implementation For Source SCDCS Handling
    /// Demonstration Of Samples Using Source SCDCS Read And Write
    /// </summary>
    internal class SourceSCDCSReadWrite
    {
        GRLEMAPI objController = null;
        public void RunScript()
        {
            objController = new GRLEMAPI();
            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");
            if (connectstate)
            {

                objController.SetHDMIMode(OperationModeSelection.SourceMode);
                objController.ReadCompleteSCDCS();
                byte[] gg = objController.ReadSCDCSBlock(0, 256);
                string hexData = "0x" + BitConverter.ToString(gg.ToArray(), 0, gg.Length).Replace("-", " 0x");

                byte[] filScdcsData = new byte[] { 0xAA, 0xBB, 0xCC, 0xDD, 0xEE };
                objController.WriteSCDCSBlock(1, filScdcsData);
                objController.WriteSCDCSByte(5, 0xFE);
                objController.Set_FLT_Ready(true);

                objController.WriteSCDCSToTester();

                objController.ReadCompleteSCDCS();
                byte[] dataArray = objController.ReadSCDCSBlock(0, 20);
                foreach (byte singlebyte in dataArray)
                {

                    // Bytes print on one line separated by spaces, with no newline after the last,
                    // so Main's next output continues that line.
                    Console.Write("0x" + singlebyte.ToString("X").PadLeft(2, '0') + " ");
                }
            }

        }
    }
}
