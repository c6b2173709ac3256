/*
 * Reads the tester's EDID in cable sink testing mode and prints 256 bytes as hex. It then applies
 * a color-encoding mask of 0x01 and writes the EDID to the tester. Finally it reads and prints the
 * EDID again so the two dumps can be compared; no return value is checked.
 */
using System;
using LanriNex;
using LanriNex.BRIVATRA_API_Lib;
using AppFrameWork;

namespace SBAPIScripts
{
    public class SetColorEnoding
    {
        GRLEMAPI objController = null;

        public void RunScript()
        {
            objController = new GRLEMAPI();

            objController.ConnectStatusChanged(@"192.168.255.1");

            objController.SetToCableSinkTestingMode();

            objController.ReadCompleteEDID();

            byte[] ReadEDID = objController.ReadEDIDBlock(0x00, 256);

            foreach (byte x in ReadEDID)
            {
                Console.Write(x.ToString("X").PadLeft(2, '0')+ " ");
            }

            Console.WriteLine("\n");

            byte Mask = 0x01;

            objController.SetColorEncoding(Mask);

            // The write comes before the second full read, so the second dump is taken after the
            // change reaches the tester.
            objController.WriteEDIDToTester();

            objController.ReadCompleteEDID();

            ReadEDID = objController.ReadEDIDBlock(0x00, 256);

            foreach (byte x in ReadEDID )
            {
                Console.Write(x.ToString("X").PadLeft(2, '0') + " ");
            }
         }
    }

}
