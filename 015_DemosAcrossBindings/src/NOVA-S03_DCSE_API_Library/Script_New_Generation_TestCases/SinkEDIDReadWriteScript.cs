/*
 * In HDMI sink mode, reads the whole EDID and prints 256 bytes as decimals, one per line. It
 * fetches the 420 video data block list and the byte at 0x80. It then writes five bytes at 0x01
 * and one byte at 0x05, and sends the edited EDID to the tester. Nothing runs if the connect call
 * returns false.
 */
using System;
using System.Collections.Generic;
using LanriNex;
using LanriNex.BRIVATRA_API_Lib;
using AppFrameWork;

namespace SBAPIScripts
{
    public class SinkEDIDReadWrite
    {
        GRLEMAPI objController = null;

        public void RunScript()
        {
            objController = new GRLEMAPI();

            bool status = objController.ConnectStatusChanged(@"192.168.255.1");
            if (status)
            {
                objController.SetHDMIMode(OperationModeSelection.Sink);

                objController.ReadCompleteEDID();

                byte[] ReadEDID = objController.ReadEDIDBlock(0x00, 256);

                foreach (byte i in ReadEDID)
                    Console.WriteLine(i);

                List<byte> x = objController.Get_420VideoDataBlock();

                byte Read_Value = objController.ReadEDIDByte(0x80);

                Console.WriteLine(Read_Value);

                byte[] WriteBlock = new byte[5] { 0xAA, 0xBB, 0xCC, 0xDD, 0xEE };

                objController.WriteEDIDBlock(0x01, WriteBlock);

                // If the block occupies offsets 0x01 to 0x05, this write lands on its last byte,
                // so 0xFF replaces 0xEE.
                objController.WriteEDIDByte(0x05, 0xFF);

                objController.WriteEDIDToTester();
            }
        }
    }

}
