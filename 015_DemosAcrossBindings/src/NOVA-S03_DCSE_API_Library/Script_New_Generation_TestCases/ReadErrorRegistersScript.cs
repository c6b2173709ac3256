/*
 * Connects a GRLEMAPI controller to the tester, loads the complete SCDCS data, then reads the
 * Data0 error register value into a local; nothing is printed.
 */
using AppFrameWork;
using LanriNex;
using LanriNex.BRIVATRA_API_Lib;
using SelvaDex;
using Brivatra.Core.APIController;
using NorveVo;

namespace SBAPIScripts
{
    class ReadErrorRegisters
    {
        GRLEMAPI objController = null;

        public void RunScript()
        {
            objController = new GRLEMAPI();

            bool status = objController.ConnectStatusChanged(@"192.168.255.1");

            objController.ReadCompleteSCDCS();

            int Value = objController.ReadData0ErrorRegister();
        }
    }

}
