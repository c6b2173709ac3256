/*
 * Connects to the tester at a fixed address, puts it in cable sink mode and then works on EDID
 * data, printing bytes to the console. The branch that runs depends on the boolean returned by
 * SetToCableSinkTestingMode. When it returns true, the data is only read. When it returns false,
 * the data is edited, committed and then read. Nothing runs if ConnectStatusChanged returns false.
 */
using LanriNex.BRIVATRA_API_Lib;
using NorveVo;
using SelvaDex;
using System;
using Brivatra.Core.APIController;
using LanriNex;
using DPAuxDecoder.Enums;
using DPAuxDecoder;
using AppFrameWork;

namespace SBAPIScripts
{
    /// <summary>
    /// Script Implementation For Cable EDID Handling
    /// Demonstration Of Samples Using Cable EDID Read And Write
    /// </summary>
    internal class CableEDIDOper
    {
        GRLEMAPI objController = null;
        public void RunScript()
        {
            objController = new GRLEMAPI();
            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");
            if (connectstate)
            {

                objController.SetHDMIMode(OperationModeSelection.CableSinkMode);
                bool retval = objController.SetToCableSinkTestingMode();
                if (retval)
                {
                    objController.ReadCompleteEDID();

                    byte[] getpayload = objController.ReadEDIDBlock(5, 20);
					// Console.WriteLine(byte) prints each value in decimal on its own line, so
					// 0xFF appears as 255.
					foreach (byte singlebyte in getpayload)
						Console.WriteLine(singlebyte);
                }
                else
                {
                    objController.ReadCompleteEDID();
                    byte[] filEdidData = new byte[] { 0xAA, 0xBB, 0xCC, 0xDD, 0xEE };
                    objController.WriteEDIDBlock(1, filEdidData);
                    objController.WriteEDIDByte(5, 0xFF);
                    // WriteEDIDToTester comes after the block and byte edits. ReadCompleteEDID
                    // then runs again before ReadEDIDBlock(5, 20) is printed, the same
                    // read-then-block order as the other branch.
                    objController.WriteEDIDToTester();
                    objController.ReadCompleteEDID();

                    byte[] getpayload = objController.ReadEDIDBlock(5, 20);
					foreach (byte singlebyte in getpayload)
						Console.WriteLine(singlebyte);
                }
            }
        }
    }
}
