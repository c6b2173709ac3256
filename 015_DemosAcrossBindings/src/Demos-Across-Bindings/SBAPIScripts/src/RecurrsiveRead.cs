/*
 * Connects once, then repeats two reads 101 times, since the loop runs from i = 0 through 100
 * inclusive. The first read is the SCDCS byte at 0x01, printed in decimal. The second is the first
 * CurrentValue entry from Get_MDa_RS_in for F1_1920x1080_24Hz and RGB_24BPP_8bpc.
 */
using AppFrameWork;
using LanriNex.BRIVATRA_API_Lib;
using System;

namespace SBAPIScripts
{

    /// <summary>
    /// Script Implementation For Recurrsive Read Handling
    /// Demonstration Of Samples Using RecurrsiveRead  
    /// </summary>
    internal class RecurrsiveRead
    {
        GRLEMAPI objController = null;

        public void RunScript()
        {
            FWAppObj.FWHost = new Host("");
            objController = new GRLEMAPI();

            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");

            for (int i = 0; i <= 100; i++)
            {
                byte retervalue = objController.ReadSCDCSByte(0x01);

                Console.WriteLine("The value is retrieved as " + retervalue);

                string str = objController.Get_MDa_RS_in(VideoFormatSelection.F1_1920x1080_24Hz, TMDS_Output_Format.RGB_24BPP_8bpc).CurrentValue[0];

                Console.WriteLine("The value is retrieved as " + str);
            }
        }
    }
}
