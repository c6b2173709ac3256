/*
 * After a successful connect, switches the tester to HDMI source mode and reads the full EDID. It
 * then prints 20 bytes starting at offset 0x05 and the single byte at 0x80, each as a decimal on
 * its own line.
 */
using System;
using LanriNex;
using LanriNex.BRIVATRA_API_Lib;
using AppFrameWork;

namespace SBAPIScripts
{
    class SourceEDIDRead
    {
        GRLEMAPI objController = null;

        public void RunScript()
        {
            objController = new GRLEMAPI();

            bool status = objController.ConnectStatusChanged(@"192.168.255.1");
            if (status)
            {
                objController.SetHDMIMode(OperationModeSelection.Source);

                objController.ReadCompleteEDID();

                byte[] ReadEDID = objController.ReadEDIDBlock(0x05, 20);

                foreach (byte i in ReadEDID)
                    Console.WriteLine(i);

                byte Read_Value = objController.ReadEDIDByte(0x80);

                Console.WriteLine(Read_Value);

            }
        }
    }

}
