/*
 * In HDMI source mode, loads the full SCDCS data, then writes five bytes at 0x01 and a single 0xFE
 * at 0x05. It pushes the result to the tester and reloads it. Finally it prints 20 bytes from 0x05
 * and the byte at 0x80 as decimals.
 */
using System;
using LanriNex;
using LanriNex.BRIVATRA_API_Lib;
using AppFrameWork;

namespace SBAPIScripts
{
    class SourceSCDCSReadWrite
    {
        GRLEMAPI objController = null;

        public void RunScript()
        {
            objController = new GRLEMAPI();

            bool status = objController.ConnectStatusChanged(@"192.168.255.1");
            if (status)
            {
                objController.SetHDMIMode(OperationModeSelection.Source);

                objController.ReadCompleteSCDCS();

                byte[] WriteArray = new byte[] { 0xAA, 0xBB, 0xCC, 0xDD, 0xEE };

                objController.WriteSCDCSBlock(0x01, WriteArray);

                // If the block occupies offsets 0x01 to 0x05, this byte overwrites 0xEE with 0xFE
                // before WriteSCDCSToTester.
                objController.WriteSCDCSByte(0x05, 0xFE);

                objController.WriteSCDCSToTester();

                objController.ReadCompleteSCDCS();

                byte[] ReadValue = objController.ReadSCDCSBlock(0x05, 20);

                foreach (byte i in ReadValue)
                    Console.WriteLine(i);

                byte Read_Value = objController.ReadSCDCSByte(0x80);

                Console.WriteLine(Read_Value);
            }
        }
    }

}
